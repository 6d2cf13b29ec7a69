/*
 * Exercises UI_Z's server-backed features against the local story server: the licence check,
 * stories pushed to a device, the three card story slots, the story album, the version check and
 * the network notice. Url, Post and Get call the server's API directly, blocking on each result,
 * to set up or verify what it holds for a device. Holding registers stories before the app asks,
 * and StoryMode enters story mode through a scan and the Rette_go button. Some tests start a
 * second server or point at a free port to reach the failure paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;
using Xunit;

/// <summary>UI_Z: the licence check, the pushed stories, the story slots, the album, the version check and the network notice.</summary>
public class StoryTests : SceneTest
{
    const string Content = "Canvas/MainPanel/StoryAlbumPanel/StorySV/Viewport/Content";
    /// <summary>
    /// The three card slots are this path plus 1, 2 or 3. Discs are the second effect set, shown
    /// while an album story plays.
    /// </summary>
    const string Slots = "LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 1/ManaRegenerationEffect";
    const string Discs = "LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 2/ManaRegenerationEffect";
    static readonly HttpClient http = new HttpClient();

    public StoryTests() { StartServer(); }

    /// <summary>
    /// A port of 0 means the default server's Port; any other value aims at a second server or a
    /// free port.
    /// </summary>
    static string Url(string path, int port = 0) => "http://127.0.0.1:" + (port == 0 ? Port : port) + path;
    static string Post(string path, string body) => http.PostAsync(Url(path), new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
    static string Get(string path) => http.GetStringAsync(Url(path)).Result;
    /// <summary>
    /// This is where the app keeps story audio: Data/MSAudios/&lt;name&gt;.mp3.
    /// </summary>
    string File(string name) => Path.Combine(Data, "MSAudios", name + ".mp3");
    string Row(int k) => Content + "/OneStory(Clone)[" + k + "]/OneStory";

    /// <summary>The device holds these stories on the server before the app asks.</summary>
    string Holding(params int[] ids)
    {
        // Loads UI_Z, then posts one download record per id under the device identifier, so the
        // app finds them when it asks.
        Load("UI_Z");
        var device = SystemInfo.deviceUniqueIdentifier;
        foreach (var id in ids) Post("/api/staStoryDownload", "macCode=" + device + "&stId=" + id);
        return device;
    }

    void StoryMode() => Do("send ServerInterAction GetDeviceID", "wait 0.1", "scan ImageTarget", "click LeaveCardTarget/Card/Canvas/RolesPanel/Rette_go");

    [Fact]
    public void RefusedDeviceStillGetsThePushedStoriesAndItsAlbum()
    {
        // The device holds story 9, yet it is given the three pushed stories 6, 7 and 8, with the
        // second one's saved path under MSAudios, while the album lists the held story.
        var device = Holding(9);
        HiAREngine.instance.StopRecognition();
        Do("send ServerInterAction GetDeviceID", "wait 0.1");
        Assert.Equal(device, ServerInterAction_Z.instance.deviceID);
        Assert.Equal("success", PlayerPrefs.GetString("CheckCDK"));
        var audios = AudiosManage_Z.instance;
        Assert.Equal(new[] { "忒瑞西阿斯的占卜术", "狼和狗", "蛇和蟹同居" }, audios.StoryName);
        Assert.Equal(new[] { 6, 7, 8 }, audios.StoryID);
        Assert.Equal(File("langhegou"), audios.Url_Save[1]);
        Assert.Equal(3, audios.Audio_files.Count);
        Assert.Equal("狐狸与葡萄", C<Text>(Row(0) + "/Text").text);
        Assert.Equal(HiAREngine.Recognition.Running, HiAREngine.instance.recognition);

        // Reloading must not add the pushed stories twice, so the count stays 3.
        Do("send PlayerMainControl ReLOad", "wait 0.1");
        Assert.Equal(3, AudiosManage_Z.instance.StoryName.Count);
    }

    [Fact]
    public void EveryCdKeyIsRefused()
    {
        Load("UI_Z");
        // With an empty input and with a typed key alike, the failure image shows, the input is
        // cleared and the key's pref is never set to success.
        Do("send ServerInterAction CheckInputCDK");
        Assert.True(Shown("Canvas/CDKPanel/FaiResultImage"));
        Do("send ServerInterAction CheckFailed");
        Assert.False(Shown("Canvas/CDKPanel/FaiResultImage"));
        Do("type Canvas/CDKPanel/InputField ABCD-1234", "send ServerInterAction CheckInputCDK", "wait 0.1");
        Assert.True(Shown("Canvas/CDKPanel/FaiResultImage"));
        Assert.False(Shown("Canvas/CDKPanel/SucResultImage"));
        Assert.True(string.IsNullOrEmpty(C<InputField>("Canvas/CDKPanel/InputField").text));
        Assert.NotEqual("success", PlayerPrefs.GetString("01CheckCDK"));
        Do("send ServerInterAction ShowCDK");
        Assert.True(Shown("Canvas/CDKText"));
    }

    [Fact]
    public void VersionCheckAtStart()
    {
        Load("UI_Z");
        Do("wait 0.1");
        Assert.False(Shown("Canvas/VersionPanel"));

        var dir = Path.Combine(Data, "server");
        Directory.CreateDirectory(dir);
        // A copy of the story data with its version string raised is served from a free port, so
        // the app sees a newer version. The finally block stops that server even when an assertion
        // fails.
        System.IO.File.WriteAllText(Path.Combine(dir, "stories.json"), System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "stories.json")).Replace("1.1.2", "1.2.0"));
        int port = FreePort();
        var newer = StoryServer.Start(port, dir);
        try
        {
            Load("UI_Z", Url("", port));
            Do("wait 0.1");
            Assert.True(Shown("Canvas/VersionPanel"));
            Do("send CheckVersion CheckVersionFun");
            Assert.False(Shown("Canvas/VersionPanel"));
        }
        finally { newer.Stop(); }

        // A free port with no server makes the version request fail, and the notice names
        // PostQueryNewVersion.
        Load("UI_Z", Url("", FreePort()));
        Do("wait 0.1");
        Assert.True(Shown("Canvas/NetTips"));
        Assert.Contains("PostQueryNewVersion", C<Text>("Canvas/NetTips/Text").text);
    }

    [Fact]
    public void NetworkNoticeFollowsReachability()
    {
        Load("UI_Z");
        Do("net off", "wait 3.1");
        Assert.True(Shown("Canvas/NetTips"));
        Do("net on", "wait 3.1");
        Assert.False(Shown("Canvas/NetTips"));
        // Execute returns false for the Exit message, and Application.Quit is logged.
        Assert.False(Commands.Execute("send NetWorkReach Exit"));
        Assert.True(Logged("Application.Quit"));
    }

    [Fact]
    public void StorySlotsDownloadPlayPauseAndJoinTheAlbum()
    {
        Load("UI_Z");
        StoryMode();
        var slot1 = C<AudioSource>("AudiosManage/Audio1");
        var music = C<AudioSource>("TestAudios/BGMAudios");
        Assert.False(Go("Canvas/MainPanel/StoryAlbumPanel").activeSelf);
        // The first click downloads the story, plays it on Audio1, mutes BGM and names it in the
        // marquee and the first album row. The server then lists story 6 for the device.
        Do("click " + Slots + "1/Canvas/Text", "wait 0.1");
        Assert.True(System.IO.File.Exists(File("teruixiasidezhanbushu")));
        Assert.True(slot1.isPlaying);
        Assert.Equal(40f, slot1.clip.length, 0);
        Assert.False(C<AudioSource>("AudiosManage").isPlaying);
        Assert.Equal(0f, music.volume);
        Assert.False(Shown("Canvas/WaitPanel"));
        Assert.Equal("忒瑞西阿斯的占卜术", C<Text>("Canvas/MainPanel/MerryGoRound/Text").text);
        Assert.Equal("忒瑞西阿斯的占卜术", C<Text>(Row(0) + "/Text").text);
        Assert.Contains("\"stId\":6", Get("/api/getStoryMacList?macCode=" + ServerInterAction_Z.instance.deviceID));

        // Clicking the same slot pauses it and restores BGM to 0.07; the next click resumes from
        // where it stopped, not from 0.
        Do("click " + Slots + "1/Canvas/Text");
        Assert.False(slot1.isPlaying);
        Assert.Equal(0.07f, music.volume, 3);
        Do("click " + Slots + "1/Canvas/Text");
        Assert.True(slot1.isPlaying && slot1.time > 0.1f);

        // Sending PlayState after slot 3 has started leaves Audio3 not playing.
        Do("click " + Slots + "3/Canvas/Text", "wait 0.1", "send AudiosManage PlayState");
        Assert.False(C<AudioSource>("AudiosManage/Audio3").isPlaying);

        // The second effect set is turned on by hand so AudioReSCan can be seen to hide it as well
        // as stop slot 1.
        Go("LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 2").SetActive(true);
        Do("click " + Slots + "1/Canvas/Text", "send AudiosManage AudioReSCan");
        Assert.False(slot1.isPlaying);
        Assert.False(Go("LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 2").activeSelf);

        var marquee = Go("Canvas/MainPanel/MerryGoRound").transform;
        // Placed at x -799, the marquee is back at x 300 after one 0.02 s step.
        marquee.localPosition = new Vector3(-799, 0, 0);
        Do("wait 0.02");
        Assert.Equal(300f, marquee.localPosition.x);

        Do("send PlayerMainControl ReLOad", "wait 0.1");
        // The log is cleared so only this round counts: the saved file must play without a
        // DownAudio log.
        Engine.Log.Clear();
        Do("scan ImageTarget", "click LeaveCardTarget/Card/Canvas/RolesPanel/Rette_go", "click " + Slots + "1/Canvas/Text", "wait 0.1");
        Assert.True(C<AudioSource>("AudiosManage/Audio1").isPlaying);
        Assert.False(Logged("DownAudio"));

        // DeleTeStory removes the third story's file, and clicking slot 3 downloads it again
        // before playing.
        Do("send AudiosManage DeleTeStory");
        Assert.False(System.IO.File.Exists(File("shehexietongju")));
        Do("click " + Slots + "3/Canvas/Text", "wait 0.1");
        Assert.True(C<AudioSource>("AudiosManage/Audio3").isPlaying);
        Assert.True(System.IO.File.Exists(File("shehexietongju")));
    }

    [Fact]
    public void StorySlotWithTheServerDownShowsTheNotice()
    {
        int port = FreePort();
        var server = StoryServer.Start(port, Path.Combine(AppContext.BaseDirectory, "data"));
        Load("UI_Z", Url("", port));
        StoryMode();
        // The server stops after story mode is entered, so only the slot download fails. NetTips
        // shows a DownAudio: message and Audio2 stays silent.
        server.Stop();
        Do("click " + Slots + "2/Canvas/Text", "wait 0.1");
        Assert.True(Shown("Canvas/NetTips"));
        Assert.Contains("DownAudio:", C<Text>("Canvas/NetTips/Text").text);
        Assert.False(C<AudioSource>("AudiosManage/Audio2").isPlaying);
    }

    [Fact]
    public void TheAlbumEditsAndDeletesStories()
    {
        var device = Holding(6, 7);
        Directory.CreateDirectory(Path.Combine(Data, "MSAudios"));
        // A file for story 7 is written beforehand so that its removal from disk can be checked.
        System.IO.File.WriteAllBytes(File("langhegou"), new byte[] { 1 });
        StoryMode();
        Do("send PlayerMainControl StoryAlbum");
        var album = StoryAlbumManage_Z.instance;
        // Dragging 2000 one way scrolls both rows out and deactivates them, and dragging back
        // reactivates them.
        Do("drag 0 2000");
        Assert.False(Go(Row(0)).activeSelf || Go(Row(1)).activeSelf);
        Do("drag 0 -2000");
        Assert.True(Go(Row(0)).activeSelf && Go(Row(1)).activeSelf);
        Do("send StoryAlbumManage EditorBtn");
        Assert.Equal("取消编辑", album.textEdit.text);
        Assert.True(Shown(Row(1) + "/Toggle") && Shown("Canvas/MainPanel/StoryAlbumPanel/DeleteBtn"));
        Do("send StoryAlbumManage EditorBtn");
        Assert.Equal("编辑", album.textEdit.text);
        Assert.False(Shown(Row(1) + "/Toggle"));

        // SelectAllBtn toggles every row and its own label. DeleteBtn opens the confirmation and
        // CancelDelect closes it.
        Do("send StoryAlbumManage EditorBtn", "send StoryAlbumManage SelectAllBtn");
        Assert.True(C<Toggle>(Row(0) + "/Toggle").isOn && C<Toggle>(Row(1) + "/Toggle").isOn);
        Assert.Equal("取消全选", album.textSelect.text);
        Do("send StoryAlbumManage SelectAllBtn");
        Assert.False(C<Toggle>(Row(0) + "/Toggle").isOn || C<Toggle>(Row(1) + "/Toggle").isOn);
        Do("send StoryAlbumManage DeleteBtn");
        Assert.True(Shown("Canvas/MainPanel/StoryAlbumPanel/TipsPanel"));
        Do("send StoryAlbumManage CancelDelect");
        Assert.False(Shown("Canvas/MainPanel/StoryAlbumPanel/TipsPanel"));

        // Row 1 is selected and then scrolled out of view, so its selection must survive
        // deactivation. Confirming deletes story 7's row, file and server record, leaving story 6.
        Do("click " + Row(1) + "/Toggle", "drag 0 2000");
        Assert.False(Go(Row(1)).activeSelf);
        Do("send StoryAlbumManage DeleteBtn", "send StoryAlbumManage AffirmDelect", "wait 0.1");
        Assert.Equal(1, Go(Content).transform.childCount);
        Assert.Equal("忒瑞西阿斯的占卜术", C<Text>(Row(0) + "/Text").text);
        Assert.False(System.IO.File.Exists(File("langhegou")));
        Assert.DoesNotContain("\"stId\":7", Get("/api/getStoryMacList?macCode=" + device));
        Assert.Equal(new[] { "忒瑞西阿斯的占卜术" }, album.stName);
        Assert.False(Shown("Canvas/MainPanel/StoryAlbumPanel/TipsPanel"));

        Do("send StoryAlbumManage GoBack");
        Assert.False(Shown("Canvas/MainPanel/StoryAlbumPanel"));
        Assert.Equal("编辑", album.textEdit.text);
    }

    [Fact]
    public void AnAlbumStoryDownloadsOncePlaysAndItsDiscsPauseAndResumeIt()
    {
        Holding(8);
        StoryMode();
        // PlayStory downloads the file and plays it on AudiosManage itself rather than a slot. It
        // also hides the album, shows the labelled discs and mutes BGM.
        Do("send PlayerMainControl StoryAlbum", "send " + Row(0) + " PlayStory", "wait 0.1");
        var manage = C<AudioSource>("AudiosManage");
        Assert.True(System.IO.File.Exists(File("shehexietongju")));
        Assert.True(manage.isPlaying);
        Assert.Equal("shehexietongju", manage.clip.name);
        Assert.False(Shown("Canvas/MainPanel/StoryAlbumPanel"));
        Assert.True(Shown("LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 2"));
        Assert.Equal("蛇和蟹同居", C<Text>(Discs + "1/Canvas/Text").text);
        Assert.Equal(0f, C<AudioSource>("TestAudios/BGMAudios").volume);

        // Disc 1 pauses the story and restores BGM, disc 2 resumes from the paused time, and a
        // slot click stops the album story.
        Do("click " + Discs + "1/Canvas/Text");
        Assert.False(manage.isPlaying);
        Assert.Equal(0.07f, C<AudioSource>("TestAudios/BGMAudios").volume, 3);
        Do("wait 0.5", "click " + Discs + "2/Canvas/Text");
        Assert.True(manage.isPlaying && manage.time > 0.1f);
        Do("click " + Slots + "1/Canvas/Text", "wait 0.1");
        Assert.False(manage.isPlaying);

        // After a rescan the same story plays again without the message checked below, and disc 2
        // also pauses a playing story.
        Engine.Log.Clear();
        Do("send PlayerMainControl ReScan", "scan ImageTarget", "click LeaveCardTarget/Card/Canvas/RolesPanel/Rette_go",
            "send PlayerMainControl StoryAlbum", "send " + Row(0) + " PlayStory", "wait 0.1");
        Assert.True(manage.isPlaying);
        Assert.False(Logged("文件不存在"));
        Do("click " + Discs + "2/Canvas/Text");
        Assert.False(manage.isPlaying);
    }

    [Fact]
    public void TestAudiosSounds()
    {
        // PlayActAudio loops and RobotSelected ends the loop. StopMusic stops the act audio, yet
        // the TempAudios sound still starts within 2 s.
        Load("UI_Z");
        var act = C<AudioSource>("TestAudios");
        var music = C<AudioSource>("TestAudios/BGMAudios");
        Do("send TestAudios PlayActAudio 1");
        Assert.True(act.isPlaying && act.loop);
        Do("send TestAudios RobotSelected");
        Assert.False(act.loop);
        Do("send TestAudios PlayOpeningShowAudios", "send TestAudios StopMusic");
        Assert.False(act.isPlaying);
        Do("wait 2");
        Assert.True(C<AudioSource>("TestAudios/TempAudios").isPlaying);
        Do("send TestAudios BGMVolumeDecrease");
        Assert.Equal(0f, music.volume);
        // After a 1 s pause, BGMVolumeIncrease sets 0.07 and restarts the music from its start.
        Do("wait 1", "send TestAudios BGMVolumeIncrease");
        Assert.Equal(0.07f, music.volume, 3);
        Assert.True(music.isPlaying && music.time < 0.1f);
    }
}
