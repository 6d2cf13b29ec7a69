/*
 * Grows the robot from zero to scale m on each enable, keeping ModelProxy's RobotAppear false
 * until growth ends, then sets the Gesture flags and may fire the Await trigger.
 */
using UnityEngine;
using System.Collections;

public class RobotControl_Z : MonoBehaviour
{
    //扫描成功后
    public float n;
    public float m;
    void OnEnable()
    {
        ModelProxy.instance.RobotAppear = false;
        transform.localScale = new Vector3(0, 0, 0);
        StartCoroutine("Increase");
    }
    IEnumerator Increase()
    {
        // Each of the 50·n frames adds 0.02·m/n per axis, a total of m; e.g. n=2, m=1 gives 100
        // frames of 0.01 and ends at scale 1.
        for (int i = 0; i < 50 * n; i++)
        {
            yield return null;
            this.transform.localScale += new Vector3(0.02f * m / n, 0.02f * m / n, 0.02f * m / n);
        }
        ModelProxy.instance.RobotAppear = true;
        if (this.transform.GetComponent<Gesture>().isMove != true)
        {
            this.transform.GetComponent<Gesture>().isfirstawait = true;
            this.transform.GetComponent<Animator>().SetTrigger("Await");
        }
        this.transform.GetComponent<Gesture>().ischangeAct = true;
    }
}
