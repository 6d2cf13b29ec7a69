/*
 * Acts as a one-shot signal: on each enable it stops recognition, turns its own object off so a
 * later enable fires again, and reports the scan.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScanSucces_Z : MonoBehaviour
{
    public GameObject te;
    void OnEnable()
    {
        print("OnEnable");
        PlayerMainControl_Z.GetInstance().StopRecognize();
        gameObject.SetActive(false);
        PlayerMainControl_Z.GetInstance().ScanSucess();
    }

    public virtual void OnTargetFound(RecoResult recoResult)
    {

    }
}
