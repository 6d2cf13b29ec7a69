/*
 * Drives UI_Z's robot choice and its story, word and song modes by sending messages to ModelProxy
 * and UIProxy, then checks transforms, panels, button sprites and audio sources. xUnit makes a new
 * instance per test, so the constructor gives every fact its own server and a fresh scene. Wrapper
 * and Model find a robot's cloned prefab and the model inside it. AssertParked holds the resting
 * pose that selection and every GoBack must restore.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;
using Xunit;

/// <summary>UI_Z through ModelProxy and UIProxy: selecting a robot and the story, word and song modes.</summary>
public class ModeTests : SceneTest
{
    public ModeTests() { StartServer(); Load("UI_Z"); }

    /// <summary>
    /// Looks under ARCamera/ModelTarget first; when Resolve returns null, as after story mode
    /// detaches the wrapper, the ?. and ?? fall back to a root lookup by name.
    /// </summary>
    static Transform Wrapper(string name) => Commands.Resolve("ARCamera/ModelTarget/" + name + "(Clone)")?.transform ?? Go(name + "(Clone)").transform;
    static Transform Model(string name) => Wrapper(name).GetChild(0);
    /// <summary>
    /// Reads eight fixed buttons in a fixed order, so comparing with icon_*_0..7 checks order as
    /// well as set: BackBtn must carry index 0 and ReScanBtn index 7.
    /// </summary>
    static string[] MenuSprites(string panel) =>
        new[] { "BackBtn", "MenuBtn", "MenuBtn/StoryLibraryBtn", "MenuBtn/CameraChangeBtn", "MenuBtn/RolesChangeBtn", "RestorationBtn", "PhotographBtn", "ReScanBtn" }
            .Select(p => C<Image>("Canvas/" + panel + "/" + p).sprite.name).ToArray();

    /// <summary>
    /// The parked pose is parented to ModelTarget, at local (0, -0.7, -3) with Euler angles (0,
    /// 270, 330), with the collider plane off and the wrapper active.
    /// </summary>
    void AssertParked(string name)
    {
        var w = Wrapper(name);
        Assert.Equal("ModelTarget", w.parent.name);
        Assert.Equal(new Vector3(0, -0.7f, -3), w.localPosition);
        Assert.Equal(new Vector3(0, 270, 330), w.localEulerAngles);
        Assert.False(w.GetChild(0).Find("ColliderPlane").gameObject.activeSelf);
        Assert.True(w.gameObject.activeSelf);
    }

    [Fact]
    public void SelectingARobotParksItAndGrowsIt()
    {
        Do("send ModelProxy SelectRett true");
        AssertParked("Rett");
        Assert.False(Shown("Canvas/RolePanel/FirstSelected") || Go("Canvas/RolePanel/FirstSelected").activeSelf);
        Assert.True(Go("Canvas/RolePanel/SecondSelected").activeSelf);
        Assert.False(Go("Canvas/Effect").activeSelf);
        var rett = Model("Rett");
        // The model starts at scale 0.02 with RobotAppear false. The split wait of 0.8 s and 0.02
        // s carries it past its growth to scale 1, after which RobotAppear, the Await trigger and
        // Gesture.ischangeAct are all on.
        Assert.Equal(0.02f, rett.localScale.x, 3);
        Assert.False(ModelProxy.instance.RobotAppear);
        Do("wait 0.8", "wait 0.02");
        Assert.Equal(1f, rett.localScale.x, 3);
        Assert.True(ModelProxy.instance.RobotAppear);
        Assert.True(rett.GetComponent<Animator>().IsTriggerSet("Await"));
        Assert.True(rett.GetComponent<Gesture>().ischangeAct);

        Do("send ModelProxy SelectRett false");
        AssertParked("Julie");
    }

    [Fact]
    public void StoryModeFreesTheRobotAndShowsTheStoryDiscs()
    {
        Do("send ServerInterAction GetDeviceID", "wait 0.2", "send ModelProxy SelectRett true", "wait 1", "send ModelProxy StoryBtn");
        var wrapper = Wrapper("Rett");
        // Story mode is the opposite of parked: the wrapper loses its parent and the collider
        // plane turns on, yet the model keeps ModelTarget's world position.
        Assert.Null(wrapper.parent);
        Assert.True(wrapper.GetChild(0).Find("ColliderPlane").gameObject.activeSelf);
        Assert.True(Shown("Canvas/MainPanel"));
        Assert.Equal(Enumerable.Range(0, 8).Select(i => "icon_blue_" + i), MenuSprites("MainPanel"));
        Assert.False(Go("Canvas/ExitBtn").activeSelf);
        var substrate = Go("SubstrateEffects(Clone)").transform;
        Assert.Equal(Go("ARCamera/EffectsDipan").transform.position, substrate.position);
        Assert.Equal(180f, substrate.eulerAngles.y, 2);
        Assert.Equal(Go("ARCamera/ModelTarget").transform.position, wrapper.GetChild(0).position);
        Assert.Equal("狼和狗", C<Text>("SubstrateEffects(Clone)/UI_Text_fx 1/ManaRegenerationEffect2/Canvas/Text").text);
        Do("wait 2.1");
        Assert.True(C<AudioSource>("TestAudios/TempAudios").isPlaying);

        // Leaving and re-entering story mode must reuse the effects, so exactly one
        // SubstrateEffects clone may exist among the scene roots.
        Do("send ModelProxy GoBack story", "send ModelProxy StoryBtn");
        Assert.Single(Engine.Roots, r => r.name == "SubstrateEffects(Clone)");
    }

    [Fact]
    public void WordModeShowsTheWordModelAtItsAnchors()
    {
        Do("send ModelProxy SelectRett true", "wait 1", "send ModelProxy WordBtn");
        Assert.True(Shown("Canvas/WordPanel"));
        var word = Go("WordModel(Clone)").transform;
        Assert.Equal(Go("WordDipan").transform.position, word.position);
        Assert.Equal(Go("WordTarget").transform.position, Model("Rett").position);
        // Within 1 degree, the part must turn 30 degrees in 0.5 s, which is 60 degrees per second,
        // measured as the angle between the two rotations.
        var turning = word.Find("dipan/model1/qingwa-turn");
        var before = turning.localRotation;
        Do("wait 0.5");
        Assert.Equal(30f, Quaternion.Angle(before, turning.localRotation), 1);
    }

    [Fact]
    public void SongModePlaysTheSongsAtTheWordAnchors()
    {
        // Passing false picks Julie, so song mode is checked with the other robot. It uses the red
        // icons, the word-mode anchors, and erge3 within 2.1 s.
        Do("send ModelProxy SelectRett false", "wait 1", "send ModelProxy ErgeBtn");
        Assert.True(Shown("Canvas/MusicPanel"));
        Assert.Equal(Enumerable.Range(0, 8).Select(i => "icon_red_" + i), MenuSprites("MusicPanel"));
        Assert.Equal(Go("WordDipan").transform.position, Go("ErgeModel(Clone)").transform.position);
        Assert.Equal(Go("WordTarget").transform.position, Model("Julie").position);
        Do("wait 2.1");
        Assert.Equal("erge3", C<AudioSource>("ErgeManager").clip.name);
    }

    [Fact]
    public void GoBackHidesTheModeAndParksTheRobot()
    {
        Do("send ServerInterAction GetDeviceID", "wait 0.2", "send ModelProxy SelectRett true", "wait 1", "send ModelProxy StoryBtn",
            "click SubstrateEffects(Clone)/UI_Text_fx 1/ManaRegenerationEffect1/Canvas/Text", "wait 0.1");
        Assert.True(C<AudioSource>("AudiosManage/Audio1").isPlaying);
        Do("send ModelProxy GoBack story");
        Assert.False(C<AudioSource>("AudiosManage/Audio1").isPlaying);
        Assert.False(Go("SubstrateEffects(Clone)").activeSelf);
        Assert.False(Go("Canvas/MainPanel").activeSelf);
        Assert.True(Go("Canvas/ExitBtn").activeSelf && Go("Canvas/RolePanel/SecondSelected").activeSelf);
        AssertParked("Rett");
        // With the effects hidden, a disc click must start nothing: Audio2 stays silent and
        // WaitPanel stays off.
        Do("click SubstrateEffects(Clone)/UI_Text_fx 1/ManaRegenerationEffect2/Canvas/Text");
        Assert.False(C<AudioSource>("AudiosManage/Audio2").isPlaying || Go("Canvas/WaitPanel").activeSelf);

        Do("send ModelProxy WordBtn", "send ModelProxy GoBack Word");
        Assert.False(Go("WordModel(Clone)").activeSelf || Go("Canvas/WordPanel").activeSelf);
        AssertParked("Rett");

        // The 2.1 s wait lets the song start before GoBack Erge, so both the stop and the null
        // title are checked.
        Do("send ModelProxy ErgeBtn", "wait 2.1", "send ModelProxy GoBack Erge");
        Assert.False(Go("ErgeModel(Clone)").activeSelf || Go("Canvas/MusicPanel").activeSelf);
        Assert.False(C<AudioSource>("ErgeManager").isPlaying);
        Assert.Null(C<Text>("Canvas/MusicPanel/Image/Image/Text/Text").text);
        AssertParked("Rett");
    }

    [Fact]
    public void RolesChangeShowsTheOtherRobotPlacedByTheMode()
    {
        Do("send ModelProxy SelectRett true", "wait 1", "send ModelProxy WordBtn", "wait 1");
        var rett = Model("Rett");
        // A tap at the screen point of world position (2, 0, 0) sets the model's Gesture.isMove,
        // which Restoration must later clear.
        Do("tap " + ScreenOf(new Vector3(2, 0, 0)));
        Assert.True(rett.GetComponent<Gesture>().isMove);
        // RolesChange hides Rett's wrapper, shows Julie's, and swaps the word panel to the red
        // icons.
        Do("send ModelProxy RolesChange Word");
        Assert.False(Wrapper("Rett").gameObject.activeSelf);
        Assert.True(Wrapper("Julie").gameObject.activeSelf);
        Assert.Equal(Enumerable.Range(0, 8).Select(i => "icon_red_" + i), MenuSprites("WordPanel"));
        Assert.Equal(Go("WordTarget").transform.position, Model("Julie").position);

        // The wrappers are swapped back by hand so Restoration acts on Rett, ending with isMove
        // off, Await set and WordTarget's scale.
        Wrapper("Rett").gameObject.SetActive(true);
        Wrapper("Julie").gameObject.SetActive(false);
        Do("wait 1", "send ModelProxy Restoration Word");
        Assert.False(rett.GetComponent<Gesture>().isMove);
        Assert.True(rett.GetComponent<Animator>().IsTriggerSet("Await"));
        Assert.Equal(Go("WordTarget").transform.localScale, rett.localScale);
    }

    [Fact]
    public void UIProxyButtons()
    {
        Do("send ModelProxy SelectRett true", "wait 1", "send ModelProxy StoryBtn");
        // Index 8 shows HelpImage and hides ExitBtn, and index 9 hides it again. Each MenuBtn
        // message flips StoryLibraryBtn.
        Do("send UIProxy PanleControl 8");
        Assert.True(Go("Canvas/HelpImage").activeSelf);
        Assert.False(Go("Canvas/ExitBtn").activeSelf);
        Do("send UIProxy PanleControl 9");
        Assert.False(Go("Canvas/HelpImage").activeSelf);
        Do("send UIProxy MenuBtn");
        Assert.False(Go("Canvas/MainPanel/MenuBtn/StoryLibraryBtn").activeSelf);
        Do("send UIProxy MenuBtn");
        Assert.True(Go("Canvas/MainPanel/MenuBtn/StoryLibraryBtn").activeSelf);

        // Starting from UP, the three changes must give LEFT, DOWN, then LEFT again, so from DOWN
        // the direction returns to LEFT.
        var directions = new[] { "LEFT", "DOWN", "LEFT" };
        HiAREngine.instance.ResetCameraDirection(HiAREngine.DeviceDirection.UP);
        foreach (var d in directions)
        {
            Do("send UIProxy CameraChange");
            Assert.Equal(d, HiAREngine.instance.CameraDirection.ToString());
        }

        Do("send UIProxy OpenAlbum Story");
        Assert.True(Go("Canvas/MainPanel/StoryAlbumPanel").activeSelf);
        Do("send UIProxy Close");
        Assert.False(Go("Canvas/MainPanel/StoryAlbumPanel").activeSelf);

        // The saved event must fire before the ScreenShot message returns. Meanwhile the canvas is
        // hidden, one file is written under MagicStory and the capture clip is set, and the canvas
        // is back after 0.5 s.
        bool saved = false;
        ScreenshotManager.ScreenshotFinishedSaving += () => saved = true;
        Do("send UIProxy ScreenShot");
        Assert.False(Go("Canvas").activeSelf);
        Assert.True(saved);
        Assert.Single(Directory.GetFiles(Path.Combine(Data, "MagicStory")));
        Assert.Equal("单次拍照音效", C<AudioSource>("TestAudios/TempAudios").clip.name);
        Do("wait 0.5");
        Assert.True(Go("Canvas").activeSelf);

        Do("send UIProxy StopRecognize");
        Assert.Equal(HiAREngine.Recognition.Stopped, HiAREngine.instance.recognition);
        Do("send UIProxy StartRecognize");
        Assert.Equal(HiAREngine.Recognition.Running, HiAREngine.instance.recognition);
        // Volume is zeroed first so that ScanSucess's return to 0.07 is visible. The same message
        // also pauses recognition and hides ScanAni.
        C<AudioSource>("TestAudios/BGMAudios").volume = 0;
        Do("send UIProxy ScanSucess");
        Assert.True(Go("Canvas/RolePanel").activeSelf && Go("Canvas/Effect").activeSelf);
        Assert.False(Go("Canvas/ScanAni").activeSelf);
        Assert.Equal(HiAREngine.Recognition.Paused, HiAREngine.instance.recognition);
        Assert.Equal(0.07f, C<AudioSource>("TestAudios/BGMAudios").volume, 3);
        Assert.True(C<AudioSource>("TestAudios/BGMAudios").isPlaying);

        // Story mode left Rett's wrapper at the scene root, so ReScan is checked by that root
        // clone being gone.
        Do("send UIProxy ReScan");
        Assert.Null(Commands.Resolve("Rett(Clone)"));
        Assert.True(Go("Canvas/ScanAni").activeSelf);
        Do("send UIProxy ExitStoryCard");
        Assert.True(Logged("_ShowWndTest(111)"));
        Assert.Null(Commands.Resolve("ARCamera/ModelTarget/Rett(Clone)"));
    }
}
