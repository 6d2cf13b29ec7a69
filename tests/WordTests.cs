using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Word mode: the 32 animal models and their animation events.</summary>
public class WordTests : SceneTest
{
    /// <summary>
    /// Path prefix of the model holder under the spawned word model; every model lookup appends
    /// "model" plus a number from 1 to 32.
    /// </summary>
    const string Dipan = "WordModel(Clone)/dipan/";

    public WordTests()
    {
        StartServer();
        Load("UI_Z");
        // AniTimes is static, so its value would otherwise carry over from an earlier test in the
        // same run; it is set to 0 before word mode is opened.
        typeof(AniFatherController).GetField("AniTimes", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Do("send ModelProxy SelectRett true", "wait 1", "send ModelProxy WordBtn");
    }

    /// <summary>
    /// Returns the number of the one active model, or 0 if none is active. The assert inside the
    /// loop fails as soon as a second active model is found.
    /// </summary>
    static int Shown()
    {
        int shown = 0;
        for (int i = 1; i <= 32; i++)
            if (Go(Dipan + "model" + i).activeSelf) { Assert.Equal(0, shown); shown = i; }
        return shown;
    }

    /// <summary>
    /// Quaternion.Angle gives the smallest angle between the two rotations, so the result ignores
    /// direction and cannot exceed 180 degrees.
    /// </summary>
    static float Turn(string path, float seconds)
    {
        var t = Go(path).transform;
        var before = t.localRotation;
        Do("wait " + seconds);
        return Quaternion.Angle(before, t.localRotation);
    }

    /// <summary>
    /// The clip is read from the AudioSource on the model's first child, which is where the tests
    /// expect the animal's sounds to play.
    /// </summary>
    static AudioSource Source(int model) => Go(Dipan + "model" + model).transform.GetChild(0).GetComponent<AudioSource>();

    /// <summary>Two more counted events (the clip checks sent the first) move to the next model after the delay.</summary>
    static void ThirdCountMovesOn(int model, string animal, string countEvent, float delay)
    {
        var path = Dipan + "model" + model + "/" + animal;
        // Invariant formatting keeps the decimal point as '.' under any culture. Waiting delay
        // minus 0.1 and then 0.2 more brackets the move. For a delay of 2, the model must still be
        // shown at 1.9 s and the next one by 2.1 s.
        Do("send " + path + " " + countEvent, "send " + path + " " + countEvent, FormattableString.Invariant($"wait {delay - 0.1f}"));
        Assert.Equal(model, Shown());
        Do("wait 0.2");
        Assert.Equal(model + 1, Shown());
    }

    /// <summary>Each event plays the animal's clip of the same index.</summary>
    static void PlaysItsClips(int model, string animal, string clip, params string[] events)
    {
        // Clip names are the prefix plus the event's index. For the dog, Devent must load "dog0"
        // and Gouevent, the fifth event, must load "dog4".
        for (int i = 0; i < events.Length; i++)
        {
            Do("send " + Dipan + "model" + model + "/" + animal + " " + events[i]);
            Assert.Equal(clip + i, Source(model).clip.name);
        }
    }

    [Fact]
    public void ArrowsAndLibraryStepThroughTheModels()
    {
        Assert.Equal(1, Shown());
        // The third argument compares the angles to one decimal place.
        Assert.Equal(30f, Turn(Dipan + "model1/qingwa-turn", 0.5f), 1);
        Do("send WordManager LeftClick true");
        // Left from model 1 wraps round to model 32, and right from 32 wraps back to 1.
        Assert.Equal(32, Shown());
        Assert.True(WordModelControl.instance.isAniLoop);
        Assert.Equal(30f, Turn(Dipan + "model32/turn", 0.5f), 1);
        Do("send WordManager rightClick true");
        Assert.Equal(1, Shown());
        Do("send WordManager rightClick true");
        Assert.Equal(2, Shown());

        // Library indexes are zero-based: Library 9 shows model 10 and closes the album panel.
        Do("send UIProxy OpenAlbum Word", "send WordManager Library 9");
        Assert.False(Go("Canvas/WordPanel/StoryAlbumPanel").activeSelf);
        Assert.Equal(10, Shown());
        Assert.Equal(30f, Turn(Dipan + "model10/turn", 0.5f), 1);
        Do("send UIProxy OpenAlbum Word", "send WordManager CloseStoryAlbum");
        Assert.False(Go("Canvas/WordPanel/StoryAlbumPanel").activeSelf);

        // With the shown model hidden by hand, a right click followed by a left click leaves no
        // model active.
        Go(Dipan + "model10").SetActive(false);
        Do("send WordManager rightClick true", "send WordManager LeftClick true");
        Assert.Equal(0, Shown());
    }

    [Fact]
    public void SharedClipTableAndCount()
    {
        Do("send " + Dipan + "model1/qingwa Aevent");
        Assert.Equal("word0", Source(1).clip.name);
        Assert.True(Source(1).isPlaying);
        // The same event twice loads "word26" each time; together with the next event this makes
        // three counted events on the frog.
        Do("send " + Dipan + "model1/qingwa Qingwaevent", "send " + Dipan + "model1/qingwa Qingwaevent");
        Assert.Equal("word26", Source(1).clip.name);
        // The frog moves on between 0.9 and 1.1 seconds after the third counted event, even though
        // that event is DaXiangevent.
        Do("send " + Dipan + "model1/qingwa DaXiangevent", "wait 0.9");
        Assert.Equal(1, Shown());
        Do("wait 0.2");
        Assert.Equal(2, Shown());

        Do("send " + Dipan + "model2/daxiang Elephantevent");
        Assert.Equal("word23", Source(2).clip.name);
        Assert.True(Source(2).isPlaying);

        Do("send WordManager LeftClick true", "send " + Dipan + "model1/qingwa Frogevent");
        Assert.Equal("word25", Source(1).clip.name);
        Assert.True(Source(1).isPlaying);
        Do("send WordManager rightClick true");

        // Three DaXiangevent calls on the elephant do not move it on within 1.5 seconds, so the
        // count does not carry over from the frog's events.
        for (int i = 0; i < 3; i++) Do("send " + Dipan + "model2/daxiang DaXiangevent");
        Do("wait 1.5");
        Assert.Equal(2, Shown());
    }

    [Fact]
    public void DogPlaysItsClipsAndMovesOnAfterThreeBarks()
    {
        Do("send WordManager Library 2");
        var dog = Dipan + "model3/gou";
        PlaysItsClips(3, "gou", "dog", "Devent", "Oevent", "Gevent", "Dogevent", "Gouevent");
        Assert.Equal(60f, Turn(Dipan + "model3/gou-wanshua1", 0.5f), 1);
        ThirdCountMovesOn(3, "gou", "Gouevent", 2f);

        // Showing the dog again through the library turns its disabled Animator back on.
        Go(dog).GetComponent<Animator>().enabled = false;
        Do("send WordManager Library 2");
        Assert.True(Go(dog).GetComponent<Animator>().enabled);
    }

    [Fact]
    public void FoxPlaysItsClipsAndMovesOnAfterThreeCalls()
    {
        Do("send WordManager Library 3");
        PlaysItsClips(4, "huli", "fox", "Fevent", "Oevent", "Xevent", "Foxevent", "Hulievent");
        Assert.Equal(60f, Turn(Dipan + "model4/huli01", 0.5f), 1);
        ThirdCountMovesOn(4, "huli", "Hulievent", 1f);
    }

    [Fact]
    public void PandaWaitsForAPressThenPlaysItsClips()
    {
        Do("send WordManager Library 4");
        var panda = Dipan + "model5/xiongmao";
        var animator = Go(panda).GetComponent<Animator>();
        Do("wait 0.1");
        // The panda's animator is paused (speed 0) until the screen is tapped, and its "panda6"
        // clip is loaded by 2 seconds.
        Assert.Equal(0f, animator.speed);
        Do("wait 2");
        Assert.Equal("panda6", Source(5).clip.name);
        Do("tap 540 100");
        Assert.Equal(1f, animator.speed);
        PlaysItsClips(5, "xiongmao", "panda", "Pevent", "Aevent", "Nevent", "Devent");
        // Pandaevent loads "panda3" and then switches to "panda4" between 0.4 and 0.6 seconds
        // later.
        Do("send " + panda + " Pandaevent", "wait 0.4");
        Assert.Equal("panda3", Source(5).clip.name);
        Do("wait 0.2");
        Assert.Equal("panda4", Source(5).clip.name);
        Do("send " + panda + " Xiongmevent", "wait 1.1");
        Assert.Equal("panda5", Source(5).clip.name);
        Assert.Equal(60f, Turn(Dipan + "model5/xiongmao-daiji1", 0.5f), 1);
        // Two more Xiongmevent calls make three in total. The panda is still shown after 1.1 s and
        // has moved on to model 6 by 2.2 s.
        Do("send " + panda + " Xiongmevent", "send " + panda + " Xiongmevent", "wait 1.1");
        Assert.Equal(5, Shown());
        Do("wait 1.1");
        Assert.Equal(6, Shown());

        // GoBack pauses the animator again, and a further tap resumes it.
        Do("send WordManager Library 4", "send " + panda + " GoBack", "wait 0.1");
        Assert.Equal(0f, animator.speed);
        Do("tap 540 100");
        Assert.Equal(1f, animator.speed);
    }
}
