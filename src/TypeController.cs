/*
 * Drives a scan screen. On start it stops HiAREngine recognition and, half a second later, shows
 * Obj and snaps it to target. Both card buttons resume recognition and close Panel. LeaveCard also
 * shows rstBtn and snaps Obj again, and ReScan reloads the UI_Z scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TypeController : MonoBehaviour {


    public Button go;

    public  Transform target;
    public static TypeController instance;

    public GameObject Panel;
    public GameObject resBtn;
    public GameObject rstBtn;

    public Transform Obj;

    void Start() {
        instance = this;
        HiAREngine.instance.StopRecognition();
        Invoke("Show", 0.5f);
    }
    public void NoLeaveCard() {
        HiAREngine.instance.ResumeRecognition();
        rstBtn.SetActive(false);
        Panel.SetActive(false);
    }

    public void LeaveCard() {
        rstBtn.SetActive(true);
        HiAREngine.instance.ResumeRecognition();
        Panel.SetActive(false);
        RST();
    }

    public void ReScan() {
        SceneManager.LoadScene("UI_Z");
    }


    void Show() {
        Obj.gameObject.SetActive(true);
        RST();
    }

    public void RST() {
        // Copies target's world position and Euler angles onto Obj's local position and angles.
        Obj.localPosition = target.position;
        Obj.localEulerAngles = target.eulerAngles;

    }
    public void OpenURL() {
        print("点击到");
        Application.OpenURL("http://www.learning-site.example");
    }



}
