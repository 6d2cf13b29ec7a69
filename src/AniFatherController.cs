/*
 * Plays one sound clip per call. The clips come from a list shared by every instance, and they
 * play through the AudioSource of the instance enabled most recently. Each instance's Start
 * appends its Inspector list dogaudioclips to the static dogaudioclip, and each event method sets
 * a fixed index of that list as the clip and plays it. The single-letter methods and the
 * English-named animal methods only play. DaXiangevent and the other methods at even indices 24
 * through 78 also count calls in the static AniTimes while WordModelControl.instance.isAniLoop is
 * false, and every third counted call schedules ChangeModel one second later. The clip, the source
 * and the counter are all static, so which instance receives a call does not change what is played
 * or counted.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniFatherController : MonoBehaviour
{

    /// <summary>
    /// Static: this holds the AudioSource of whichever animal was shown last, so every event
    /// plays through that one source.
    /// </summary>
    private static AudioSource animalAudio;
    /// <summary>
    /// Clips set in the Inspector for this instance. They are read only once, in Start, where they
    /// are copied into the shared list, so editing this list after Start does not reach any event
    /// method.
    /// </summary>
    public List<AudioClip> dogaudioclips;
    /// <summary>
    /// Shared by every instance and subclass, and nothing in this class ever clears it. Each Start
    /// adds its own clips at the end, but the event methods read fixed indices 0 to 78, which
    /// always hit the entries added first. Example: two instances with 79 clips each give a Count
    /// of 158, and the events still play the first instance's clips. Being static, the list also
    /// outlives scene loads for the rest of the run.
    /// </summary>
    public static List<AudioClip> dogaudioclip = new List<AudioClip>();
    /// <summary>
    /// Runs on every enable, not only the first, so re-enabling any animal points the shared source
    /// back at it. There is no matching OnDisable, so disabling an instance leaves the static
    /// source pointing at it.
    /// </summary>
    void OnEnable()
    {
        // GetComponent gives null when this GameObject has no AudioSource, and the next event
        // method would then throw when it sets clip.
        animalAudio = transform.GetComponent<AudioSource>();
    }
    /// <summary>
    /// Unity calls Start after the first OnEnable, so the shared source is already set before this
    /// instance's clips are appended.
    /// </summary>
    void Start()
    {
        // Copies in Inspector order, so element k of dogaudioclips becomes dogaudioclip[k] when
        // this is the first instance to run Start. For example, element 24 is the clip that
        // DaXiangevent plays.
        for (int i = 0; i < dogaudioclips.Count; i++)
        {
            go = dogaudioclips[i];
            dogaudioclip.Add(dogaudioclips[i]);
        }
    }
    /// <summary>
    /// Rewritten on every pass of each Start loop, so it ends up holding the last clip of whichever
    /// instance ran Start last. An empty list leaves its previous value in place.
    /// </summary>
    public static AudioClip go;
    #region 动画音乐
    /// <summary> 泼洒音乐 </summary>
    public void Aevent()
    {
        // Every event method sets the clip before calling Play, so each call cuts off whatever the
        // shared source was playing and starts the new clip from its beginning. The index must
        // already exist, otherwise the List indexer throws ArgumentOutOfRangeException.
        animalAudio.clip = dogaudioclip[0];
        animalAudio.Play();
    }
    /// <summary> 洗一洗音乐 </summary>
    public void Bevent()
    {
        animalAudio.clip = dogaudioclip[1];
        animalAudio.Play();
    }
    public void Cevent()
    {
        animalAudio.clip = dogaudioclip[2];
        animalAudio.Play();
    }
    public void Devent()
    {
        animalAudio.clip = dogaudioclip[3];
        animalAudio.Play();
    }
    /// <summary> 鹅 </summary>
    public void Eevent()
    {
        animalAudio.clip = dogaudioclip[4];
        animalAudio.Play();
    }
    /// <summary> 野鸡 </summary>
    public void Fevent()
    {
        animalAudio.clip = dogaudioclip[5];
        animalAudio.Play();
    }
    public void Gevent()
    {
        animalAudio.clip = dogaudioclip[6];
        animalAudio.Play();
    }
    public void Hevent()
    {
        animalAudio.clip = dogaudioclip[7];
        animalAudio.Play();
    }
    public void Ievent()
    {
        animalAudio.clip = dogaudioclip[8];
        animalAudio.Play();
    }
    /// <summary> 飞 </summary>
    public void Kevent()
    {
        // The single-letter methods skip J and V, so Kevent reads index 9 and Wevent reads index
        // 20. A method for a missing letter needs a free index rather than shifting these ones.
        animalAudio.clip = dogaudioclip[9];
        animalAudio.Play();
    }
    public void Levent()
    {
        animalAudio.clip = dogaudioclip[10];
        animalAudio.Play();
    }
    public void Mevent()
    {
        animalAudio.clip = dogaudioclip[11];
        animalAudio.Play();
    }
    public void Nevent()
    {
        animalAudio.clip = dogaudioclip[12];
        animalAudio.Play();
    }
    /// <summary> 嘤 </summary>
    public void Oevent()
    {
        animalAudio.clip = dogaudioclip[13];
        animalAudio.Play();
    }
    public void Pevent()
    {
        animalAudio.clip = dogaudioclip[14];
        animalAudio.Play();
    }
    public void Qevent()
    {
        animalAudio.clip = dogaudioclip[15];
        animalAudio.Play();
    }
    public void Revent()
    {
        animalAudio.clip = dogaudioclip[16];
        animalAudio.Play();
    }
    public void Sevent()
    {
        animalAudio.clip = dogaudioclip[17];
        animalAudio.Play();
    }
    /// <summary> 鸨 </summary>
    public void Tevent()
    {
        animalAudio.clip = dogaudioclip[18];
        animalAudio.Play();
    }
    public void Uevent()
    {
        animalAudio.clip = dogaudioclip[19];
        animalAudio.Play();
    }
    public void Wevent()
    {
        animalAudio.clip = dogaudioclip[20];
        animalAudio.Play();
    }
    public void Xevent()
    {
        animalAudio.clip = dogaudioclip[21];
        animalAudio.Play();
    }
    public void Yevent()
    {
        // Index 22 is the last single-letter clip. Indices 0 to 22 are played without any
        // counting.
        animalAudio.clip = dogaudioclip[22];
        animalAudio.Play();
    }
    public void Elephantevent()
    {
        // From here the methods come in pairs. The English-named method at an odd index only
        // plays; the method after it, at the next even index, plays and also counts.
        animalAudio.clip = dogaudioclip[23];
        animalAudio.Play();
    }
    /// <summary> 大象 </summary>
    public void DaXiangevent()
    {
        animalAudio.clip = dogaudioclip[24];
        animalAudio.Play();
        // Counting happens only while isAniLoop is false, so in loop mode the animal can repeat
        // without ever triggering ChangeModel. AniTimes keeps its value through loop mode, so
        // switching the mode off resumes from the old count.
        if (!WordModelControl.instance.isAniLoop)
        {
            // AniTimes is static, so counts from different animals add up. Example: one call to
            // DaXiangevent followed by two calls to Qingwaevent also reaches 3.
            AniTimes++;
            // Trace from 0: three counted calls give 1, 2 and 3. On 3 the check passes,
            // ChangeModel is scheduled and the count returns to 0, so the fourth call starts a new
            // cycle at 1.
            if (AniTimes >= 3)
            {
                // Invoke finds ChangeModel by its string name on this instance, so renaming that
                // method silently stops the model change. The change runs one second after this
                // call, not at once.
                Invoke("ChangeModel", 1f);
                // Reset right after scheduling, so another ChangeModel is scheduled only after
                // three more counted calls, even if those calls land inside the one-second wait.
                AniTimes = 0;
            }
        }
    }
    /// <summary> 青蛙 </summary>
    public void Frogevent()
    {
        // Plays index 25 and leaves AniTimes alone, unlike Qingwaevent below, which reads index 26
        // and counts.
        animalAudio.clip = dogaudioclip[25];
        animalAudio.Play();
    }
    /// <summary> 青蛙 </summary>
    public void Qingwaevent()
    {
        animalAudio.clip = dogaudioclip[26];
        animalAudio.Play();
        // The same counting block is copied into each of the 28 counting methods, so a change to
        // the rule must be made in every copy.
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
        animalAudio.clip = dogaudioclip[27];
        animalAudio.Play();
    }
    /// <summary> 长颈鹿 </summary>
    public void ChangJLevent()
    {
        animalAudio.clip = dogaudioclip[28];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[29];
        animalAudio.Play();
    }
    /// <summary> 河马 </summary>
    public void Hemaevent()
    {
        animalAudio.clip = dogaudioclip[30];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[31];
        animalAudio.Play();
    }

    /// <summary> 蜜蜂 </summary>
    public void Mifengevent()
    {
        animalAudio.clip = dogaudioclip[32];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[33];
        animalAudio.Play();
    }
    /// <summary> 瓢虫 </summary>
    public void PiaoChongevent()
    {
        animalAudio.clip = dogaudioclip[34];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[35];
        animalAudio.Play();
    }
    /// <summary> 豹子 </summary>
    public void Baozievent()
    {
        animalAudio.clip = dogaudioclip[36];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[37];
        animalAudio.Play();
    }
    /// <summary> 狮子 </summary>
    public void Shizievent()
    {
        animalAudio.clip = dogaudioclip[38];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[39];
        animalAudio.Play();
    }
    /// <summary> 龙虾 </summary>
    public void Longxiaevent()
    {
        animalAudio.clip = dogaudioclip[40];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[41];
        animalAudio.Play();
    }
    /// <summary> 螳螂 </summary>
    public void Tanglangevent()
    {
        animalAudio.clip = dogaudioclip[42];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[43];
        animalAudio.Play();
    }
    /// <summary> 猴子 </summary>
    public void Houzievent()
    {
        animalAudio.clip = dogaudioclip[44];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[45];
        animalAudio.Play();
    }
    /// <summary> 蚊子 </summary>
    public void Wenzievent()
    {
        animalAudio.clip = dogaudioclip[46];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[47];
        animalAudio.Play();
    }
    /// <summary> 老鼠 </summary>
    public void Laoshuevent()
    {
        animalAudio.clip = dogaudioclip[48];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[49];
        animalAudio.Play();
    }
    /// <summary>鸵鸟 </summary>
    public void Tuoniaoevent()
    {
        animalAudio.clip = dogaudioclip[50];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[51];
        animalAudio.Play();
    }
    /// <summary> 孔雀 </summary>
    public void Kongqueevent()
    {
        animalAudio.clip = dogaudioclip[52];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[53];
        animalAudio.Play();
    }
    /// <summary> 北极熊 </summary>
    public void Beijixevent()
    {
        animalAudio.clip = dogaudioclip[54];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[55];
        animalAudio.Play();
    }
    /// <summary> 兔子 </summary>
    public void Tuzievent()
    {
        animalAudio.clip = dogaudioclip[56];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[57];
        animalAudio.Play();
    }
    /// <summary> 蜗牛 </summary>
    public void Woniuevent()
    {
        animalAudio.clip = dogaudioclip[58];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[59];
        animalAudio.Play();
    }
    /// <summary> 乌龟 </summary>
    public void Wuguievent()
    {
        animalAudio.clip = dogaudioclip[60];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[61];
        animalAudio.Play();
    }
    /// <summary> 鲸鱼 </summary>
    public void Jingyuevent()
    {
        animalAudio.clip = dogaudioclip[62];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[63];
        animalAudio.Play();
    }
    /// <summary> 狼 </summary>
    public void Langevent()
    {
        animalAudio.clip = dogaudioclip[64];
        animalAudio.Play();
        // Same block as in DaXiangevent: a counted call here adds to the same shared total as
        // every other animal's counting method.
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
        animalAudio.clip = dogaudioclip[65];
        animalAudio.Play();
    }
    /// <summary> 蝴蝶 </summary>
    public void HuDieevent()
    {
        animalAudio.clip = dogaudioclip[66];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[67];
        animalAudio.Play();
    }
    /// <summary> 鸡 </summary>
    public void Jievent()
    {
        animalAudio.clip = dogaudioclip[68];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[69];
        animalAudio.Play();
    }
    /// <summary> 恐龙 </summary>
    public void KLevent()
    {
        animalAudio.clip = dogaudioclip[70];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[71];
        animalAudio.Play();
    }
    /// <summary> 牛 </summary>
    public void Niuevent()
    {
        animalAudio.clip = dogaudioclip[72];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[73];
        animalAudio.Play();
    }
    /// <summary>蜻蜓 </summary>
    public void Qingtingevent()
    {
        animalAudio.clip = dogaudioclip[74];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[75];
        animalAudio.Play();
    }
    /// <summary> 乌鸦 </summary>
    public void Wuyaevent()
    {
        animalAudio.clip = dogaudioclip[76];
        animalAudio.Play();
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
        animalAudio.clip = dogaudioclip[77];
        animalAudio.Play();
    }
    /// <summary> 羊驼 </summary>
    public void YangTuoevent()
    {
        // Index 78 is the highest one read, so the shared list must hold at least 79 clips before
        // any of these methods can safely be called.
        animalAudio.clip = dogaudioclip[78];
        animalAudio.Play();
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
    /// Starts at 0 when the type loads and is shared by every instance and subclass. It carries
    /// over between models and is reset only when a counting method reaches 3.
    /// </summary>
    static int AniTimes;
    /// <summary>
    /// Private and reached only through the string-based Invoke calls above. It passes the change
    /// on to WordModelControl.instance.rightClick with false.
    /// </summary>
    void ChangeModel()
    {
        WordModelControl.instance.rightClick(false);
    }
}
