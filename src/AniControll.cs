/*
 * Animation event RollEnd forwards roll completion to the parent's Gesture.
 */
using UnityEngine;

public class AniControll : MonoBehaviour {

    void RollEnd()
    {
        print("RollEnd0000");
        transform.parent.GetComponent<Gesture>().OutRollEnd();
    }

}
