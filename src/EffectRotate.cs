using UnityEngine;

public class EffectRotate : MonoBehaviour {

	// Use this for initialization
   
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // Spin is per frame, not per second; a one-finger drag adds 0.3 degrees per pixel moved.
        transform.Rotate(Vector3.down * 0.1f, Space.Self);

        if (Input.touchCount == 1)
        {
            Touch touch0 = Input.GetTouch(0);
            Vector2 v0 = touch0.deltaPosition;
            transform.Rotate(Vector3.down * v0.x * 0.3f, Space.Self);
        }
	}
}
