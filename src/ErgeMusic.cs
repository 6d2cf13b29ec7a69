/*
 * Plays one of three children's songs on this object's AudioSource and shows, every frame, the
 * English lyric line and its Chinese translation that match the playback time, while a song-name
 * label scrolls sideways as a marquee. PlayErgeAudio pauses the background track, waits three
 * seconds in a coroutine, then assigns the chosen clip, raises one of the three isPlaying1–3 flags
 * and calls the matching PlayErge method. Update reads those flags to pick the lyric table and
 * restarts the same song when it is within half a second of its end. RightClick and LeftClick step
 * through the three clips as a ring, and the remaining public methods toggle pause, seek by three
 * seconds, and slide the three control buttons in or out with DOTween animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ErgeMusic : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance and is null before
    /// any Awake has run.
    /// </summary>
    public static ErgeMusic instance;

    /// <summary>
    /// 儿歌音频
    /// </summary>
    public AudioClip[] ergeMusics;

    /// <summary>
    /// 背景音频
    /// </summary>
    public AudioSource BGM;

    /// <summary>
    /// 儿歌
    /// </summary>
    AudioSource ergeAudioSources;

    /// <summary>
    /// 显示歌词
    /// </summary>
    public Transform Text;

    /// <summary>
    /// 显示歌名
    /// </summary>
    public Transform TextName;

    /// <summary>
    /// 显示翻译歌词
    /// </summary>
    public Transform translateText;

    /// <summary>
    /// 动态显示歌词
    /// </summary>
    Text textContent;

    /// <summary>
    /// 歌名
    /// </summary>
    Text songName;

    /// <summary>
    /// 翻译歌词
    /// </summary>
    Text translateTextContent;

    /// <summary>
    /// Stores a float; the code shown here never reads or writes it.
    /// </summary>
    float Pausetime;

    /// <summary>
    /// 播放第一首
    /// </summary>
    bool isPlaying1;

    /// <summary>
    /// 播放第二首
    /// </summary>
    bool isPlaying2;

    /// <summary>
    /// 播放第三首
    /// </summary>
    bool isPlaying3;

    /// <summary>
    /// 显示控制器
    /// </summary>
    bool isShow;

    /// <summary>
    /// 是播放还是暂停
    /// </summary>
    bool isPlaying;

    /// <summary>
    /// 暂停按钮
    /// </summary>
    public Sprite spritePlay;

    /// <summary>
    /// 继续按钮
    /// </summary>
    public Sprite spritePause;

    /// <summary>
    /// 暂停继续
    /// </summary>
    public GameObject Image1;

    /// <summary>
    /// 快进
    /// </summary>
    public GameObject Image2;

    /// <summary>
    /// 快退
    /// </summary>
    public GameObject Image3;

    /// <summary>
    /// 动画控制
    /// </summary>
    DOTweenAnimation tweenAni1;

    /// <summary>
    /// 动画控制
    /// </summary>
    DOTweenAnimation tweenAni2;

    /// <summary>
    /// 动画控制
    /// </summary>
    DOTweenAnimation tweenAni3;

    /// <summary>
    /// The local position the song-name label jumps back to after scrolling past x = -600, so the
    /// marquee cycles between +600 and -600.
    /// </summary>
    Vector3 merryGR = new Vector3(600, 0, 0);

    private void Awake()
    {
        instance = this;
        // The song player is the AudioSource on this same GameObject, separate from BGM.
        ergeAudioSources = transform.GetComponent<AudioSource>();
        // Each Inspector reference dereferenced here must be assigned, or Awake throws before the
        // remaining fields are cached.
        textContent = Text.GetComponent<Text>();
        songName = TextName.GetComponent<Text>();
        translateTextContent = translateText.GetComponent<Text>();
        tweenAni1 = Image1.GetComponent<DOTweenAnimation>();
        tweenAni2 = Image2.GetComponent<DOTweenAnimation>();
        tweenAni3 = Image3.GetComponent<DOTweenAnimation>();
    }

    /// <summary>
    /// 下一首
    /// </summary>
    public void RightClick()
    {
        // Does nothing if no AudioSource was found or the hierarchy's root object is inactive.
        if(ergeAudioSources == null || !transform.root.gameObject.activeSelf) { return; }
        // Next-song ring is 0→1→2→0. If the current clip is none of the three, for example before
        // any song was started, no branch matches and nothing changes.
        if(ergeAudioSources.clip == ergeMusics[0])
        {
            ergeAudioSources.clip = ergeMusics[1];
            // Cancels a pending StartPlayAudio delay so it cannot swap in a different clip three
            // seconds later.
            StopAllCoroutines();
            PlayErge2();
            // Exactly one flag stays true, and Update uses it to choose which lyric table to
            // apply.
            isPlaying1 = false;
            isPlaying2 = true;
            isPlaying3 = false;
            return;
        }
        if (ergeAudioSources.clip == ergeMusics[1])
        {
            ergeAudioSources.clip = ergeMusics[2];
            StopAllCoroutines();
            PlayErge3();
            isPlaying1 = false;
            isPlaying2 = false;
            isPlaying3 = true;
            return;
        }
        if (ergeAudioSources.clip == ergeMusics[2])
        {
            ergeAudioSources.clip = ergeMusics[0];
            StopAllCoroutines();
            PlayErge1();
            isPlaying1 = true;
            isPlaying2 = false;
            isPlaying3 = false;
            return;
        }
    }

    /// <summary>
    /// 上一首
    /// </summary>
    public void LeftClick()
    {

        if (ergeAudioSources == null || !transform.root.gameObject.activeSelf) { return; }
        // Previous-song ring is the reverse of RightClick: 0→2, 1→0, 2→1.
        if (ergeAudioSources.clip == ergeMusics[0])
        {
            ergeAudioSources.clip = ergeMusics[2];
            StopAllCoroutines();
            PlayErge3();
            isPlaying1 = false;
            isPlaying2 = false;
            isPlaying3 = true;
            return;
        }
        if (ergeAudioSources.clip == ergeMusics[1])
        {
            ergeAudioSources.clip = ergeMusics[0];
            StopAllCoroutines();
            PlayErge1();
            isPlaying1 = true;
            isPlaying2 = false;
            isPlaying3 = false;
            return;
        }
        if (ergeAudioSources.clip == ergeMusics[2])
        {
            ergeAudioSources.clip = ergeMusics[1];
            StopAllCoroutines();
            PlayErge2();
            isPlaying1 = false;
            isPlaying2 = true;
            isPlaying3 = false;
            return;
        }
    }

    private void Update()
    {
        // Moves the label by a fixed 1.8 units every frame along this object's negative right
        // axis, with no deltaTime scaling.
        TextName.transform.Translate(-transform.right * 1.8f);
        // At x = -601, for example, the label is set to (600, 0, 0), which also resets its y and z
        // to zero.
        if(TextName.transform.GetComponent<Text>().rectTransform.localPosition.x  < -600)
        {
            TextName.transform.GetComponent<Text>().rectTransform.localPosition = merryGR;
        }
        // Each lyric window is an open interval on AudioSource.time in seconds. During the first
        // three seconds no window matches, so the lyric stays blank after PlayErge1 clears it. A
        // time exactly on a boundary, such as 8.67, also matches nothing and keeps the previous
        // line for that frame.
        if (isPlaying1)
        {
            if (ergeAudioSources.time < 8.67f && ergeAudioSources.time > 3)
            {
                textContent.text = "儿童歌曲 - food i like";
                translateTextContent.text = "我喜欢的食物";
            }
            if (ergeAudioSources.time < 10.59f && ergeAudioSources.time > 8.67f)
            {
                textContent.text = "peaches peaches";
                translateTextContent.text = "桃子  桃子";
            }
            if (ergeAudioSources.time < 12.77f && ergeAudioSources.time > 10.59f)
            {
                textContent.text = "do you like them";
                translateTextContent.text = "你喜欢吗";
            }
            if (ergeAudioSources.time < 14.58f && ergeAudioSources.time > 12.77f)
            {
                textContent.text = "peaches peaches";
                translateTextContent.text = "桃子  桃子";
            }
            if (ergeAudioSources.time < 16.6f && ergeAudioSources.time > 14.58f)
            {
                textContent.text = "I like peaches";
                translateTextContent.text = "我喜欢桃子";
            }
            if (ergeAudioSources.time < 18.57f && ergeAudioSources.time > 16.6f)
            {
                textContent.text = "peaches peaches";
                translateTextContent.text = "桃子  桃子";
            }
            if (ergeAudioSources.time < 20.69f && ergeAudioSources.time > 18.57f)
            {
                textContent.text = "I very love these";
                translateTextContent.text = "我非常喜欢";
            }
            // This is the last window for song one, so after 23.69 s the line "yum yum…" stays
            // until the song restarts.
            if (ergeAudioSources.time < 23.69f && ergeAudioSources.time > 20.69f)
            {
                textContent.text = "yum yum yum yum yum";
                translateTextContent.text = "嗯..嗯..嗯..嗯..嗯";
            }
            // With a 25.0 s clip, a time of 24.6 leaves 0.4 s, so the song restarts from 0. The
            // flags are left alone, so the same table keeps driving the lyrics.
            if (ergeAudioSources.clip.length - ergeAudioSources.time < 0.5f)
            {
                print("播完重播");
                PlayErge1();
            }
        }
        // The second song's table runs from 3 s to 106.71 s, with lines repeating where the song
        // repeats them.
        if (isPlaying2)
        {
            if(ergeAudioSources.time < 9.69f && ergeAudioSources.time > 3)
            {
                textContent.text = "儿童歌曲 - How Much Is That Doggie In The Window";
                translateTextContent.text = "橱窗里的狗狗多少钱";
            }
            if (ergeAudioSources.time < 14.11f && ergeAudioSources.time > 9.69f)
            {
                textContent.text = "How much is that doggie in the window (arf  arf)";
                translateTextContent.text = "橱窗里的狗狗多少钱(汪汪)";
            }
            if (ergeAudioSources.time < 18.69f && ergeAudioSources.time > 14.11f)
            {
                textContent.text = "The one with the waggley tail";
                translateTextContent.text = "那只摇着尾巴的狗狗";
            }
            if (ergeAudioSources.time < 23.21f && ergeAudioSources.time > 18.69f)
            {
                textContent.text = "How much is that doggie in the window (arf  arf)";
                translateTextContent.text = "橱窗里的狗狗多少钱(汪汪)";
            }
            if (ergeAudioSources.time < 27.79f && ergeAudioSources.time > 23.21f)
            {
                textContent.text = "I do hope that doggie's for sale";
                translateTextContent.text = "我真希望这只小狗能上架出售";
            }
            if (ergeAudioSources.time < 32.42f && ergeAudioSources.time > 27.79f)
            {
                textContent.text = "I must take a trip to California";
                translateTextContent.text = "我将要去加利福尼亚出差";
            }
            if (ergeAudioSources.time < 36.85f && ergeAudioSources.time > 32.42f)
            {
                textContent.text = "And leave my poor sweetheart alone";
                translateTextContent.text = "让我可怜的爱人独自一人";
            }
            if (ergeAudioSources.time < 41.32f && ergeAudioSources.time > 36.85f)
            {
                textContent.text = "If he has a dog he won't be lonesome";
                translateTextContent.text = "如果他有一只狗，他就不会寂寞";
            }
            // This window is longer than the others (41.32–54.74 s, about 13.4 s), so this line
            // stays on screen through that whole stretch.
            if(ergeAudioSources.time < 54.74f && ergeAudioSources.time > 41.32f)
            {
                textContent.text = "And the doggie will have a good home";
                translateTextContent.text = "小狗也会有一个很好的家";
            }
            if (ergeAudioSources.time < 59.07f && ergeAudioSources.time > 54.74f)
            {
                textContent.text = "I read in the papers there are robbers (roof  roof)";
                translateTextContent.text = "我在报上看到有强盗(屋顶 屋顶)";
            }
            if (ergeAudioSources.time < 63.58f && ergeAudioSources.time > 59.07f)
            {
                textContent.text = "With flashlights that shine in the dark";
                translateTextContent.text = "闪烁的灯光在黑暗中闪闪发光";
            }
            if (ergeAudioSources.time < 67.71f && ergeAudioSources.time > 63.58f)
            {
                textContent.text = "My love needs a doggie to protect him";
                translateTextContent.text = "我的爱人需要一个小狗来保护他";
            }
            if(ergeAudioSources.time < 72.35f && ergeAudioSources.time > 67.71f)
            {
                textContent.text = "And scare them away with one bark";
                translateTextContent.text = "狗叫会将他们吓跑";
            }
            if (ergeAudioSources.time < 76.78f && ergeAudioSources.time > 72.35f)
            {
                textContent.text = "I don't want a bunny or a kitty";
                translateTextContent.text = "我不想要兔子或小猫";
            }
            if (ergeAudioSources.time < 81.21f && ergeAudioSources.time > 76.78f)
            {
                textContent.text = "I don't want a parrot that talks";
                translateTextContent.text = "我不想要会说话的鹦鹉";
            }
            if (ergeAudioSources.time < 85.48f && ergeAudioSources.time > 81.21f)
            {
                textContent.text = "I don't want a bowl of little fishies";
                translateTextContent.text = "我不想要一缸小鱼";
            }
            if (ergeAudioSources.time < 89.71f && ergeAudioSources.time > 85.48f)
            {
                textContent.text = "He can't take a goldfish for a walk";
                translateTextContent.text = "他不能带一条金鱼出去散步";
            }
            if (ergeAudioSources.time < 94.14f && ergeAudioSources.time > 89.71f)
            {
                textContent.text = "How much is that doggie in the window (arf  arf)";
                translateTextContent.text = "橱窗里的狗狗多少钱(汪汪)";
            }
            if (ergeAudioSources.time < 98.47f && ergeAudioSources.time > 94.14f)
            {
                textContent.text = "The one with the waggley tail";
                translateTextContent.text = "那只摇着尾巴的狗狗";
            }
            if (ergeAudioSources.time < 102.71f && ergeAudioSources.time > 98.47f)
            {
                textContent.text = "How much is that doggie in the window (arf  arf)";
                translateTextContent.text = "橱窗里的狗狗多少钱(汪汪)";
            }
            if (ergeAudioSources.time < 106.71f && ergeAudioSources.time > 102.71f)
            {
                textContent.text = "I do hope that doggie's for sale";
                translateTextContent.text = "我真希望这只小狗能上架出售";
            }
            // PlayErge2 sets time back to 0, so this check is false on the next frame and the
            // restart happens only once per pass.
            if (ergeAudioSources.clip.length - ergeAudioSources.time < 0.5f)
            {
                PlayErge2();
            }
        }
        if (isPlaying3)
        {
            // For the third song, the title line covers the longer 3–17 s window before the first
            // sung line.
            if (ergeAudioSources.time < 17 && ergeAudioSources.time > 3)
            {
                textContent.text = "Marching Along - Kids Choir";
                translateTextContent.text = "前进 - 儿童合唱团";
            }
            if (ergeAudioSources.time < 21.13f && ergeAudioSources.time > 17)
            {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进 ";
            }
            if (ergeAudioSources.time < 24.95f && ergeAudioSources.time > 21.13f)
            {
                textContent.text = "Marching along marching along";
                translateTextContent.text = "前进  前进 ";
            }
            if (ergeAudioSources.time < 29.21f && ergeAudioSources.time > 24.95f)
            {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进";
            }
            if (ergeAudioSources.time < 32.73f && ergeAudioSources.time > 29.21f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            if (ergeAudioSources.time < 37.21f && ergeAudioSources.time > 32.73f)
            {
                textContent.text = "I help my mother in the morning";
                translateTextContent.text = "早上我和妈妈一起做家务";
            }
            if (ergeAudioSources.time < 40.91f && ergeAudioSources.time > 37.21f)
            {
                textContent.text = "Marching along marching along";
                translateTextContent.text = "前进  前进";
            }
            if (ergeAudioSources.time < 45.21f && ergeAudioSources.time > 40.91f)
            {
                textContent.text = "I help my mother in the morning";
                translateTextContent.text = "早上我和妈妈一起做家务";
            }
            if (ergeAudioSources.time < 48.72f && ergeAudioSources.time > 45.21f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            if (ergeAudioSources.time < 53.14f && ergeAudioSources.time > 48.72f)
            {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进";
            }
            if (ergeAudioSources.time < 56.96f && ergeAudioSources.time > 53.14f)
            {
                textContent.text = "Marching along marching along";
                translateTextContent.text = "前进  前进";
            }
            if (ergeAudioSources.time < 61.17f && ergeAudioSources.time > 56.96f)
            {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进";
            }
            if (ergeAudioSources.time < 64.88f && ergeAudioSources.time > 61.17f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            if (ergeAudioSources.time < 69.24f && ergeAudioSources.time > 64.88f)
            {
                textContent.text = "Oh don't you want leave a pyonder";
                translateTextContent.text = "oh，难道你不想离开pyonder";
            }
            if (ergeAudioSources.time < 72.92f && ergeAudioSources.time > 69.24f)
            {
                textContent.text = "Marching along marching along";
                translateTextContent.text = "前进  前进";
            }
            if (ergeAudioSources.time < 77.22f && ergeAudioSources.time > 72.92f)
            {
                textContent.text = "Oh don't you want leave a pyonder";
                translateTextContent.text = "oh，难道你不想离开pyonder";
            }
            if (ergeAudioSources.time < 80.88f && ergeAudioSources.time > 77.22f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            if (ergeAudioSources.time < 85.22f && ergeAudioSources.time > 80.88f) {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进";
            }
            if (ergeAudioSources.time < 88.93f && ergeAudioSources.time > 85.22f)
            {
                textContent.text = "Marching along marching along";
                translateTextContent.text = "前进  前进";
            }
            if (ergeAudioSources.time < 93.2f && ergeAudioSources.time > 88.93f)
            {
                textContent.text = "Oh there ain't children marching along";
                translateTextContent.text = "Oh,大家不再是小孩了，前进";
            }
            if (ergeAudioSources.time < 97.29f && ergeAudioSources.time > 93.2f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            // The final window to 100 s repeats the previous line. Past 100 s, the last text stays
            // until the end-of-clip restart.
            if (ergeAudioSources.time < 100 && ergeAudioSources.time > 97.29f)
            {
                textContent.text = "Talking about the welcome day";
                translateTextContent.text = "谈论着迎新日";
            }
            // Uses the same half-second margin as the other songs, looping the third song in
            // place.
            if (ergeAudioSources.clip.length - ergeAudioSources.time < 0.5f)
            {
                PlayErge3();
            }
        }
    }

    //暂停
    public void PauseErgeAudio()
    {
        // Here isPlaying is true while the audio is paused. The first press pauses and shows
        // spritePause, and the next press resumes and shows spritePlay. Each PlayErge method
        // resets it to false, so after any song start the next press pauses.
        if (!isPlaying)
        {
            ergeAudioSources.Pause();
            Image1.GetComponent<Image>().sprite = spritePause;
            isPlaying = true;
        }
        else
        {
            ergeAudioSources.UnPause();
            Image1.GetComponent<Image>().sprite = spritePlay;
            isPlaying = false;
        }
    }

    //快退
    public void MusicBack()
    {
        // Rewinds three seconds, clamped at the start: 10.0 s becomes 7.0 s, and 2.1 s becomes 0.
        if (ergeAudioSources.time > 3.00f)
        {
            ergeAudioSources.time = ergeAudioSources.time - 3.00f;
        }
        else
        {
            ergeAudioSources.time = 0.00f;
        }

    }

    //快进
    public void MusicForward()
    {
        // Returns early when no clip is assigned, because clip.length is read next.
        if(ergeAudioSources.clip == null) { return; }
        // Jumps ahead only when more than five seconds remain, so the new time always lands at
        // least two seconds before the end. With a length of 30, a time of 24 becomes 27, while a
        // time of 26 (4 s left) is left alone.
        if (ergeAudioSources.clip.length - ergeAudioSources.time > 5.00f)
        {
            print(ergeAudioSources.clip.length);
            print("快进");
                ergeAudioSources.time = ergeAudioSources.time + 3.00f;
        }
    }

    //界面出现
    public void ErgeControlAudioBtn()
    {
        // Checks only tweenAni1 for null, since Awake caches all three animations together, and
        // ignores clicks while the root object is inactive.
        if(tweenAni1 == null || !transform.root.gameObject.activeSelf) { return; }
        // isShow records which direction was played last: forward shows the three buttons, and
        // backward hides them again.
        if (!isShow)
        {
            tweenAni1.DOPlayForward();
            tweenAni2.DOPlayForward();
            tweenAni3.DOPlayForward();
            isShow = true;
        }
        else
        {
            tweenAni1.DOPlayBackwards();
            tweenAni2.DOPlayBackwards();
            tweenAni3.DOPlayBackwards();
            isShow = false;
        }
    }


    //儿歌1 开始播放的时候数字归零，设置儿歌名称
    void PlayErge1()
    {
        // Starts whatever clip is already assigned, so callers must set the clip and the
        // isPlaying1 flag themselves. The restart in Update also calls this on the same clip.
        print("调用PlayErge1");
        songName.text = "当前儿歌：Food I Like";
        // Clearing both lines leaves the lyric area blank during the first three seconds, which no
        // lyric window covers.
        textContent.text = null;
        translateTextContent.text = null;
        // Seeking to 0 before Play is what lets the end-of-clip check in Update loop the song
        // instead of resuming near its end.
        ergeAudioSources.time = 0.00f;
        ergeAudioSources.Play();
        // Resets the pause toggle so the button shows spritePlay and the next PauseErgeAudio call
        // pauses.
        isPlaying = false;
        Image1.GetComponent<Image>().sprite = spritePlay;
    }

    void PlayErge2()
    {
        // Same sequence as PlayErge1, with the second song's title. The caller assigns
        // ergeMusics[1] and sets isPlaying2.
        songName.text = "当前儿歌:How Much Is That Doggie In The Window";
        textContent.text = null;
        translateTextContent.text = null;
        ergeAudioSources.time = 0.00f;
        ergeAudioSources.Play();
        isPlaying = false;
        Image1.GetComponent<Image>().sprite = spritePlay;
    }

    void PlayErge3()
    {
        // Same sequence as PlayErge1, with the third song's title. The caller assigns
        // ergeMusics[2] and sets isPlaying3.
        songName.text = "当前儿歌:Marching Along";
        textContent.text = null;
        translateTextContent.text = null;
        ergeAudioSources.time = 0.00f;
        ergeAudioSources.Play();
        isPlaying = false;
        Image1.GetComponent<Image>().sprite = spritePlay;
    }

    //清除文字
    public void CleanText()
    {
        // Hides the buttons and blanks all three texts, but does not stop the audio or clear the
        // song flags. isShow is left unchanged, so if it was true, the next ErgeControlAudioBtn
        // call plays the animations backwards again rather than showing them.
        if (tweenAni1 == null) { return; }
        tweenAni1.DOPlayBackwards();
        tweenAni2.DOPlayBackwards();
        tweenAni3.DOPlayBackwards();
        songName.text = null;
        textContent.text = null;
        translateTextContent.text = null;
    }

    public void PlayErgeAudio(int param)
    {
        // The song starts only after the coroutine's three-second wait, while the background track
        // pauses at once. Each call starts its own coroutine, so two calls within three seconds
        // both fire and the later one wins.
        StartCoroutine(StartPlayAudio(param));
        BGM.Pause();
    }
    IEnumerator StartPlayAudio(int param)
    {
        // This wait is what StopAllCoroutines in RightClick and LeftClick cancels.
        yield return new WaitForSeconds(3);
        // All flags are cleared first so that only the chosen song's lyric table runs in Update.
        isPlaying1 = false;
        isPlaying2 = false;
        isPlaying3 = false;
        switch(param)
        {
            case 0:
                ergeAudioSources.clip = ergeMusics[0];
                isPlaying1 = true;
                PlayErge1();
                break;
            case 1:
                ergeAudioSources.clip = ergeMusics[1];
                isPlaying2 = true;
                PlayErge2();
                break;
            case 2:
                ergeAudioSources.clip = ergeMusics[2];
                isPlaying3 = true;
                PlayErge3();
                break;
            // Any index other than 1 or 2, such as -1 or 5, plays the first song.
            default:
                ergeAudioSources.clip = ergeMusics[0];
                isPlaying1 = true;
                PlayErge1();
                break;
        }
    }
}
