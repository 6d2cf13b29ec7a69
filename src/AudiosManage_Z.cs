using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using System.IO;
using UnityEngine.UI;
using LitJson;

public class AudiosManage_Z : MonoBehaviour {

    public GameObject loadStoryImage, localStoryImage;
    public GameObject tesdasdasdasdsad;
    public Transform leaveCardTarget;
    private Transform substrateEffects;
    public GameObject story1;
    public GameObject story2;
    public GameObject story3;
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently woken instance.
    /// </summary>
    public static AudiosManage_Z instance;
    public GameObject audio1;
    public GameObject audio2;
    public GameObject audio3;
    public GameObject merryGoRound;
    public GameObject waitPanel;
    [HideInInspector]
   private AudioSource BGM;             //总NPC语音播放组件
    /// <summary>
    /// Filled in Awake from audio1, audio2 and audio3; its index is the slot index used by every
    /// other list here.
    /// </summary>
    public List<AudioSource> audio_Source = new List<AudioSource>();        //管三个故事的播放组件
    /// <summary>
    /// One FileInfo per save path, built at the end of SetValue; DeleTeStory reads index 2.
    /// </summary>
    public List<FileInfo> Audio_files = new List<FileInfo>();              //判断本地是否有故事语音的一个集合
    [HideInInspector]
    public List<string> StoryName = new List<string>();        //记录本次试点故事的故事名
    [HideInInspector]
    public List<string> SaveStoryName = new List<string>();    //记录本次试点故事保存的故事名
    [HideInInspector]
    public List<int> StoryID = new List<int>();
    [HideInInspector]
    public List<string> Url_Load = new List<string>();               //音频下载地址 集合  本次试点的故事名
    [HideInInspector]
    public List<string> Url_Save = new List<string>();               //音频保存到本地的地址 List  本地故事名
    [HideInInspector]
    public List<string> Url_Play = new List<string>();              //音频读取本地的路径 List     本地故事名
    private Button storyBtn1, storyBtn2, storyBtn3, storyBtn4, storyBtn5;    //底盘的按钮
    /// <summary>
    /// Update moves the title back to this point after it passes x = -800.
    /// </summary>
    private Vector3 merryGR = new Vector3(300, 0, 0);                    //旋转木马的初始点为300
    private string debug, content;
    /// <summary>
    /// The coroutines copy it before yielding, so a later click does not redirect their result.
    /// </summary>
    private int tempNum = 0;                                             //暂时存储数值型  点击哪一个故事
    private Vector3 manaEffect1Pos, manaEffect2Pos, manaEffect3Pos;      //旋转木马开始时按钮的位置

    void Awake () {
        instance = this;
        // The AudioSource on this object is the NPC voice that PlayStoryAlbum toggles.
        BGM = GetComponent<AudioSource>();
        audio_Source.Add(audio1.GetComponent<AudioSource>());
        audio_Source.Add(audio2.GetComponent<AudioSource>());
        audio_Source.Add(audio3.GetComponent<AudioSource>());
    }

    public void SetValue()   //根据本地已有的故事名  往集合里面添加元素
    {
        // Saved stories take slots 0 onward with their local paths; StoryName and StoryID are not
        // filled here for them.
        for (int i = 0; i < SaveStoryName.Count; i++)
        {
            Url_Save.Add(Application.persistentDataPath + "/MSAudios/" + SaveStoryName[i] + ".mp3");
            Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/" + SaveStoryName[i] + ".mp3");
        }

        // Tops the list up to three stories with fixed defaults. Each branch brings SaveStoryName
        // to three, so at most one branch runs: with one saved story, the second branch adds two
        // entries, Count becomes 3 and the == 2 check fails.
        if (SaveStoryName.Count < 3)
        {
            if (SaveStoryName.Count == 0)
            {
                Url_Load.Add("http://story-audio.example/%E5%BF%92%E7%91%9E%E8%A5%BF%E9%98%BF%E6%96%AF%E7%9A%84%E5%8D%A0%E5%8D%9C%E6%9C%AF.mp3");
                Url_Load.Add("http://story-audio.example/%E7%8B%BC%E5%92%8C%E7%8B%97.mp3");
                Url_Load.Add("http://story-audio.example/%E8%9B%87%E5%92%8C%E8%9F%B9%E5%90%8C%E5%B1%85.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/langhegou.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/shehexietongju.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/langhegou.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/shehexietongju.mp3");
                StoryName.Add("忒瑞西阿斯的占卜术");
                StoryName.Add("狼和狗");
                StoryName.Add("蛇和蟹同居");
                SaveStoryName.Add("teruixiasidezhanbushu");
                SaveStoryName.Add("langhegou");
                SaveStoryName.Add("shehexietongju");

                StoryID.Add(6);
                StoryID.Add(7);
                StoryID.Add(8);
            }
            if (SaveStoryName.Count == 1)
            {
                Url_Load.Add("http://story-audio.example/%E5%BF%92%E7%91%9E%E8%A5%BF%E9%98%BF%E6%96%AF%E7%9A%84%E5%8D%A0%E5%8D%9C%E6%9C%AF.mp3");
                Url_Load.Add("http://story-audio.example/%E7%8B%BC%E5%92%8C%E7%8B%97.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/langhegou.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/langhegou.mp3");
                StoryID.Add(6);
                StoryID.Add(7);
                StoryName.Add("忒瑞西阿斯的占卜术");
                StoryName.Add("狼和狗");
                SaveStoryName.Add("teruixiasidezhanbushu");
                SaveStoryName.Add("langhegou");
            }
            if (SaveStoryName.Count == 2)
            {
                Url_Load.Add("http://story-audio.example/%E5%BF%92%E7%91%9E%E8%A5%BF%E9%98%BF%E6%96%AF%E7%9A%84%E5%8D%A0%E5%8D%9C%E6%9C%AF.mp3");
                Url_Save.Add(Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                Url_Play.Add("file:///" + Application.persistentDataPath + "/MSAudios/teruixiasidezhanbushu.mp3");
                StoryName.Add("忒瑞西阿斯的占卜术");
                SaveStoryName.Add("teruixiasidezhanbushu");
                StoryID.Add(6);
            }
        }

        // Built after all paths exist, so Audio_files[i] lines up with Url_Save[i].
        for (int i = 0; i < Url_Save.Count; i++)
        {
            Audio_files.Add(new FileInfo(Url_Save[i]));
        }
    }

    public void FindButton(Transform param)                   //根据集合里面的 故事名 往三个故事底盘里添加按钮，
    {
        // Kept for StartPlayAudios, PausePushStory and AudioReSCan, which look up children under
        // it.
        substrateEffects = param;
        storyBtn1 = param.FindChild("UI_Text_fx 1/ManaRegenerationEffect1/Canvas/Text").GetComponent<Button>();
        storyBtn2 = param.FindChild("UI_Text_fx 1/ManaRegenerationEffect2/Canvas/Text").GetComponent<Button>();
        storyBtn3 = param.FindChild("UI_Text_fx 1/ManaRegenerationEffect3/Canvas/Text").GetComponent<Button>();
        storyBtn4 = param.FindChild("UI_Text_fx 2/ManaRegenerationEffect1/Canvas/Text").GetComponent<Button>();
        storyBtn5 = param.FindChild("UI_Text_fx 2/ManaRegenerationEffect2/Canvas/Text").GetComponent<Button>();

        // Buttons 1 to 3 map to slots 0 to 2; buttons 4 and 5 under UI_Text_fx 2 toggle the voice
        // instead.
        storyBtn1.onClick.AddListener(() => { PlayAudio1(0); });
        storyBtn2.onClick.AddListener(() => { PlayAudio1(1); });
        storyBtn3.onClick.AddListener(() => { PlayAudio1(2); });
        storyBtn4.onClick.AddListener(() => {
            PlayStoryAlbum();
        });
        storyBtn5.onClick.AddListener(() => { PlayStoryAlbum(); });
        // StoryName[i] labels ManaRegenerationEffect(i+1), so StoryName[0] goes on the first
        // button.
        for (int i = 0; i < StoryName.Count; i++)
        {
            param.FindChild("UI_Text_fx 1/ManaRegenerationEffect" + (i + 1) + "/Canvas/Text").GetComponent<Text>().text = StoryName[i];
        }
    }

    public void PauseAudios(int parameter)                    //暂停故事
    {
        audio_Source[parameter].Pause();
        // Pairs with the BGMVolumeDecrease call in StartPlayAudios.
        TestAudios.instance.BGMVolumeIncrease();
    }


    private void StartPlayAudios(int parameter)             //开始播放故事
    {
        print(parameter);
        // Stops every slot except the requested one, so only one story plays at a time.
        for (int i = 0; i < audio_Source.Count; i++)
        {
            if (i == parameter)
            {
                print("xunhuan");
            }
            else
            {
                audio_Source[i].Stop();
            }
        }
        // The scrolling title copies the label of child number parameter under UI_Text_fx 1, which
        // FindButton wrote.
        merryGoRound.transform.Find("Text").GetComponent<Text>().text = substrateEffects.FindChild("UI_Text_fx 1").GetChild(parameter).FindChild("Canvas/Text").GetComponent<Text>().text;
        loadStoryImage.transform.parent.gameObject.SetActive(false);
        // The wait panel closes only when neither the local nor the download progress image is
        // shown.
        if (!instance.localStoryImage.transform.parent.gameObject.activeSelf && !instance.loadStoryImage.transform.parent.gameObject.activeSelf)
        {
            waitPanel.SetActive(false);
        }
        BGM.Stop();
        audio_Source[parameter].Play();
        TestAudios.instance.BGMVolumeDecrease();
    }
    
    void Update () {
        // Moves the title 1.8 units left per frame; once x drops below -800 it jumps back to
        // merryGR, so it loops.
        merryGoRound.transform.Translate(-transform.right * 1.8f);
        if (merryGoRound.transform.GetComponent<Text>().rectTransform.localPosition.x < -800)
        {
            merryGoRound.transform.GetComponent<Text>().rectTransform.localPosition = merryGR;
        }
	}

    public void PlayAudio1(int tempN)                  //要播放时判断是否是真正播放的状态，是开始新要求的下载，不是暂停
    {
        print(tempN);
        tempNum = tempN;
        // A null clip means the slot was never loaded: the file is downloaded if absent, else read
        // from disk, and the coroutine then starts playback itself.
        if (audio_Source[tempNum].clip == null)
        {
            waitPanel.SetActive(true);
            loadStoryImage.transform.parent.gameObject.SetActive(true);
            if (!Audio_files[tempN].Exists)
            {
                StartCoroutine("DownAudio", Url_Load[tempN]);
            }
            else
                StartCoroutine("PlayAudio", Url_Play[tempN]);
        }
        // Both coroutines yield before assigning the clip, so on a first click the clip is still
        // null here and this toggle only acts on later clicks. For slot 1 with no file, the first
        // click starts DownAudio(Url_Load[1]); a second click while it plays calls PauseAudios(1).
        if (audio_Source[tempNum].clip != null)
        {
            if (audio_Source[tempNum].isPlaying)
            {
                PauseAudios(tempNum);
            }
            else
            {
                StartPlayAudios(tempNum);
            }
        }
    }

    public void PlayState()
    {
        // Pauses every playing slot, then stops the voice; BGMVolumeIncrease runs once per paused
        // slot plus once more.
        for (int i = 0; i < audio_Source.Count; i++)
        {
            if (audio_Source[i].isPlaying)
            {
                PauseAudios(i);
            }
        }
        BGM.Stop();
        TestAudios.instance.BGMVolumeIncrease();
    }

    public void PausePushStory(string textparam)                     //弹出下一个正在进行的故事的名字
    {
        // Shows the second button group, stops all slots and labels both of its buttons with the
        // given name.
        if (!substrateEffects.Find("UI_Text_fx 2").gameObject.activeSelf)
        {
            substrateEffects.Find("UI_Text_fx 2").gameObject.SetActive(true);
        }
        for (int i = 0; i < audio_Source.Count; i++)
        {
            audio_Source[i].Stop();
        }
        substrateEffects.Find("UI_Text_fx 2/ManaRegenerationEffect1/Canvas/Text").GetComponent<Text>().text = textparam;
        substrateEffects.Find("UI_Text_fx 2/ManaRegenerationEffect2/Canvas/Text").GetComponent<Text>().text = textparam;
    }

    public void DeleTeStory()              //删除第三个故事语音
    {
        // Needs at least three entries in Audio_files, which SetValue provides by topping up to
        // three.
        if (Audio_files[2].Exists)
        {
            print("delete");
            Audio_files[2].Delete();
            // Refreshed, so a later PlayAudio1(2) sees the file gone and downloads it again.
            Audio_files[2].Refresh();
        }
    }

    IEnumerator Test(string test)         //测试用++
    {
        // Unlike DownAudio and PlayAudio, this reads tempNum after the wait, so it fills whichever
        // slot was clicked last.
        WWW www = new WWW(test);
        yield return www;
        audio_Source[tempNum].clip = www.audioClip;
        StartPlayAudios(tempNum);
    }

    IEnumerator DownAudio(string url)        //下载音频
    {

        // Captured before any yield, so the slot stays fixed if another story is clicked during
        // the download.
        int tempVariable = tempNum;               //临时存储故事序号
        WWW www = new WWW(url);
        print("after  start One DownAudio xiecheng" + tempVariable);
        // Progress from 0 to 1 sets the fill of the loading image each frame.
        while (!www.isDone)
        {
            loadStoryImage.GetComponent<Image>().fillAmount = www.progress;
            yield return null;
        }
        yield return www;
        // Errors are reported through NetWorkReach_Z with a DownAudio prefix; nothing is saved or
        // played then.
        if (www.error != null)
        {
            NetWorkReach_Z.instance.ServerConnect("DownAudio:" + www.error);
        }

        if (www.isDone && www.error == null)
        {
            byte[] bytes = www.bytes;
            // Creates the MSAudios folder under persistentDataPath on the first download, before
            // the bytes are written.
            string directory = Path.GetDirectoryName(Url_Save[tempVariable]);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllBytes(Url_Save[tempVariable], bytes);

            // Every FileInfo is rebuilt so Exists is true for the new file and any later load of
            // this slot reads it locally.
            for (int i = 0; i <Url_Save.Count; i++)              //把新下载的文件添加进入文件集合
            {
                Audio_files[i] = new FileInfo(Url_Save[i]);
            }

            audio_Source[tempVariable].clip = www.audioClip;

            StartPlayAudios(tempVariable);

            // Adds the new story to the album with its name, ID, save name and download URL, all
            // from the same slot index.
            StoryAlbumManage_Z.instance.AddPushStory(StoryName[tempVariable], StoryID[tempVariable] ,SaveStoryName[tempVariable], Url_Load[tempVariable]);         //新下载的故事添加到相册中去
        }

    }

    IEnumerator PlayAudio(string path)             //播放本地音频
    {
        int tempVariable2 = tempNum;
        WWW www = new WWW(path);
        while (!www.isDone)
        {
            loadStoryImage.GetComponent<Image>().fillAmount = www.progress;
            yield return null;
        }
        yield return www;
        if (www.error != null)
        {
            NetWorkReach_Z.instance.ServerConnect("PlayAudio:" + www.error);
        }
        
        audio_Source[tempVariable2].clip = www.audioClip;
        StartPlayAudios(tempVariable2);
    }

    public void PlayStoryAlbum()             //故事相册处的按钮函数
    {
        // Toggles the voice: pausing it raises the volume; starting it stops all story slots first
        // and lowers the volume.
        if (BGM.isPlaying)
        {
            BGM.Pause();
            TestAudios.instance.BGMVolumeIncrease();
        }
        else
        {
            for (int i = 0; i < audio_Source.Count; i++)
            {
                audio_Source[i].Stop();
            }
            TestAudios.instance.BGMVolumeDecrease();
            BGM.Play();
        }
    }

    /// <summary>
    /// Clears all five story buttons, so the next FindButton adds each listener once.
    /// </summary>
    public void RemoveButtonOnClick()          //关闭商店时，移除按钮绑定的函数，
    {
        storyBtn1.onClick.RemoveAllListeners();
        storyBtn2.onClick.RemoveAllListeners();
        storyBtn3.onClick.RemoveAllListeners();
        storyBtn4.onClick.RemoveAllListeners();
        storyBtn5.onClick.RemoveAllListeners();
    }

    public void AudioReSCan()          //场景切换时 重置按钮状态
    {
        // Stops all slots and hides the second button group that PausePushStory shows.
        for (int i = 0; i < audio_Source.Count; i++)
        {
            audio_Source[i].Stop();
        }
        if (substrateEffects.Find("UI_Text_fx 2").gameObject.activeSelf)
        {
            substrateEffects.Find("UI_Text_fx 2").gameObject.SetActive(false);
        }
    }
}
