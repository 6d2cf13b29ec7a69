/*
 * Reparents a spawned particle clone under a matching named effect anchor, picked by the clone's
 * name, and zeroes its local position and rotation so it sits exactly on that anchor; Start then
 * schedules its destruction two seconds later.
 */
using UnityEngine;

public class DestoryParticles : MonoBehaviour
{
    void Awake()
    {


        // Each name maps to one anchor: GameObject3(Clone) goes under ManaRegenerationEffect3, and
        // any other name stays where it was spawned.
        if (transform.name == "GameObject1(Clone)")
        {
            transform.parent = GameObject.Find("ManaRegenerationEffect1").transform;
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
        }
        if (transform.name == "GameObject2(Clone)")
        {
            transform.parent = GameObject.Find("ManaRegenerationEffect2").transform;
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
        }
        if (transform.name == "GameObject3(Clone)")
        {
            transform.parent = GameObject.Find("ManaRegenerationEffect3").transform;
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
        }
        if (transform.name == "GameObject4(Clone)")
        {
            transform.parent = GameObject.Find("ManaRegenerationEffect4").transform;
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
        }

    }

    void Start()
    {
        //注意传参数使用
        Invoke("DestoryDipanParticles", 2);

    }

    void DestoryDipanParticles()
    {
        Destroy(this.gameObject);
    }

}
