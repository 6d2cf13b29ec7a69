/*
 * Controls a model whose Animator is frozen at start until the first mouse press. A hint clip from
 * slot 6 plays two seconds in, so dogaudioclip needs seven clips. Event methods play fixed slots,
 * two of them after a delay. xiongmplay counts plays and, unless looping is on, asks
 * WordModelControl to advance after the third. GoBack freezes the animation again and resets the
 * first-click check.
 */
using UnityEngine;

public class pandaController : MonoBehaviour {

    AudioSource animalAudio;
    public AudioClip[] dogaudioclip;
    int AniTimes;//记录动画上演的次数
    bool isFirstClick;//是否进行第一次点击
    void Start() {
        transform.GetComponent<Animator>().speed = 0f;
        animalAudio = transform.GetComponent<AudioSource>();
        Invoke("HintAudio", 2f);
    }
    void HintAudio() {
        animalAudio.clip = dogaudioclip[6];
        animalAudio.Play();
    }
    public void GoBack() {
        transform.GetComponent<Animator>().speed = 0f;
        CancelInvoke("StartAni");
        isFirstClick = false;
    }

    // Update is called once per frame
    void Update() {
        transform.parent.Find("xiongmao-daiji1").Rotate(Vector3.down, 1);
        // isFirstClick lets only the first press start the animation; GoBack clears it so the next
        // press restarts it.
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
        animalAudio.clip = dogaudioclip[0];
        animalAudio.Play();
    }
    public void Aevent() {
        animalAudio.clip = dogaudioclip[1];
        animalAudio.Play();
    }
    public void Nevent() {
        animalAudio.clip = dogaudioclip[2];
        animalAudio.Play();
    }
    public void Devent() {
        animalAudio.clip = dogaudioclip[3];
        animalAudio.Play();
    }
    public void Pandaevent() {
        // Clip slot 4 plays half a second after the event rather than at once.
        Invoke("pandaplay", 0.5f);
    }
    void pandaplay() {
        animalAudio.clip = dogaudioclip[4];
        animalAudio.Play();
    }
    public void Xiongmevent() {
        Invoke("xiongmplay", 1f);
    }
    void xiongmplay() {
        animalAudio.clip = dogaudioclip[5];
        animalAudio.Play();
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
