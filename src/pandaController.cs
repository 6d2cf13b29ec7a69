using UnityEngine;

public class pandaController : MonoBehaviour {

    AudioSource dogMiusc;
    public AudioClip[] dogaudioclip;
    int AniTimes;//记录动画上演的次数
    bool isFirstClick;//是否进行第一次点击
    /// <summary>
    /// The animator is frozen until the first click. The hint clip, index 6, plays after two
    /// seconds.
    /// </summary>
    void Start() {
        transform.GetComponent<Animator>().speed = 0f;
        dogMiusc = transform.GetComponent<AudioSource>();
        Invoke("HintAudio", 2f);
    }
    void HintAudio() {
        dogMiusc.clip = dogaudioclip[6];
        dogMiusc.Play();
    }
    /// <summary>
    /// This refreezes the animation and clears the flag, so the next click starts it again.
    /// </summary>
    public void GoBack() {
        transform.GetComponent<Animator>().speed = 0f;
        CancelInvoke("StartAni");
        isFirstClick = false;
    }

    // Update is called once per frame
    void Update() {
        transform.parent.Find("xiongmao-daiji1").Rotate(Vector3.down, 1);
        // Any mouse press counts, not only a press on the model. Only the first press after Start
        // or GoBack has an effect.
        if (Input.GetMouseButtonDown(0) && !isFirstClick) {
            print("Updateclick");
            isFirstClick = true;
            StartAni();
        }
    }
    void StartAni() {
        transform.GetComponent<Animator>().speed = 1f;
    }
    public void Pevent() {
        dogMiusc.clip = dogaudioclip[0];
        dogMiusc.Play();
    }
    public void Aevent() {
        dogMiusc.clip = dogaudioclip[1];
        dogMiusc.Play();
    }
    public void Nevent() {
        dogMiusc.clip = dogaudioclip[2];
        dogMiusc.Play();
    }
    public void Devent() {
        dogMiusc.clip = dogaudioclip[3];
        dogMiusc.Play();
    }
    /// <summary>
    /// Clip 4 plays half a second after this event instead of right away.
    /// </summary>
    public void Pandaevent() {
        Invoke("pandaplay", 0.5f);
    }
    void pandaplay() {
        dogMiusc.clip = dogaudioclip[4];
        dogMiusc.Play();
    }
    public void Xiongmevent() {
        Invoke("xiongmplay", 1f);
    }
    /// <summary>
    /// Plays clip 5 one second after Xiongmevent. The advance counter works as in FoxController.
    /// </summary>
    void xiongmplay() {
        dogMiusc.clip = dogaudioclip[5];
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
