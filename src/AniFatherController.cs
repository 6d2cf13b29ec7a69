using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays one clip per animation event. Clip lists and the AudioSource are static, so they are
/// shared by every instance and subclass in the scene.
/// </summary>
public class AniFatherController : MonoBehaviour
{

    /// <summary>
    /// Static: this holds the AudioSource of whichever animal was shown last, so every event
    /// plays through that one source.
    /// </summary>
    private static AudioSource dogMiusc;
    public List<AudioClip> dogaudioclips;
    /// <summary>
    /// The shared clip table indexed by each event method. Each Start appends its inspector list
    /// and the table is never cleared, so indices follow the order in which instances started. A
    /// second instance adds duplicates after the first set.
    /// </summary>
    public static List<AudioClip> dogaudioclip = new List<AudioClip>();
    void OnEnable()
    {
        dogMiusc = transform.GetComponent<AudioSource>();
    }
    void Start()
    {
        for (int i = 0; i < dogaudioclips.Count; i++)
        {
            // go ends up holding the last clip of the last list appended.
            go = dogaudioclips[i];
            dogaudioclip.Add(dogaudioclips[i]);
        }
    }
    public static AudioClip go;
    #region 动画音乐
    /// <summary> 泼洒音乐 </summary>
    public void Aevent()
    {
        // Index 0. Each event uses a fixed index, so the table needs at least as many clips as the
        // highest index used (78, so 79 entries), or that event throws.
        dogMiusc.clip = dogaudioclip[0];
        dogMiusc.Play();
    }
    /// <summary> 洗一洗音乐 </summary>
    public void Bevent()
    {
        dogMiusc.clip = dogaudioclip[1];
        dogMiusc.Play();
    }
    public void Cevent()
    {
        dogMiusc.clip = dogaudioclip[2];
        dogMiusc.Play();
    }
    public void Devent()
    {
        dogMiusc.clip = dogaudioclip[3];
        dogMiusc.Play();
    }
    /// <summary> 鹅 </summary>
    public void Eevent()
    {
        dogMiusc.clip = dogaudioclip[4];
        dogMiusc.Play();
    }
    /// <summary> 野鸡 </summary>
    public void Fevent()
    {
        dogMiusc.clip = dogaudioclip[5];
        dogMiusc.Play();
    }
    public void Gevent()
    {
        dogMiusc.clip = dogaudioclip[6];
        dogMiusc.Play();
    }
    public void Hevent()
    {
        dogMiusc.clip = dogaudioclip[7];
        dogMiusc.Play();
    }
    public void Ievent()
    {
        dogMiusc.clip = dogaudioclip[8];
        dogMiusc.Play();
    }
    /// <summary> 飞 </summary>
    public void Kevent()
    {
        dogMiusc.clip = dogaudioclip[9];
        dogMiusc.Play();
    }
    public void Levent()
    {
        dogMiusc.clip = dogaudioclip[10];
        dogMiusc.Play();
    }
    public void Mevent()
    {
        dogMiusc.clip = dogaudioclip[11];
        dogMiusc.Play();
    }
    public void Nevent()
    {
        dogMiusc.clip = dogaudioclip[12];
        dogMiusc.Play();
    }
    /// <summary> 嘤 </summary>
    public void Oevent()
    {
        dogMiusc.clip = dogaudioclip[13];
        dogMiusc.Play();
    }
    public void Pevent()
    {
        dogMiusc.clip = dogaudioclip[14];
        dogMiusc.Play();
    }
    public void Qevent()
    {
        dogMiusc.clip = dogaudioclip[15];
        dogMiusc.Play();
    }
    public void Revent()
    {
        dogMiusc.clip = dogaudioclip[16];
        dogMiusc.Play();
    }
    public void Sevent()
    {
        dogMiusc.clip = dogaudioclip[17];
        dogMiusc.Play();
    }
    /// <summary> 鸨 </summary>
    public void Tevent()
    {
        dogMiusc.clip = dogaudioclip[18];
        dogMiusc.Play();
    }
    public void Uevent()
    {
        dogMiusc.clip = dogaudioclip[19];
        dogMiusc.Play();
    }
    public void Wevent()
    {
        dogMiusc.clip = dogaudioclip[20];
        dogMiusc.Play();
    }
    public void Xevent()
    {
        dogMiusc.clip = dogaudioclip[21];
        dogMiusc.Play();
    }
    public void Yevent()
    {
        dogMiusc.clip = dogaudioclip[22];
        dogMiusc.Play();
    }
    public void Elephantevent()
    {
        dogMiusc.clip = dogaudioclip[23];
        dogMiusc.Play();
    }
    /// <summary> 大象 </summary>
    public void DaXiangevent()
    {
        // Pinyin-named events, like this one, also count plays. English-named ones such as
        // Elephantevent only play their clip.
        dogMiusc.clip = dogaudioclip[24];
        dogMiusc.Play();
        // Counting happens only when WordModelControl is not looping the animation.
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            // After the third counted play, switches to the next model one second later and
            // restarts the count. AniTimes is static, so plays from different animals add to the
            // same count.
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 青蛙 </summary>
    public void Frogevent()
    {
        dogMiusc.clip = dogaudioclip[25];
        dogMiusc.Play();
    }
    /// <summary> 青蛙 </summary>
    public void Qingwaevent()
    {
        dogMiusc.clip = dogaudioclip[26];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 长颈鹿 </summary>
    public void Giraffeevent()
    {
        dogMiusc.clip = dogaudioclip[27];
        dogMiusc.Play();
    }
    /// <summary> 长颈鹿 </summary>
    public void ChangJLevent()
    {
        dogMiusc.clip = dogaudioclip[28];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 河马 </summary>
    public void Hippoevent()
    {
        dogMiusc.clip = dogaudioclip[29];
        dogMiusc.Play();
    }
    /// <summary> 河马 </summary>
    public void Hemaevent()
    {
        dogMiusc.clip = dogaudioclip[30];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }

    /// <summary> 蜜蜂 </summary>
    public void Honeybeeevent()
    {
        dogMiusc.clip = dogaudioclip[31];
        dogMiusc.Play();
    }

    /// <summary> 蜜蜂 </summary>
    public void Mifengevent()
    {
        dogMiusc.clip = dogaudioclip[32];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 瓢虫 </summary>
    public void Ladybugevent()
    {
        dogMiusc.clip = dogaudioclip[33];
        dogMiusc.Play();
    }
    /// <summary> 瓢虫 </summary>
    public void PiaoChongevent()
    {
        dogMiusc.clip = dogaudioclip[34];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 豹 </summary>
    public void Leopardevent()
    {
        dogMiusc.clip = dogaudioclip[35];
        dogMiusc.Play();
    }
    /// <summary> 豹子 </summary>
    public void Baozievent()
    {
        dogMiusc.clip = dogaudioclip[36];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 狮子 </summary>
    public void Lionevent()
    {
        dogMiusc.clip = dogaudioclip[37];
        dogMiusc.Play();
    }
    /// <summary> 狮子 </summary>
    public void Shizievent()
    {
        dogMiusc.clip = dogaudioclip[38];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 龙虾 </summary>
    public void Lobsterevent()
    {
        dogMiusc.clip = dogaudioclip[39];
        dogMiusc.Play();
    }
    /// <summary> 龙虾 </summary>
    public void Longxiaevent()
    {
        dogMiusc.clip = dogaudioclip[40];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 螳螂 </summary>
    public void Mantisevent()
    {
        dogMiusc.clip = dogaudioclip[41];
        dogMiusc.Play();
    }
    /// <summary> 螳螂 </summary>
    public void Tanglangevent()
    {
        dogMiusc.clip = dogaudioclip[42];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 猴子 </summary>
    public void Monkeyevent()
    {
        dogMiusc.clip = dogaudioclip[43];
        dogMiusc.Play();
    }
    /// <summary> 猴子 </summary>
    public void Houzievent()
    {
        dogMiusc.clip = dogaudioclip[44];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 蚊子 </summary>
    public void Mosquitoevent()
    {
        dogMiusc.clip = dogaudioclip[45];
        dogMiusc.Play();
    }
    /// <summary> 蚊子 </summary>
    public void Wenzievent()
    {
        dogMiusc.clip = dogaudioclip[46];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 鼠 </summary>
    public void Mouseevent()
    {
        dogMiusc.clip = dogaudioclip[47];
        dogMiusc.Play();
    }
    /// <summary> 老鼠 </summary>
    public void Laoshuevent()
    {
        dogMiusc.clip = dogaudioclip[48];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 鸵鸟 </summary>
    public void Ostrichevent()
    {
        dogMiusc.clip = dogaudioclip[49];
        dogMiusc.Play();
    }
    /// <summary>鸵鸟 </summary>
    public void Tuoniaoevent()
    {
        dogMiusc.clip = dogaudioclip[50];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 孔雀 </summary>
    public void Peacockevent()
    {
        dogMiusc.clip = dogaudioclip[51];
        dogMiusc.Play();
    }
    /// <summary> 孔雀 </summary>
    public void Kongqueevent()
    {
        dogMiusc.clip = dogaudioclip[52];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 北极熊 </summary>
    public void PolarBearevent()
    {
        dogMiusc.clip = dogaudioclip[53];
        dogMiusc.Play();
    }
    /// <summary> 北极熊 </summary>
    public void Beijixevent()
    {
        dogMiusc.clip = dogaudioclip[54];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 兔 </summary>
    public void Rabbitevent()
    {
        dogMiusc.clip = dogaudioclip[55];
        dogMiusc.Play();
    }
    /// <summary> 兔子 </summary>
    public void Tuzievent()
    {
        dogMiusc.clip = dogaudioclip[56];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 蜗牛 </summary>
    public void Snailevent()
    {
        dogMiusc.clip = dogaudioclip[57];
        dogMiusc.Play();
    }
    /// <summary> 蜗牛 </summary>
    public void Woniuevent()
    {
        dogMiusc.clip = dogaudioclip[58];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 乌龟 </summary>
    public void Tortoiseevent()
    {
        dogMiusc.clip = dogaudioclip[59];
        dogMiusc.Play();
    }
    /// <summary> 乌龟 </summary>
    public void Wuguievent()
    {
        dogMiusc.clip = dogaudioclip[60];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 鲸鱼 </summary>
    public void Whaleevent()
    {
        dogMiusc.clip = dogaudioclip[61];
        dogMiusc.Play();
    }
    /// <summary> 鲸鱼 </summary>
    public void Jingyuevent()
    {
        dogMiusc.clip = dogaudioclip[62];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 狼 </summary>
    public void Wolfevent()
    {
        dogMiusc.clip = dogaudioclip[63];
        dogMiusc.Play();
    }
    /// <summary> 狼 </summary>
    public void Langevent()
    {
        dogMiusc.clip = dogaudioclip[64];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 蝴蝶 </summary>
    public void Butterflyevent()
    {
        dogMiusc.clip = dogaudioclip[65];
        dogMiusc.Play();
    }
    /// <summary> 蝴蝶 </summary>
    public void HuDieevent()
    {
        dogMiusc.clip = dogaudioclip[66];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 鸡 </summary>
    public void Chickenevent()
    {
        dogMiusc.clip = dogaudioclip[67];
        dogMiusc.Play();
    }
    /// <summary> 鸡 </summary>
    public void Jievent()
    {
        dogMiusc.clip = dogaudioclip[68];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 恐龙 </summary>
    public void Dinosaurevent()
    {
        dogMiusc.clip = dogaudioclip[69];
        dogMiusc.Play();
    }
    /// <summary> 恐龙 </summary>
    public void KLevent()
    {
        dogMiusc.clip = dogaudioclip[70];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 牛 </summary>
    public void Cowevent()
    {
        dogMiusc.clip = dogaudioclip[71];
        dogMiusc.Play();
    }
    /// <summary> 牛 </summary>
    public void Niuevent()
    {
        dogMiusc.clip = dogaudioclip[72];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 蜻蜓 </summary>
    public void Dragonflyevent()
    {
        dogMiusc.clip = dogaudioclip[73];
        dogMiusc.Play();
    }
    /// <summary>蜻蜓 </summary>
    public void Qingtingevent()
    {
        dogMiusc.clip = dogaudioclip[74];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 乌鸦 </summary>
    public void Crowevent()
    {
        dogMiusc.clip = dogaudioclip[75];
        dogMiusc.Play();
    }
    /// <summary> 乌鸦 </summary>
    public void Wuyaevent()
    {
        dogMiusc.clip = dogaudioclip[76];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    /// <summary> 羊驼 </summary>
    public void Alpacaevent()
    {
        dogMiusc.clip = dogaudioclip[77];
        dogMiusc.Play();
    }
    /// <summary> 羊驼 </summary>
    public void YangTuoevent()
    {
        dogMiusc.clip = dogaudioclip[78];
        dogMiusc.Play();
        if (!WordModelControl.instance.isAniLoop)
        {
            AniTimes++;
            if (AniTimes >= 3)
            {
                Invoke("ChangeModel", 1f);
                AniTimes = 0;
            }
        }
    }
    #endregion

    /// <summary>
    /// Shared by every AniFatherController-derived component.
    /// </summary>
    static int AniTimes;
    void ChangeModel()
    {
        // Passing false to rightClick moves to the next model. The effect of the argument is
        // defined in WordModelControl.
        WordModelControl.instance.rightClick(false);
    }
}
