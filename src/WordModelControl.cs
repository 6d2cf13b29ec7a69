/*
 * Keeps 32 models, shows one at a time and spins the shown model's child 1 every frame. SetValue
 * must run first to fill modelObj. After that, rightClick and LeftClick step the shown model
 * forward or back with wraparound, and Library jumps to one index. Passing true to a step turns
 * isAniLoop on, which the animal controllers read to stop auto-advancing.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 教材详解模块的动物和新单词教学
/// </summary>
public class WordModelControl : MonoBehaviour {


    public static WordModelControl instance;
    GameObject[] modelObj = new GameObject[32];//0~31
    Transform englishModel;
    Transform diPan;

    private Transform dogModel;
    private Transform foxModel;
    private Transform pandamodel;

    public bool isAniLoop;
    AudioSource libraryaudio;
    bool isErgePlaying;
    Transform CheckedModel;




    void Awake() {
        instance = this;
        libraryaudio = transform.GetComponent<AudioSource>();
    }

    public void SetValue(Transform englishModel) {
        for (int i = 0; i < modelObj.Length; i++) {
            // Child 0 of dipan is skipped, so slot i holds child i + 1 and dipan needs at least 33
            // children.
            modelObj[i] = englishModel.Find("dipan").GetChild(i + 1).gameObject;
        }
        CheckedModel = modelObj[0].transform.GetChild(1);
    }

    void Update() {
        // This stays null until SetValue runs, so nothing spins before then.
        if (CheckedModel != null) {
            CheckedModel.Rotate(Vector3.down, 1);//腿类动物转圈
        }
    }
    public void rightClick(bool istrue) {
        if (istrue) {
            isAniLoop = true;
        }
        // Only the first active model is handled; if none is active, nothing changes.
        for (int i = 0; i < modelObj.Length; i++) {
            if (modelObj[i].activeSelf == true) {
                // From index 31 the else branch hides that model and shows index 0.
                if (i < modelObj.Length - 1) {
                    modelObj[i + 1].SetActive(true);
                    CheckedModel = modelObj[i + 1].transform.GetChild(1);
                    modelObj[i].SetActive(false);
                } else {
                    modelObj[i].SetActive(false);
                    modelObj[0].SetActive(true);
                    CheckedModel = modelObj[0].transform.GetChild(1);
                }
                // Without the break the loop would reach the model just shown at i + 1 and advance
                // again, cascading through the whole array.
                break;
            }
        }
    }
    public void LeftClick(bool istrue) {
        if (istrue) {
            isAniLoop = true;
        }

        for (int i = 0; i < modelObj.Length; i++) {
            if (modelObj[i].activeSelf == true) {
                // From index 0 the else branch wraps around to index 31.
                if (i != 0) {
                    modelObj[i - 1].SetActive(true);
                    CheckedModel = modelObj[i - 1].transform.GetChild(1);
                    modelObj[i].SetActive(false);
                } else {
                    modelObj[i].SetActive(false);
                    modelObj[modelObj.Length - 1].SetActive(true);
                    CheckedModel = modelObj[modelObj.Length - 1].transform.GetChild(1);
                }
                break;
            }
        }

    }
    public void CloseStoryAlbum() {
        UIProxy.instance.Close();
    }


    /// <summary>
    /// Param must be in the range 0 to 31. Every other active model is hidden, so exactly one stays
    /// shown. The chosen model's child 1 becomes the spinning one.
    /// </summary>
    public void Library(int param) {
        CloseStoryAlbum();

        for (int i = 0; i < modelObj.Length; i++) {//反正子物体清完

            if (modelObj[i].activeSelf && i != param) {
                modelObj[i].SetActive(false);
            }
        }
        if (!modelObj[param].activeSelf) {
            modelObj[param].SetActive(true);
        }
        // This is set even when the model was already shown, so the spinning target always matches
        // param.
        CheckedModel = modelObj[param].transform.GetChild(1);
    }
}
