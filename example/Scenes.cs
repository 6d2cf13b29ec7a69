// The example's scenes: what Unity's scene and prefab files would hold for the scripts of src/
// (object paths, tags, components and inspector values), built in code the shortest way.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using hiscene;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Lays out each named scene in code: the objects, their tags and components, and the values their
/// scripts read. Build picks one builder by name. The small helpers create objects and components
/// in chains, and Prefab registers the objects that spawn and ModelProxy instantiate.
/// </summary>
public static class Scenes
{
    /// <summary>The server every scene's scripts talk to.</summary>
    public static string Server = "http://127.0.0.1:7012";
    /// <summary>The prefabs of the current scene, by name, for `spawn`.</summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Used only in Build's error for an unknown name, so it must list the same names as the
    /// switch.
    /// </summary>
    public static readonly string[] Names = { "UI_Z", "ErgeMusic", "HuMen", "Type", "JsonTest" };

    public static void Build(string name)
    {
        // Cleared first so spawn cannot instantiate a prefab from the previous scene.
        Prefabs.Clear();
        switch (name)
        {
            case "UI_Z": UI_Z(); break;
            case "ErgeMusic": ErgeMusicScene(); break;
            case "HuMen": HuMen(); break;
            case "Type": TypeScene(); break;
            case "JsonTest": JsonTest(); break;
            // An unknown name throws ArgumentException, which Program lets escape.
            default: throw new ArgumentException("no scene " + name + "; scenes: " + string.Join(", ", Names));
        }
    }

    // Helpers: an object under a parent, a UI object, a component with its inspector values, a blank clip.
    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        // Passing false to SetParent keeps the local transform as built. The object is activated
        // or deactivated only after it is parented.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true, float w = 100, float h = 100)
    {
        // The object is created with a RectTransform, so the cast below always holds. x and y are
        // local to the parent, and the size defaults to 100 by 100.
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// init runs right after AddComponent, before the next builder step, so lambdas that call
    /// GameObject.Find see only objects created earlier.
    /// </summary>
    static T Add<T>(this GameObject go, Action<T> init = null) where T : Component
    {
        var c = go.AddComponent<T>();
        init?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Same as Add but returns the GameObject, so components can be chained onto one object.
    /// </summary>
    static GameObject With<T>(this GameObject go, Action<T> init = null) where T : Component { go.Add(init); return go; }

    /// <summary>
    /// Mono at 44100 samples per second, with the length truncated to whole samples; 2 seconds
    /// gives 88200 samples.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    /// <summary>
    /// Gives count two-second clips named prefix0 upward; ("dog", 5) gives dog0 to dog4.
    /// </summary>
    static AudioClip[] Clips(string prefix, int count) => Enumerable.Range(0, count).Select(k => Clip(prefix + k, 2)).ToArray();

    /// <summary>
    /// playOnAwake is turned off, so a source stays silent at build unless the caller turns it back
    /// on, as ErgeMusicScene does for its BGM.
    /// </summary>
    static AudioSource Source(GameObject go, AudioClip clip = null, bool loop = false) => go.Add<AudioSource>(a => { a.clip = clip; a.playOnAwake = false; a.loop = loop; });

    static GameObject Button(string name, Transform parent, float x, float y, bool active = true) =>
        Ui(name, parent, x, y, active).With<Image>().With<Button>();

    static GameObject Label(string name, Transform parent, string text = "", float x = 0, float y = 0, bool active = true) =>
        Ui(name, parent, x, y, active).With<Text>(t => { t.text = text; t.raycastTarget = false; });

    /// <summary>
    /// Registers by object name, so a later prefab with the same name replaces the earlier entry.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        UnityStub.Engine.AsPrefab(go);
        Prefabs[go.name] = go;
        return go;
    }

    /// <summary>A robot model: animator, gesture, collider, the bones and meshes Gesture looks up, its own laser effect.</summary>
    static GameObject Robot(string wrapperName, string modelName, Transform parent, bool modelActive, bool grows)
    {
        // The wrapper holds the model and two shadow samples; the second shadow sample starts
        // hidden.
        var wrapper = Go(wrapperName, parent);
        var model = Go(modelName, wrapper.transform, modelActive);
        model.tag = "Player";
        model.Add<Animator>();
        // Centre 1 and height 2 make the box span from the model's feet up to 2 units.
        model.Add<BoxCollider>(b => { b.center = new Vector3(0, 1, 0); b.size = new Vector3(1, 2, 1); });
        model.Add<Gesture>(g => { g.MinNum = 0.5f; g.MaxNum = 3f; });
        // Only growing robots get RobotControl_Z and the tagged ColliderPlane below.
        if (grows) model.Add<RobotControl_Z>(r => { r.n = 1; r.m = 1; });
        // The bones are nested one inside the next, so Point001 sits at Bone005/Bip001/Bip001
        // Pelvis/Bip001 Spine/Point001 under the model.
        var bone = Go("Bone005", model.transform);
        bone = Go("Bip001", bone.transform);
        bone = Go("Bip001 Pelvis", bone.transform);
        bone = Go("Bip001 Spine", bone.transform);
        Go("Point001", bone.transform).transform.localPosition = new Vector3(0, 1.2f, 0.3f);
        Go("polySurface983", model.transform);
        // Ani10 starts hidden.
        Go("Ani10", model.transform, false).Add<AniControll>();
        Go("JiGuang", model.transform).tag = "JiGuang";
        if (grows)
        {
            var plane = Go("ColliderPlane", model.transform);
            plane.tag = "Plane";
            plane.Add<BoxCollider>(b => b.size = new Vector3(20, 0.02f, 20));
        }
        Go("HardShadowProjector", Go("HardShadowSample", wrapper.transform).transform);
        Go("HardShadowProjector", Go("HardShadowSample2", wrapper.transform, false).transform);
        return wrapper;
    }

    /// <summary>The story discs: three story buttons (and a fourth anchor) and the album's two buttons.</summary>
    static GameObject Substrate(Transform parent, bool active)
    {
        // The first group holds four discs and starts active. The second holds two and starts
        // hidden.
        var s = Go("SubstrateEffects", parent, active);
        var fx1 = Go("UI_Text_fx 1", s.transform);
        for (int i = 1; i <= 4; i++) Disc(fx1.transform, i);
        var fx2 = Go("UI_Text_fx 2", s.transform, false);
        for (int i = 1; i <= 2; i++) Disc(fx2.transform, i);
        return s;
    }

    static void Disc(Transform parent, int i)
    {
        var anchor = Go("ManaRegenerationEffect" + i, parent);
        // i from 1 to 4 gives x of -1.5, -0.5, 0.5 and 1.5, centring the row on the anchor.
        anchor.transform.localPosition = new Vector3(i - 2.5f, 0, 0);
        // Each disc has its own world-space canvas whose Text object is also a Button.
        var canvas = Ui("Canvas", anchor.transform).With<Canvas>(c => c.renderMode = RenderMode.WorldSpace);
        Ui("Text", canvas.transform).With<Text>().With<Button>();
    }

    /// <summary>The story, word and song panels with what UIProxy.ChangeImageTran looks up.</summary>
    static GameObject ModePanel(string name, Transform canvas, bool slidingAlbum = false)
    {
        // Every mode panel and its album start hidden. StoryLibraryBtn, CameraChangeBtn and
        // RolesChangeBtn are children of MenuBtn, not of the panel.
        var p = Ui(name, canvas, 0, 0, false);
        Button("BackBtn", p.transform, -480, 900);
        var menu = Ui("MenuBtn", p.transform, 480, 900).With<Image>();
        Button("StoryLibraryBtn", menu.transform, 0, -120);
        Button("CameraChangeBtn", menu.transform, 0, -240);
        Button("RolesChangeBtn", menu.transform, 0, -360);
        Button("RestorationBtn", p.transform, 480, -900);
        Button("PhotographBtn", p.transform, 360, -900);
        Button("ReScanBtn", p.transform, 240, -900);
        var album = Ui("StoryAlbumPanel", p.transform, slidingAlbum ? 1080 : 0, 0, false, 600, 800);
        // A sliding album starts at x 1080 and carries a tween that ends at zero over 0.5 seconds.
        if (slidingAlbum) album.Add<DOTweenAnimation>(d => { d.endValueV3 = Vector3.zero; d.duration = 0.5f; });
        return p;
    }

    static void UI_Z()
    {
        var light = Go("Directional Light");
        light.transform.localEulerAngles = new Vector3(50, -30, 0);

        // This object is the scene's tagged main camera and holds both recognition components;
        // EffectsDipan, EffectsTarget and ModelTarget are its children, placed relative to it.
        var cam = Go("ARCamera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 3, -5);
        cam.transform.eulerAngles = new Vector3(30, 0, 0);
        cam.Add<Camera>();
        cam.Add<HiAREngine>();
        cam.Add<CloudRecoBehaiour>();
        Go("EffectsDipan", cam.transform).transform.localPosition = new Vector3(0, -1, 6);
        Go("EffectsTarget", cam.transform).transform.localPosition = new Vector3(0, 0, 3);
        var modelTarget = Go("ModelTarget", cam.transform);
        modelTarget.transform.localPosition = new Vector3(0, -1, 6);

        // LeaveCardTarget has to exist before the manager lambdas below, because they find it by
        // name while the scene is still being built.
        Go("LeaveCardTarget").tag = "LeaveCardTarget";
        var target = Go("Target");
        target.transform.position = new Vector3(0, 0, 1);
        target.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        var wordTarget = Go("WordTarget");
        wordTarget.transform.position = new Vector3(1, 0, 1);
        var wordDipan = Go("WordDipan");
        wordDipan.transform.position = new Vector3(0, 0, 2);
        var ground = Go("Ground");
        ground.tag = "Plane";
        // A flat 20 by 20 collider tagged Plane serves as the ground.
        ground.Add<BoxCollider>(b => b.size = new Vector3(20, 0.02f, 20));
        Go("EventSystem").Add<EventSystem>();

        // The card: its target content, and the object the same scan activates after it.
        var imageTarget = Go("ImageTarget");
        // Card starts hidden under ImageTarget. Its robots have inactive models and no growing
        // parts, and its substrate starts hidden.
        imageTarget.transform.position = new Vector3(0, 0, 8);
        var card = Go("Card", imageTarget.transform, false);
        card.Add<Test>();
        Go("Effects", card.transform).Add<EffectRotate>();
        Substrate(card.transform, false);
        Robot("Rett", "Robot_Rett", card.transform, false, false);
        Robot("Julie", "Robot_Julie", card.transform, false, false);
        var cardCanvas = Ui("Canvas", card.transform).With<Canvas>(c => c.renderMode = RenderMode.WorldSpace);
        var roles = Ui("RolesPanel", cardCanvas.transform, 0, 0, false);
        Ui("Rette_go", roles.transform).With<Button>();
        Ui("Julie_go", roles.transform).With<Button>();
        Ui("ExitStory", roles.transform).With<Button>();
        // ScanSuccess is Card's hidden sibling under the same ImageTarget.
        Go("ScanSuccess", imageTarget.transform, false).Add<ScanSucces_Z>();

        // Sounds: the robot's act sounds, voice lines and background music.
        var clips = new[] { "await", "run", "dance", "whirl", "rock", "wrestling", "awordhors", "pushup", "masterstroke", "roll" };
        // The tags cross with the names: this object is tagged AudiosManage, while the object
        // named AudiosManage is tagged Manage.
        var testAudios = Go("TestAudios");
        testAudios.tag = "AudiosManage";
        Source(testAudios);
        testAudios.Add<TestAudios>();
        // actAudio is non-public, so it is filled by reflection with ten three-second clips named
        // "act_" plus each word, in array order. If the field is renamed, GetField returns null
        // and the call throws.
        typeof(TestAudios).GetField("actAudio", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(testAudios.GetComponent<TestAudios>(), clips.Select(c => Clip("act_" + c, 3)).ToArray());
        Source(Go("TempAudios", testAudios.transform));
        // This looping 60-second source is also handed to ErgeModelControl as its BGM.
        var bgm = Source(Go("BGMAudios", testAudios.transform), Clip("bgm", 60), true);
        bgm.volume = 0.07f;

        // The screen canvas.
        var canvas = Ui("Canvas", null, 540, 960, true, 1080, 1920).With<Canvas>();
        // The canvas is placed at half its 1080 by 1920 size, and child positions are offsets from
        // its centre.
        var ct = canvas.transform;
        var loadPanel = Ui("LoadPanel", ct, 0, 0, false);
        Ui("Image", Ui("Image", loadPanel.transform).transform).With<Image>();
        // The main panel is story mode's panel; it and its album start hidden.
        var main = ModePanel("MainPanel", ct);
        // StoryAlbumPanel was created by ModePanel, so it is found by name under the main panel.
        var album = main.transform.Find("StoryAlbumPanel");
        var sv = Ui("StorySV", album.transform, 0, 0, true, 800, 1000);
        // Content sits at y 500 in the viewport with zero height and a VerticalLayoutGroup; the
        // ScrollRect points at it.
        var content = Ui("Content", Ui("Viewport", sv.transform, 0, 0, true, 800, 1000).transform, 0, 500, true, 800, 0).With<VerticalLayoutGroup>();
        sv.Add<ScrollRect>(s => s.content = (RectTransform)content.transform);
        var edit = Button("EditBtn", album.transform, -300, 550);
        var editText = Label("Text", edit.transform, "编辑");
        var select = Button("SelectBtn", album.transform, -150, 550);
        var selectText = Label("Text", select.transform, "全选");
        // The delete button starts hidden.
        var delete = Button("DeleteBtn", album.transform, 0, 550, false);
        var tips = Ui("TipsPanel", album.transform, 0, 0, false).With<Image>();
        Button("BackBtn", album.transform, 300, 550);
        var marquee = Label("MerryGoRound", main.transform, "", 300, 800);
        Label("Text", marquee.transform);
        var exit = Button("ExitBtn", ct, -480, 900);
        var scanAni = Ui("ScanAni", ct, 0, 700, true).With<Image>();
        Ui("HelpImage", ct, 0, 0, false).With<Image>();
        var rolePanel = Ui("RolePanel", ct, 0, -700, false);
        Button("FirstSelected", rolePanel.transform, -200, 0);
        Button("SecondSelected", rolePanel.transform, 200, 0, false);
        var effect = Ui("Effect", ct, 0, -500, false).With<Image>();
        var musicPanel = ModePanel("MusicPanel", ct, true);
        var wordPanel = ModePanel("WordPanel", ct);
        // The song title is a Text nested in two Images, with another "Text" label under it;
        // songTitle keeps the title's transform.
        var songTitle = Ui("Text", Ui("Image", Ui("Image", musicPanel.transform, 0, 700).transform).transform, 600).With<Text>(t => t.raycastTarget = false).transform;
        Label("Text", songTitle);
        var lrc = Label("LRCText", musicPanel.transform, "", 0, -600);
        // The back, pause and forward images sit at x -200, 0 and 200 under the lyric text, and
        // each tween ends at its own x.
        foreach (var (b, x) in new[] { ("ImageBack", -200f), ("ImagePause", 0f), ("ImageForward", 200f) })
            Ui(b, lrc.transform, x, -300).With<Image>().With<DOTweenAnimation>(d => { d.endValueV3 = new Vector3(x, 0, 0); d.duration = 0.3f; });
        Label("TranslateText", musicPanel.transform, "", 0, -700);
        var wait = Ui("WaitPanel", ct, 0, 0, false);
        // WaitPanel has its own LoadPanel, so the path Canvas/WaitPanel/LoadPanel is distinct from
        // Canvas/LoadPanel.
        var loadImage = Ui("LoadImage", Ui("LoadPanel", wait.transform, 0, 0, false).transform).With<Image>();
        var localImage = Ui("LocalImage", Ui("LocalPanel", wait.transform, 0, 0, false).transform).With<Image>();
        var netTips = Ui("NetTips", ct, 0, 0, false);
        Label("Text", netTips.transform);
        // The CDK panel starts shown, while CDKText starts hidden.
        var cdk = Ui("CDKPanel", ct, 0, 300);
        Ui("InputField", cdk.transform, 0, 0).With<InputField>();
        Label("TipsText", Ui("SucResultImage", cdk.transform, 0, -150, false).With<Image>().transform);
        Ui("FaiResultImage", cdk.transform, 0, -150, false).With<Image>();
        var cdkText = Label("CDKText", ct, "CDK", 0, 150, false);
        var versionPanel = Ui("VersionPanel", ct, 0, 0, false).With<Image>();

        // The managers.
        Go("NetWorkReach").Add<NetWorkReach_Z>(n => n.tipsUI = netTips);
        // portFront takes Server at build time, so --server has to be set before the scene loads.
        Go("CheckVersion").Add<CheckVersion>(c => { c.versionPanel = versionPanel; c.portFront = Server; });
        Go("ServerInterAction").Add<ServerInterAction_Z>(s => { s.cdkPanel = cdk; s.cdkText = cdkText; s.portFront = Server; });
        var audios = Go("AudiosManage");
        audios.tag = "Manage";
        Source(audios);
        // Each of the three slots gets its own AudioSource, in addition to the one on
        // AudiosManage.
        var slots = new[] { Go("Audio1", audios.transform), Go("Audio2", audios.transform), Go("Audio3", audios.transform) };
        foreach (var s in slots) Source(s);
        audios.Add<AudiosManage_Z>(a =>
        {
            a.audio1 = slots[0]; a.audio2 = slots[1]; a.audio3 = slots[2];
            a.merryGoRound = marquee; a.waitPanel = wait;
            a.loadStoryImage = loadImage; a.localStoryImage = localImage;
            a.leaveCardTarget = GameObject.Find("LeaveCardTarget").transform;
        });
        Go("StoryAlbumManage").Add<StoryAlbumManage_Z>(s =>
        {
            s.storySV = sv.transform; s.selectBtn = select.transform; s.deleteBtn = delete.transform;
            s.textSelect = selectText.GetComponent<Text>(); s.textEdit = editText.GetComponent<Text>();
            s.tipsPanel = tips; s.portFront = Server;
        });
        Go("StoryAlbumLoadStory").Add<StoryAlbumLoadStory_Z>();
        Go("PlayerMainControl").Add<PlayerMainControl_Z>(p =>
        {
            p.directionLight = light.transform; p.leaveCardTarget = GameObject.Find("LeaveCardTarget").transform;
            p.modelCamera = cam.transform; p.target = target.transform; p.scanAni = scanAni;
            p.canvasMain = canvas; p.mainPanel = main; p.RobotAppear = true;
        });
        Go("UIProxy").Add<UIProxy>(u =>
        {
            u.scanAni = scanAni; u.effect = effect; u.canvas = canvas; u.rolePanel = rolePanel;
            u.storyPanel = main; u.musicPanel = musicPanel; u.wordPanle = wordPanel;
        });
        // Source returns the AudioSource, and .gameObject puts WordModelControl on that same
        // object.
        Source(Go("WordManager")).gameObject.Add<WordModelControl>();
        var erge = Go("ErgeManager");
        Source(erge);
        Source(Go("AlbumAudio", erge.transform));
        // Twelve lengths in seconds become clips erge0 to erge11, in this order.
        var songLengths = new float[] { 26, 109, 102, 64, 76, 94, 104, 72, 215, 152, 30, 75 };
        erge.Add<ErgeModelControl>(e =>
        {
            e.ergePanel = musicPanel.transform; e.BGM = bgm;
            e.spritePlay = new Sprite { name = "play" }; e.spritePause = new Sprite { name = "pause" };
            e.ErgeMusics = songLengths.Select((l, i) => Clip("erge" + i, l)).ToArray();
        });

        // ModelProxy and its prefabs.
        var rettPrefab = Prefab(Robot("Rett", "Robot_Rett", null, true, true));
        rettPrefab.SetActive(false);
        var juliePrefab = Prefab(Robot("Julie", "Robot_Julie", null, true, true));
        juliePrefab.SetActive(false);
        var substratePrefab = Prefab(Substrate(null, true));
        var wordPrefab = Prefab(WordModel());
        var ergePrefab = Prefab(Go("ErgeModel"));
        Go("Stage", ergePrefab.transform);
        Go("ModelProxy").Add<ModelProxy>(m =>
        {
            m.rettPrefab = rettPrefab; m.juliePre = juliePrefab; m.substrateEffects = substratePrefab;
            m.wordPre = wordPrefab; m.ErgePre = ergePrefab;
            // EffectsDipan is looked up as a child of the camera, where it was created.
            m.target = modelTarget.transform; m.effectsDipan = cam.transform.Find("EffectsDipan");
            m.wordTarget = wordTarget.transform; m.wordDipan = wordDipan.transform;
            m.modelCamera = cam.transform; m.directionLight = light.transform;
        });

        // The album's row and the particles that story discs spawn.
        var row = Prefab(Ui("OneStory", null, 0, 0, true, 800, 110));
        var rowBody = Ui("OneStory", row.transform, 0, 0, true, 800, 110);
        var rowLabel = Label("Text", rowBody.transform);
        Ui("Toggle", rowBody.transform, -350, 0, false).With<Image>().With<Toggle>();
        rowBody.Add<Button>();
        rowBody.Add<PlayStoryAlbum_Z>(p => p.text = rowLabel.GetComponent<Text>());
        Resources.Register("Prefabs/OneStory", row);
        // Four prefabs, GameObject1 to GameObject4, each carry DestoryParticles.
        for (int i = 1; i <= 4; i++) Prefab(Go("GameObject" + i)).Add<DestoryParticles>();
    }

    /// <summary>The word model: "dipan" holds a base and 32 animals, each with its turning child 1.</summary>
    static GameObject WordModel()
    {
        var root = Go("WordModel");
        var dipan = Go("dipan", root.transform);
        Go("base", dipan.transform);
        for (int i = 1; i <= 32; i++)
        {
            // Only model1 starts active. Each model has a child named "animal", which cases 1 to 5
            // rename, plus a turning child whose name depends on i.
            var model = Go("model" + i, dipan.transform, i == 1);
            var animal = Go("animal", model.transform);
            Source(animal);
            animal.Add<Animator>();
            string turning;
            switch (i)
            {
                case 1:
                    animal.name = "qingwa";
                    // The first animal gets 79 two-second clips, word0 to word78.
                    animal.Add<AniFatherController>(a => a.dogaudioclips = Clips("word", 79).ToList());
                    turning = "qingwa-turn";
                    break;
                case 2:
                    animal.name = "daxiang";
                    animal.Add<ElephantController>(a => a.dogaudioclips = new List<AudioClip>());
                    turning = "daxiang-turn";
                    break;
                case 3:
                    animal.name = "gou";
                    animal.Add<DogController>(d => d.dogaudioclip = Clips("dog", 5));
                    turning = "gou-wanshua1";
                    break;
                case 4:
                    animal.name = "huli";
                    animal.Add<FoxController>(f => f.dogaudioclip = Clips("fox", 5));
                    turning = "huli01";
                    break;
                case 5:
                    animal.name = "xiongmao";
                    animal.Add<pandaController>(p => p.dogaudioclip = Clips("panda", 7));
                    turning = "xiongmao-daiji1";
                    break;
                default:
                    animal.Add<AniFatherController>(a => a.dogaudioclips = new List<AudioClip>());
                    turning = "turn";
                    break;
            }
            Go(turning, model.transform);
        }
        return root;
    }

    /// <summary>
    /// Image1, Image2 and Image3 sit at x 0, 200 and -200, and each tween ends at its own x.
    /// </summary>
    static void ErgeMusicScene()
    {
        Go("Main Camera").With<Camera>().tag = "MainCamera";
        var canvas = Ui("Canvas", null, 540, 960, true, 1080, 1920).With<Canvas>();
        var lyric = Label("Text", canvas.transform, "", 0, -600);
        var title = Label("TextName", canvas.transform, "", 600, 800);
        var translate = Label("TranslateText", canvas.transform, "", 0, -700);
        var images = new[] { ("Image1", 0f), ("Image2", 200f), ("Image3", -200f) }
            .Select(p => Ui(p.Item1, canvas.transform, p.Item2, -300).With<Image>().With<DOTweenAnimation>(d => { d.endValueV3 = new Vector3(p.Item2, 0, 0); d.duration = 0.3f; })).ToArray();
        var bgm = Source(Go("BGM"), Clip("bgm", 60), true);
        // The BGM's playOnAwake is turned back on after Source has switched it off.
        bgm.playOnAwake = true;
        var player = Go("ErgeMusic");
        Source(player);
        player.Add<ErgeMusic>(e =>
        {
            // Three songs of 26, 109 and 100 seconds.
            e.ergeMusics = new[] { Clip("song0", 26), Clip("song1", 109), Clip("song2", 100) };
            e.BGM = bgm; e.Text = lyric.transform; e.TextName = title.transform; e.translateText = translate.transform;
            e.spritePlay = new Sprite { name = "play" }; e.spritePause = new Sprite { name = "pause" };
            e.Image1 = images[0]; e.Image2 = images[1]; e.Image3 = images[2];
        });
    }

    static void HuMen()
    {
        var ar = Go("HiARCamera");
        // The recognition camera's Camera is disabled, and the tagged ModelCamera is the one
        // enabled.
        ar.Add<Camera>(c => c.enabled = false);
        ar.Add<HiAREngine>();
        var model = Go("ModelCamera");
        model.tag = "MainCamera";
        model.Add<Camera>();
        // All three animals start hidden and each has ModelControl; only jingyu also gets an
        // Animator and AniControl linked to the hidden video player.
        var animals = new[] { "liebao", "jingyu", "redhorse" }.Select(n => Go(n, null, false).With<ModelControl>()).ToArray();
        var video = Go("VideoPlayer", null, false);
        video.Add<VideoPlayerBehaviour>();
        animals[1].Add<Animator>();
        animals[1].Add<AniControl>(a => a.videoPlayer = video);
        var canvas = Ui("Canvas", null, 540, 960, true, 1080, 1920).With<Canvas>();
        var scanAni = Ui("ScanAni", canvas.transform, 0, 700).With<Image>();
        var resBtn = Button("ResBtn", canvas.transform, 480, -900, false);
        var exitBtn = Button("ExitBtn", canvas.transform, -480, 900);
        Go("HuMenAniControl").Add<HuMenAniControl>(h =>
        {
            h.hiarCamera = ar; h.modelCamere = model;
            h.liebao = animals[0]; h.jingyu = animals[1]; h.redhorse = animals[2];
            // The same scan image is assigned to both scanAni and ScanAni.
            h.scanAni = scanAni; h.resBtn = resBtn; h.exitBtn = exitBtn; h.ScanAni = scanAni;
        });
    }

    static void TypeScene()
    {
        var cam = Go("ARCamera");
        cam.tag = "MainCamera";
        cam.Add<Camera>();
        cam.Add<HiAREngine>();
        var target = Go("ImageTarget");
        // The target sits off-centre at (0.5, 0, 2) and is turned 30 degrees about y.
        target.transform.position = new Vector3(0.5f, 0, 2);
        target.transform.eulerAngles = new Vector3(0, 30, 0);
        var obj = Go("Obj", null, false);
        var canvas = Ui("Canvas", null, 540, 960, true, 1080, 1920).With<Canvas>();
        var go = Button("GoBtn", canvas.transform, 0, -800);
        var panel = Ui("Panel", canvas.transform, 0, 0).With<Image>();
        // The two corner buttons start hidden, and Obj starts inactive.
        var res = Button("ResBtn", canvas.transform, 480, -900, false);
        var rst = Button("RstBtn", canvas.transform, 360, -900, false);
        Go("TypeController").Add<TypeController>(t =>
        {
            t.go = go.GetComponent<Button>(); t.target = target.transform; t.Panel = panel;
            t.resBtn = res; t.rstBtn = rst; t.Obj = obj.transform;
        });
    }

    static void JsonTest()
    {
        var audio = Go("AudioTe");
        Source(audio);
        // portFront takes Server at build time.
        Go("JsonTest").Add<JsonTest0526>(j => { j.audioTe = audio; j.portFront = Server; });
    }
}
