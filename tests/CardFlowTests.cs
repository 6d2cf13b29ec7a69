/*
 * Drives the UI_Z scene through the card flow with text commands and checks the scene's state
 * after each step. The steps follow a user's order: scan the image target, pick a robot from the
 * roles panel, use the main panel, then go back, reload, rescan or exit. Objects are named by
 * hierarchy path. Before a scan the card is reached under ImageTarget, and after one under
 * LeaveCardTarget.
 */
using System.IO;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>UI_Z: scanning the card, choosing a robot, the main panel, leaving.</summary>
public class CardFlowTests : SceneTest
{
    /// <summary>
    /// These paths resolve only while a scanned card sits under LeaveCardTarget. Go throws for a
    /// path that no longer resolves.
    /// </summary>
    const string Roles = "LeaveCardTarget/Card/Canvas/RolesPanel";
    const string Rett = "LeaveCardTarget/Card/Rett/Robot_Rett";
    const string Julie = "LeaveCardTarget/Card/Julie/Robot_Julie";

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a freshly loaded UI_Z.
    /// StartServer starts the story server only on its first call.
    /// </summary>
    public CardFlowTests() { StartServer(); Load("UI_Z"); }

    [Fact]
    public void ScanningTheCardWhileRecognitionRunsBringsItsContent()
    {
        // With recognition stopped, a scan must leave the card hidden. The scan after
        // StartRecognize is the one expected to bring the content.
        Do("send PlayerMainControl StopRecognize", "scan ImageTarget");
        Assert.False(Go("ImageTarget/Card").activeSelf);

        Do("send PlayerMainControl StartRecognize", "scan ImageTarget");
        Assert.Equal(Vector3.zero, Go("LeaveCardTarget/Card").transform.position);
        Assert.True(C<AudioSource>("TestAudios/BGMAudios").isPlaying);
        Assert.True(Shown("ARCamera/EffectsTarget/Effects"));
        // Recognition is expected to have stopped by itself once the card was found.
        Assert.Equal(HiAREngine.Recognition.Stopped, HiAREngine.instance.recognition);
        Assert.True(Shown(Roles));
        Assert.False(Shown("Canvas/ScanAni"));
        Assert.False(Go("ImageTarget/ScanSuccess").activeSelf);
        Do("click " + Roles + "/Julie_go");
        Assert.True(Shown(Julie));
    }

    [Fact]
    public void ChoosingRettShowsItAtTheTargetFacingTheCameraAndPlaysAnOpeningLine()
    {
        Do("scan ImageTarget", "click " + Roles + "/Rette_go");
        Assert.False(Shown("Canvas/ExitBtn"));
        Assert.False(Shown(Roles));
        Assert.False(Shown("ARCamera/EffectsTarget/Effects"));
        Assert.True(Shown("Canvas/MainPanel"));
        Assert.True(Shown("LeaveCardTarget/Card/SubstrateEffects"));
        var rett = Go(Rett).transform;
        Assert.True(rett.gameObject.activeInHierarchy);
        Assert.Equal(Go("Target").transform.position, rett.position);
        Assert.Equal(Go("Target").transform.localScale, rett.localScale);
        // The precision argument of 2 absorbs float error in the 180-degree turn.
        Assert.Equal(180f, rett.eulerAngles.y, 2);
        var voice = C<AudioSource>("TestAudios/TempAudios");
        // The opening line must start between 1.9 and 2.1 seconds after the choice: silent at 1.9,
        // playing 0.2 seconds later.
        Do("wait 1.9");
        Assert.False(voice.isPlaying);
        Do("wait 0.2");
        Assert.True(voice.isPlaying);
        // Any of three clips passes, so the check does not depend on which line is chosen.
        Assert.Contains(voice.clip.name, new[] { "拍照", "听哪个故事", "选故事" });
    }

    [Fact]
    public void TheMainPanelButtons()
    {
        // RolesChange swaps Rett for Julie, and the rest of the test works with Julie active.
        Do("scan ImageTarget", "click " + Roles + "/Rette_go", "send PlayerMainControl RolesChange");
        Assert.False(Go(Rett).activeSelf);
        Assert.True(Go(Julie).activeSelf);

        // ScreenOf turns the ground point (2, 0, -1) into the tap's screen position.
        Do("tap " + ScreenOf(new Vector3(2, 0, -1)), "wait 0.5");
        Assert.True(C<Animator>(Julie).IsTriggerSet("Move"));
        // Restoration is expected to bring both robots back to Target's position and clear the
        // Move trigger within one second.
        Do("send PlayerMainControl Restoration false", "wait 1");
        Assert.Equal(Go("Target").transform.position, Go(Julie).transform.position);
        Assert.False(C<Animator>(Julie).IsTriggerSet("Move"));
        Assert.Equal(Go("Target").transform.position, Go(Rett).transform.position);

        // MenuBtn toggles the menu: the first send hides StoryLibraryBtn, and the second shows the
        // menu's buttons again.
        Do("send PlayerMainControl MenuBtn");
        Assert.False(Go("Canvas/MainPanel/MenuBtn/StoryLibraryBtn").activeSelf);
        Do("send PlayerMainControl MenuBtn");
        Assert.True(Go("Canvas/MainPanel/MenuBtn/RolesChangeBtn").activeSelf);
        Do("send PlayerMainControl StoryAlbum");
        Assert.True(Shown("Canvas/MainPanel/StoryAlbumPanel"));

        // CameraChange flips between upside-down portrait and portrait, so two sends return to the
        // starting direction.
        Do("send PlayerMainControl CameraChange");
        Assert.Equal(HiAREngine.DeviceDirection.DevicePotrait_Upside_Down, HiAREngine.instance.CameraDirection);
        Do("send PlayerMainControl CameraChange");
        Assert.Equal(HiAREngine.DeviceDirection.DevicePotrait, HiAREngine.instance.CameraDirection);

        // The screenshot is expected to hide the whole Canvas at once and to write exactly one
        // file into MagicStory under this test's data folder. The Canvas must be back within half
        // a second.
        Do("send PlayerMainControl ScreenShot");
        Assert.False(Go("Canvas").activeSelf);
        Assert.Single(Directory.GetFiles(Path.Combine(Data, "MagicStory")));
        Assert.Equal("单次拍照音效", C<AudioSource>("TestAudios/TempAudios").clip.name);
        Do("wait 0.5");
        Assert.True(Go("Canvas").activeSelf);

        Do("send PlayerMainControl GoBack");
        Assert.True(Shown(Roles));
        Assert.True(Shown("ARCamera/EffectsTarget/Effects"));
        Assert.False(Shown("Canvas/MainPanel"));
        Assert.False(Go(Rett).activeSelf || Go(Julie).activeSelf);
        Assert.False(Go("LeaveCardTarget/Card/SubstrateEffects").activeSelf);

        // The card is fetched before ReLOad because its path stops resolving afterwards. Comparing
        // it with null then shows it was destroyed.
        var card = Go("LeaveCardTarget/Card");
        Do("send PlayerMainControl ReLOad");
        Assert.True(card == null);
        Assert.False(Go("ImageTarget/Card").activeSelf);
        Assert.True(Shown("Canvas/ScanAni"));
    }

    [Fact]
    public void ReScanReturnsToScanningAndExitHandsBackToTheHostApp()
    {
        // CameraChange goes before ReScan, so the later portrait check shows that ReScan resets
        // the camera direction.
        Do("scan ImageTarget", "click " + Roles + "/Rette_go", "send PlayerMainControl CameraChange", "send PlayerMainControl ReScan");
        Assert.False(Go("ImageTarget/Card").activeSelf);
        // ReScan must leave LeaveCardTarget with no children at all, not merely hide the card.
        Assert.Equal(0, Go("LeaveCardTarget").transform.childCount);
        Assert.False(Go("Canvas/MainPanel").activeSelf);
        Assert.False(Go("ImageTarget/Card/Canvas/RolesPanel").activeSelf);
        Assert.False(Go("ImageTarget/Card/Effects").activeSelf);
        Assert.True(Shown("Canvas/ScanAni"));
        Assert.True(Shown("Canvas/ExitBtn"));
        Assert.Equal(HiAREngine.Recognition.Running, HiAREngine.instance.recognition);
        Assert.Equal(HiAREngine.DeviceDirection.DevicePotrait, HiAREngine.instance.CameraDirection);

        Do("scan ImageTarget");
        Assert.True(Shown(Roles));
        Do("click " + Roles + "/ExitStory");
        // Exit is observed only through the log line containing _ShowWndTest(111).
        Assert.True(Logged("_ShowWndTest(111)"));
        Assert.True(Shown("Canvas/ScanAni"));
        Assert.False(Go("ImageTarget/Card").activeSelf);

        // Clearing the log makes the next check pass only on the exit button's own log line, not
        // on the one from ExitStory.
        Engine.Log.Clear();
        Do("click Canvas/ExitBtn");
        Assert.True(Logged("_ShowWndTest(111)"));
    }
}
