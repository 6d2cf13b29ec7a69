/*
 * Covers the scenes outside the card flow: HuMen's animal and video views, the hiding of its
 * video, Type's card alignment and buttons, and JsonTest's story download and failure logging.
 * Each HuMen case reloads the scene so that one case's activations never reach the next. Only
 * JsonTest starts the story server.
 */
using System.IO;
using hiscene;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The scenes beside the card flow: HuMen, Type and JsonTest.</summary>
public class OtherSceneTests : SceneTest
{
    [Fact]
    public void HuMenShowsTheScannedAnimalOrTheVideoView()
    {
        // Animal ids are 1-based: id i shows animals[i - 1], so 2 shows jingyu.
        Load("HuMen", "http://127.0.0.1:1");
        string[] animals = { "liebao", "jingyu", "redhorse" };
        for (int i = 1; i <= 3; i++)
        {
            Do("send HuMenAniControl ShowAnimalModel " + i);
            Assert.True(Go(animals[i - 1]).activeSelf);
        }
        Assert.False(Go("Canvas/ScanAni").activeSelf || Go("Canvas/ExitBtn").activeSelf);
        Assert.True(Go("Canvas/ResBtn").activeSelf);

        Load("HuMen", "http://127.0.0.1:1");
        // An unknown id shows no animal, yet the reset button still appears.
        Do("send HuMenAniControl ShowAnimalModel 9");
        Assert.False(Go("liebao").activeSelf || Go("jingyu").activeSelf || Go("redhorse").activeSelf || Go("Canvas/ScanAni").activeSelf);
        Assert.True(Go("Canvas/ResBtn").activeSelf);

        Load("HuMen", "http://127.0.0.1:1");
        Do("send HuMenAniControl ShowVideo");
        // Culling masks are layer bit masks: 1 lets HiARCamera draw layer 0 only, and 0 makes
        // ModelCamera draw nothing.
        Assert.True(C<Camera>("HiARCamera").enabled);
        Assert.Equal(1, C<Camera>("HiARCamera").cullingMask);
        Assert.Equal(0, C<Camera>("ModelCamera").cullingMask);
        Assert.True(Go("Canvas/ResBtn").activeSelf);
        Assert.False(Go("Canvas/ScanAni").activeSelf);
    }

    [Fact]
    public void AniControlShowsTheVideoAndRewindsItWhenHidden()
    {
        Load("HuMen", "http://127.0.0.1:1");
        Do("send HuMenAniControl ShowAnimalModel 2", "send jingyu PlayMP4", "wait 1");
        Assert.Equal(1f, C<Animator>("jingyu").GetLayerWeight(1));
        var video = C<VideoPlayerBehaviour>("VideoPlayer");
        Assert.True(video.gameObject.activeSelf && video.isPlaying && video.getCurrentPosition() > 0);
        // No wait follows the deactivation, so hiding jingyu must at once hide and stop the video
        // and rewind it to 0.
        Go("jingyu").SetActive(false);
        Assert.False(video.gameObject.activeSelf || video.isPlaying);
        Assert.Equal(0, video.getCurrentPosition());
    }

    [Fact]
    public void TypeControllerAlignsObjWithTheCard()
    {
        Load("Type", "http://127.0.0.1:1");
        Assert.Equal(HiAREngine.Recognition.Stopped, HiAREngine.instance.recognition);
        var obj = Go("Obj").transform;
        // Obj is still inactive at 0.4 s and active by 0.5 s, then sits at (0.5, 0, 2) with a 30
        // degree yaw.
        Do("wait 0.4");
        Assert.False(obj.gameObject.activeSelf);
        Do("wait 0.1");
        Assert.True(obj.gameObject.activeSelf);
        Assert.Equal(new Vector3(0.5f, 0, 2), obj.localPosition);
        Assert.Equal(30f, obj.localEulerAngles.y, 2);

        Do("send TypeController NoLeaveCard");
        Assert.Equal(HiAREngine.Recognition.Running, HiAREngine.instance.recognition);
        Assert.False(Go("Canvas/Panel").activeSelf || Go("Canvas/RstBtn").activeSelf);

        // Recognition is stopped and Obj moved to the origin first, so that LeaveCard's restart
        // and its restoring of Obj's position can be seen.
        HiAREngine.instance.StopRecognition();
        obj.localPosition = Vector3.zero;
        Do("send TypeController LeaveCard");
        Assert.Equal(HiAREngine.Recognition.Running, HiAREngine.instance.recognition);
        Assert.True(Go("Canvas/RstBtn").activeSelf);
        Assert.Equal(new Vector3(0.5f, 0, 2), obj.localPosition);

        Do("send TypeController OpenURL");
        Assert.True(Logged("Application.OpenURL: http://www.learning-site.example"));
        Do("send TypeController ReScan");
        Assert.Equal("UI_Z", Engine.CurrentScene);
        Assert.NotNull(Commands.Resolve("ImageTarget"));
    }

    [Fact]
    public void JsonTestDownloadsPlaysAndReportsTheFirstPushedStory()
    {
        StartServer();
        Load("JsonTest");
        Do("wait 0.2");
        Assert.True(File.Exists(Path.Combine(Data, "MagicStory", "Audios", "xiangshu.mp3")));
        var audio = C<AudioSource>("AudioTe");
        Assert.True(audio.isPlaying);
        Assert.Equal(40f, audio.clip.length, 0);
        Assert.True(Logged("GetgetStoryMacList{\"result\":[{\"stId\":6"));

        // The second load uses a base URL whose push request fails: the error must be logged and
        // no exception may be.
        Load("JsonTest", "http://127.0.0.1:1");
        Do("wait 0.2");
        Assert.True(Logged("PUSH+error"));
        Assert.False(Logged("Exception"));

        Load("JsonTest");
        // Polls up to 60 steps of 0.017 s, about one second, for the logged line, and only then
        // redirects portFront. This way the first stage succeeds and the later story-list request
        // fails.
        for (int i = 0; i < 60 && !Logged("保存地址"); i++) Do("wait 0.017");
        C<JsonTest0526>("JsonTest").portFront = "http://127.0.0.1:1";
        Do("wait 0.2");
        Assert.True(Logged("StoryList+error"));
        Assert.False(Logged("Exception"));
    }
}
