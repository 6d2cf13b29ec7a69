/*
 * Plays word sounds for an animated model and spins a sibling model every frame. Each public event
 * method loads one fixed slot of dogaudioclip into the AudioSource found in Start and plays it, so
 * the array needs at least five clips. Hulievent also counts plays and, unless WordModelControl
 * has looping on, asks it to show the next model.
 */
using UnityEngine;

public class FoxController : MonoBehaviour {

    AudioSource animalAudio;
    public AudioClip[] dogaudioclip;
    int AniTimes;//记录动画上演的次数


    void Start() {
        animalAudio = transform.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {
        // The sibling is looked up through the parent every frame and turned one degree about the
        // down axis, so its speed depends on frame rate.
        transform.parent.Find("huli01").Rotate(Vector3.down, 1);
    }





    public void Fevent() {
        animalAudio.clip = dogaudioclip[0];
        animalAudio.Play();
    }
    public void Oevent() {
        animalAudio.clip = dogaudioclip[1];
        animalAudio.Play();
    }
    public void Xevent() {
        animalAudio.clip = dogaudioclip[2];
        animalAudio.Play();
    }
    public void Foxevent() {
        animalAudio.clip = dogaudioclip[3];
        animalAudio.Play();
    }
    public void Hulievent() {
        animalAudio.clip = dogaudioclip[4];
        animalAudio.Play();
        if (!WordModelControl.instance.isAniLoop) {//判斷動畫是否一直播放
            print(AniTimes);
            AniTimes++;
            // Without looping, the count goes 1, 2, 3; on the third play ChangeModel is scheduled
            // one second later and the count restarts at 0.
            if (AniTimes >= 3) {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    void ChangeModel() {
        WordModelControl.instance.rightClick(false);
    }
}
