/*
 * Audio hub reached through a static instance set in Awake. The object's own AudioSource plays
 * action sounds from the serialized actAudio array, and a TempAudios child source plays one-off
 * clips loaded from Resources in Start; a BGMAudios child carries background music toggled between
 * volume 0.07 and 0. Start must run before any play method, since the sources and clips are
 * assigned there.
 */
using UnityEngine;

public class TestAudios : MonoBehaviour
{
    public static TestAudios instance;
    AudioClip beginAudioclip1;
    AudioClip beginAudioclip2;
    AudioClip beginAudioclip3;
    AudioClip beginAudioclip4;


    AudioClip catchscreenaudios;


    [SerializeField]
    AudioClip[] actAudio;

    //用于切换动作音效的audioSource
    private AudioSource audiosSourceManage;
    //用于临时进入背景音效的audioSource
    private AudioSource tempAudioSource;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        audiosSourceManage = transform.GetComponent<AudioSource>();
        tempAudioSource = transform.Find("TempAudios").GetComponent<AudioSource>();
        beginAudioclip1 =Resources.Load<AudioClip>("Audios/BGM/拍照");
        beginAudioclip3 =Resources.Load<AudioClip>("Audios/BGM/听哪个故事");
        beginAudioclip4 =  Resources.Load<AudioClip>("Audios/BGM/选故事");

        catchscreenaudios = Resources.Load<AudioClip>("Audios/BGM/单次拍照音效");

    }
    #region 开启机器人
    public void PlayOpeningShowAudios()
    {
        // Fires after 2 seconds; each call schedules its own playback.
        Invoke("OpeningShowAudios", 2f);
    }
    void OpeningShowAudios()
    {
        // Integer Random.Range excludes the upper bound, so 1, 2 or 3 are picked with equal chance
        // and default is never reached.
        switch (Random.Range(1,4))
        {
            case 1:
                tempAudioSource.clip = beginAudioclip1;
                break;
            case 2:
                tempAudioSource.clip = beginAudioclip3;
                break;
            case 3:
                tempAudioSource.clip = beginAudioclip4;
                break;

            default:
                tempAudioSource.clip = beginAudioclip1;
                break;
        }
        tempAudioSource.Play();
    }
    #endregion
    #region 拍照音效
    public void CatchScreenAudios()
    {

        tempAudioSource.clip = catchscreenaudios;
        tempAudioSource.Play();
    }

    #endregion
    //让音乐只播放一次
    public void RobotSelected()
    {
        audiosSourceManage.loop = false;
    }
    //播放并循环播放动作音效
    public void PlayActAudio(int param)
    {

        // Index 1 loops until another call or StopMusic; every other index plays once. param must
        // be within actAudio's length.
        if (param == 1)//跑步的音效循环播放
        {
            audiosSourceManage.loop = true;
        }
        else
        {
            audiosSourceManage.loop = false;
        }
        audiosSourceManage.clip = actAudio[param];
        audiosSourceManage.Play();
    }

    //动作播放结束，音乐暂停
    public void StopMusic()
    {
        // Stops both sources if either is playing, and clears looping on the action source.
        if (audiosSourceManage.isPlaying || tempAudioSource.isPlaying)
        {
            audiosSourceManage.loop = false;
            audiosSourceManage.Stop();
            tempAudioSource.Stop();
        }

    }
    #region 背景音乐的大小控制
    public void BGMVolumeIncrease()
    {
        transform.FindChild("BGMAudios").GetComponent<AudioSource>().Play();
        transform.FindChild("BGMAudios").GetComponent<AudioSource>().volume =0.07f;
    }

    public void BGMVolumeDecrease()
    {
        transform.FindChild("BGMAudios").GetComponent<AudioSource>().volume = 0;
    }
    #endregion
}
