/*
 * Scene controller reachable through a static instance assigned in Start. ShowAnimalModel
 * activates one of three animal models for codes 1 to 3 and swaps the scan animation and buttons;
 * ShowVideo enables the first camera, limits it to layer 0 with mask 1, and sets the model
 * camera's mask to 0 so it renders no layers.
 */
using UnityEngine;

public class HuMenAniControl : MonoBehaviour
{
    public GameObject hiarCamera;
    public GameObject modelCamere;
    public static HuMenAniControl instance;
    public GameObject liebao;
    public GameObject jingyu;
    public GameObject redhorse;

    public GameObject scanAni;
    public GameObject resBtn;
    public GameObject exitBtn;

    public GameObject ScanAni;
    void Start()
    {
        instance = this;
    }

    public void ShowAnimalModel(int model)
    {
        //按键消失
        switch (model)
        {
            case 1:
                liebao.SetActive(true);
                break;
            case 2:
                jingyu.SetActive(true);
                break;
            case 3:
                redhorse.SetActive(true);
                break;

            // Any other code activates no model but still hides the scan animation and swaps the
            // buttons below.
            default:
                break;
        }
        scanAni.SetActive(false);
        resBtn.SetActive(true);
        exitBtn.SetActive(false);

    }

    public void ShowVideo()
    {
        //相机换到了2D视频观看的相机
        hiarCamera.GetComponent<Camera>().enabled=true;
        //相机显示图层改变

        hiarCamera.GetComponent<Camera>().cullingMask=1;
        modelCamere.GetComponent<Camera>().cullingMask=0;
      
        resBtn.SetActive(true);
        ScanAni.SetActive(false);
    }

}
