using UnityEngine;

public class FoxController : MonoBehaviour {

    AudioSource dogMiusc;
    public AudioClip[] dogaudioclip;
    int AniTimes;//记录动画上演的次数


    void Start() {
        dogMiusc = transform.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {
        // Spins the sibling "huli01" one degree per frame, so the turning speed follows the frame
        // rate.
        transform.parent.Find("huli01").Rotate(Vector3.down, 1);
    }





    public void Fevent() {
        dogMiusc.clip = dogaudioclip[0];
        dogMiusc.Play();
    }
    public void Oevent() {
        dogMiusc.clip = dogaudioclip[1];
        dogMiusc.Play();
    }
    public void Xevent() {
        dogMiusc.clip = dogaudioclip[2];
        dogMiusc.Play();
    }
    public void Foxevent() {
        dogMiusc.clip = dogaudioclip[3];
        dogMiusc.Play();
    }
    /// <summary>
    /// Plays clip 4. With auto-advance on, every third play moves to the next model one second
    /// later and the count restarts at zero.
    /// </summary>
    public void Hulievent() {
        dogMiusc.clip = dogaudioclip[4];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop) {//判斷動畫是否一直播放
            print(AniTimes);
            AniTimes++;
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
