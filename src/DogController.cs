/*
 * Plays one of this dog's own clips per event method through this GameObject's AudioSource. While
 * WordModelControl.instance.isAniLoop is false, every third Gouevent call asks WordModelControl to
 * change the model two seconds later. Unlike AniFatherController, the clip array, the source and
 * the counter all belong to this instance. Every frame it also turns the object named gou-wanshua1
 * under the same parent by one degree.
 */
using UnityEngine;
using System;

public class DogController : MonoBehaviour
{
    private AudioSource animalAudio;
    public AudioClip[] dogaudioclip;
    public static event Action DogAniFinished;

    void Start()
    {
        animalAudio = transform.GetComponent<AudioSource>();
    }
    #region 狗动画音乐
    /// <summary> 玩耍 </summary>
    public void Devent()
    {
        this.animalAudio.clip = dogaudioclip[0];
        animalAudio.Play();
    }
    public void Oevent()
    {
        this.animalAudio.clip = dogaudioclip[1];
        animalAudio.Play();
    }
    /// <summary> 骨头 </summary>
    public void Gevent()
    {
        this.animalAudio.clip = dogaudioclip[2];
        animalAudio.Play();
    }
    public void Dogevent()
    {
        this.animalAudio.clip = dogaudioclip[3];
        animalAudio.Play();
    }
    /// <summary> 叫 </summary>
    public void Gouevent()
    {
        this.animalAudio.clip = dogaudioclip[4];
        animalAudio.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            print(AniTimes);
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 2f);
                AniTimes = 0;
            }
        }
    }
    #endregion
    /// <summary>
    /// Kept per instance, so only this dog's Gouevent calls count toward 3.
    /// </summary>
    int AniTimes = 0;
    void ChangeModel()
    {
        WordModelControl.instance.rightClick(false);
    }

    void Update()
    {
        transform.parent.Find("gou-wanshua1").Rotate(Vector3.down, 1);
    }
    void OnEnable()
    {
        GetComponent<Animator>().enabled = true;
    }
}
