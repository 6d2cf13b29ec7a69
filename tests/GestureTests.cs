/*
 * Tests touch input on the UI_Z scene's robot and effects, and the second class covers the effect
 * rotator and the HuMen scene's model. The GestureTests constructor brings each test to the point
 * where Rett stands on the card. It keeps the robot's transform, its animator and the AudioSource
 * under TestAudios that plays the action clips. Taps are aimed through ScreenOf, so a world point
 * becomes the screen point the command sends. Time moves only through wait, so speeds and timeouts
 * are checked as distances or states after a known number of seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>Touching the robot and the touch-driven effects.</summary>
public class GestureTests : SceneTest
{
    const string Rett = "LeaveCardTarget/Card/Rett/Robot_Rett";
    readonly Transform rett;
    readonly Animator animator;
    readonly AudioSource act;

    public GestureTests()
    {
        StartServer();
        Load("UI_Z");
        Do("scan ImageTarget", "click LeaveCardTarget/Card/Canvas/RolesPanel/Rette_go");
        rett = Go(Rett).transform;
        animator = rett.GetComponent<Animator>();
        act = C<AudioSource>("TestAudios");
    }

    /// <summary>
    /// Recomputed on each use because the robot moves: the screen point 1.2 units above the robot's
    /// position.
    /// </summary>
    string RobotPoint => ScreenOf(rett.position + Vector3.up * 1.2f);

    void WalkTo(Vector3 point) => Do("tap " + ScreenOf(point));

    [Fact]
    public void TappingTheGroundWalksTheRobotThereAndUnlocksTheMoveCycle()
    {
        // The main panel's RestorationBtn lies over the ground: the button takes the tap.
        Assert.True(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(1020, 60, 0)), out var hit) && hit.transform.tag == "Plane");
        Do("tap 1020 60");
        Assert.False(animator.IsTriggerSet("Move"));

        var start = rett.position;
        // The facing check needs the robot's forward within about 8 degrees of the heading, since
        // acos(0.99) ≈ 8.1°.
        WalkTo(new Vector3(1, 0, -1));
        Assert.True(animator.IsTriggerSet("Move"));
        Assert.Equal("act_run", act.clip.name);
        Assert.True(act.isPlaying && act.loop);
        var heading = new Vector3(1, 0, -1) - start;
        Assert.True(Vector3.Dot(rett.forward, heading.normalized) > 0.99f);
        // A tap on the robot while it walks must not start the Dance step.
        Do("tap " + RobotPoint);
        Assert.False(animator.IsTriggerSet("Dance"));
        var walked = rett.position;
        Do("wait 1");
        // Walking speed is checked as distance: one second covers 0.72 units, to two decimal
        // places.
        Assert.Equal(0.72f, Vector3.Distance(walked, rett.position), 2);

        Do("wait 3");
        // After three more seconds the robot must have arrived, within 0.3 of the target. It must
        // be back to Await and have ischangeAct set, the state in which taps on the robot run the
        // action cycle.
        Assert.True(Vector3.Distance(rett.position, new Vector3(1, 0.01f, -1)) < 0.3f);
        Assert.False(animator.IsTriggerSet("Move"));
        Assert.True(animator.IsTriggerSet("Await"));
        Assert.True(rett.GetComponent<Gesture>().ischangeAct);
    }

    [Fact]
    public void TappingTheRobotRunsTheMoveCycle()
    {
        // Walking first and waiting three seconds reaches the state the previous test ends in,
        // where taps run the cycle.
        WalkTo(new Vector3(1.5f, 0, 0));
        Do("wait 3");
        var laser = rett.Find("JiGuang");
        var bone = rett.Find("Bone005/Bip001/Bip001 Pelvis/Bip001 Spine/Point001");
        // Moving the bone and waiting 0.1 seconds shows whether the laser tracks it. Before the
        // cycle starts it does, and inside the cycle only the MasterStroke step does.
        bone.localPosition += Vector3.up * 0.1f;
        Do("wait 0.1");
        Assert.Equal(bone.position, laser.position);
        // Each tap advances one step. The sixth, roll, sets no trigger but shows Ani10 and
        // HardShadowSample2, and after MasterStroke the cycle wraps to Dance.
        var steps = new[] { ("Dance", "dance"), ("Whirl", "whirl"), ("Rock", "rock"), ("Wrestling", "wrestling"), ("AWordHors", "awordhors"), (null, "roll"), ("PushUp", "pushup"), ("MasterStroke", "masterstroke"), ("Dance", "dance") };
        foreach (var (trigger, clip) in steps)
        {
            // Resetting the trigger first makes IsTriggerSet prove that this tap set it. Dance
            // occurs twice, so this matters.
            if (trigger != null) animator.ResetTrigger(trigger);
            Do("tap " + RobotPoint);
            Assert.Equal("act_" + clip, act.clip.name);
            if (trigger != null) Assert.True(animator.IsTriggerSet(trigger), trigger);
            Assert.Equal(trigger == null, rett.Find("Ani10").gameObject.activeSelf);
            Assert.Equal(trigger == null, rett.parent.Find("HardShadowSample2").gameObject.activeSelf);
            bone.localPosition += Vector3.up * 0.1f;
            Do("wait 0.1");
            Assert.Equal(trigger == "MasterStroke", bone.position == laser.position);
        }
    }

    [Fact]
    public void RollEndAndAwaitMusicAnimationEvents()
    {
        WalkTo(new Vector3(1.5f, 0, 0));
        Do("wait 3");
        // Six taps reach the roll step. The test then sends the RollEnd and AwaitMusic events
        // itself rather than playing animations.
        for (int i = 0; i < 6; i++) Do("tap " + RobotPoint);
        Assert.True(rett.Find("Ani10").gameObject.activeSelf);
        Do("send " + Rett + "/Ani10 RollEnd");
        Assert.True(rett.Find("polySurface983").gameObject.activeSelf);
        Assert.False(rett.Find("Ani10").gameObject.activeSelf);
        Assert.True(rett.parent.Find("HardShadowSample").gameObject.activeSelf);
        Assert.False(rett.parent.Find("HardShadowSample2").gameObject.activeSelf);
        Assert.True(animator.IsTriggerSet("AnyAwait"));

        Assert.True(act.isPlaying);
        // AwaitMusic must silence both the action clip and the TempAudios voice.
        Do("send " + Rett + " AwaitMusic");
        Assert.False(act.isPlaying);
        Assert.False(C<AudioSource>("TestAudios/TempAudios").isPlaying);
    }

    [Fact]
    public void TwoFingersTurnAndResizeTheRobotWithinItsBounds()
    {
        // The robot starts at 180 degrees of yaw, and twist 2 leaves it at 160.
        Do("twist 2");
        Assert.Equal(160f, rett.eulerAngles.y, 1);
        Do("pinch 50");
        Assert.Equal(1.7f, rett.localScale.x, 3);
        // A further pinch of 200 leaves the scale at 1.7, the upper bound. The two inward pinches
        // then stop at 0.7, the lower bound.
        Do("pinch 200");
        Assert.Equal(1.7f, rett.localScale.x, 3);
        Do("pinch -100", "pinch -50");
        Assert.Equal(0.7f, rett.localScale.x, 3);
    }

    [Fact]
    public void SpawnedParticlesSitOnTheirAnchorsAndGoAfterTwoSeconds()
    {
        for (int i = 1; i <= 4; i++)
        {
            // Each GameObjectN copy must sit at the origin of its ManaRegenerationEffectN anchor.
            Do("spawn GameObject" + i);
            var copy = Go("LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 1/ManaRegenerationEffect" + i + "/GameObject" + i + "(Clone)").transform;
            Assert.Equal(Vector3.zero, copy.localPosition);
        }
        Do("wait 2.1");
        // Commands.Resolve is used here because Go throws for a missing object, and the last copy
        // must be gone by 2.1 seconds.
        Assert.Null(Commands.Resolve("LeaveCardTarget/Card/SubstrateEffects/UI_Text_fx 1/ManaRegenerationEffect4/GameObject4(Clone)"));
    }
}

public class TouchEffectTests : SceneTest
{
    [Fact]
    public void EffectRotateTurnsEachFrameAndWithADrag()
    {
        StartServer();
        Load("UI_Z");
        Do("scan ImageTarget");
        var effect = Go("ARCamera/EffectsTarget/Effects").transform;
        var before = effect.localRotation;
        Do("wait 1");
        // With no input the effect turns about 6 degrees in one second.
        Assert.Equal(6f, Quaternion.Angle(before, effect.localRotation), 1);
        before = effect.localRotation;
        Do("drag 10");
        // The expected 3 * 0.1 + 3 = 3.3 degrees has to cover both the drag and the per-frame turn
        // that continues during it.
        Assert.Equal(3 * 0.1f + 3f, Quaternion.Angle(before, effect.localRotation), 1);
    }


    [Fact]
    public void DragTurnsAndPinchScalesAboveTheFloor()
    {
        // The server address points at port 1 on loopback instead of the story server. The tests
        // depend on HuMen working without the story server.
        Load("HuMen", "http://127.0.0.1:1");
        Do("send HuMenAniControl ShowAnimalModel 1");
        var leopard = Go("liebao").transform;
        Do("drag 10");
        // A drag of 10 turns the model 16 degrees away from its unrotated pose.
        Assert.Equal(16f, Quaternion.Angle(Quaternion.identity, leopard.localRotation), 2);
        Do("pinch 25");
        Assert.Equal(1.2f, leopard.localScale.x, 3);
        // From 1.2, two inward pinches stop at 0.4, the lower bound.
        Do("pinch -100", "pinch -50");
        Assert.Equal(0.4f, leopard.localScale.x, 3);
    }
}
