/*
 * Xunit tests that lay out the driving scene, step Engine by fixed frame times and check how the
 * game's components react: the AI train and its coaches, signals, crash handling, the level
 * crossing, speed limits, checkpoints, overhead wires, the pantograph brush, trees, the FPS label
 * and IOClod components. Most tests run a first 0.1 s frame before acting on the scene. They then
 * fire trigger messages through SceneTest.Send and advance time with Engine.Run, asserting on
 * positions, active flags, animator bools and GameManager statics. The base class clears that
 * static state before each test, so tests do not leak into one another.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
    [Fact]
    public void AITrainAndCoachesFollowTheWaypointsAndStopAfterTheLast()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        // The train is started only after the first frame has run, so the timings asserted below
        // count from this point.
        d.ai.isAITrainStart = true;

        // Engine.Run(1, 0.1f) steps ten frames, and the three-decimal precision on these asserts
        // absorbs float drift from summing ten steps; the train is expected at z 75 and its first
        // coach at z 15.
        Engine.Run(1, 0.1f);
        Assert.Equal(75f, d.ai.transform.position.z, 3);
        Assert.Equal(15f, d.coaches[0].transform.position.z, 3);
        // Ten more seconds are expected to carry the train to its last waypoint, so the coach
        // position sampled next marks where it should stay.
        Engine.Run(10, 0.1f);
        Vector3 coach = d.coaches[0].transform.position;
        Engine.Run(1, 0.1f);
        Assert.Equal(400f, d.ai.transform.position.z, 3);
        // Exact equality, with no precision argument, means the coach must not move at all in the
        // extra second, while the train sits at z 400.
        Assert.Equal(coach.z, d.coaches[0].transform.position.z);
    }

    [Fact]
    public void AISignalBlinksAndTurnsGreenForThePlayer()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        // The signal's state is read from the name of the renderer's first material, which the
        // blink swaps.
        Renderer signal = d.ai.Signal_Obj.GetComponent<Renderer>();

        // At 0.1 s frames the expected names alternate every half second: red at 0.5 s, then the
        // current aspect (yellow) at 1 s.
        Engine.Run(0.5f, 0.1f);
        Assert.Equal("Red", signal.materials[0].name);
        Engine.Run(0.5f, 0.1f);
        Assert.Equal("Yellow", signal.materials[0].name);
        // The red and green objects flip at once on this call, with no frame in between; the blink
        // then shows green instead of yellow on its next non-red half second.
        d.ai.signalOnForUserTrain();
        Assert.False(d.signalRed.activeSelf);
        Assert.True(d.signalGreen.activeSelf);
        Engine.Run(0.5f, 0.1f);
        Assert.Equal("Red", signal.materials[0].name);
        Engine.Run(0.5f, 0.1f);
        Assert.Equal("Green", signal.materials[0].name);
    }

    [Fact]
    public void CrashWithAnAITrainBlowsUpAndEndsTheGame()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        d.ai.isAITrainStart = true;
        // The checker's collider must not end the game; only the AI train's collider does.
        Send(d.player.gameObject, "OnTriggerEnter", d.checker);
        Assert.False(d.player.isgameOver);

        Send(d.player.gameObject, "OnTriggerEnter", d.ai.gameObject);
        Assert.True(d.player.isgameOver);
        // The nuke effect, found by the "(Clone)" name Unity gives instantiated copies, is
        // expected 7 units ahead of the player in z.
        Assert.Equal(7f, GameObject.Find("WFXMR_Nuke(Clone)").transform.position.z - d.player.transform.position.z, 3);
        // The player's isgameOver is set at once, but GameManager.isGameOver is still false at 0.4
        // s and true by 0.5 s, so the global game over trails the crash by about half a second.
        Engine.Run(0.4f, 0.1f);
        Assert.False(GameManager.isGameOver);
        Engine.Run(0.1f, 0.1f);
        Assert.True(GameManager.isGameOver);
        // Both positions are sampled after game over; three more seconds must leave them exactly
        // unchanged and remove the effect.
        Vector3 ai = d.ai.transform.position, coach = d.coaches[0].transform.position;
        Engine.Run(3, 0.1f);
        Assert.Equal(ai.z, d.ai.transform.position.z);
        Assert.Equal(coach.z, d.coaches[0].transform.position.z);
        Assert.Null(GameObject.Find("WFXMR_Nuke(Clone)"));
    }

    [Fact]
    public void PlayerAtTheLevelCrossingStartsTheCrossingTrainAndTurnsItGreen()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        GameObject crossing = GameObject.Find("LevelCrossing");
        // A fixed start at z -50 gives a known origin for tracing the crossing train's movement.
        d.crossingTrain.transform.position = new Vector3(0, 0, -50);
        // The checker alone is expected to leave the red light on.
        Send(crossing, "OnTriggerEnter", d.checker);
        Engine.Frame(0.1f);
        Assert.True(d.crossingRed.activeSelf);

        // After the player's trigger, one frame moves the train to z -10 and the next to z 30, 40
        // units per 0.1 s frame, that is 400 units per second.
        Send(crossing, "OnTriggerEnter", d.player.gameObject);
        Engine.Frame(0.1f);
        Assert.Equal(-10f, d.crossingTrain.transform.position.z, 3);
        Assert.True(d.crossingRed.activeSelf);
        Engine.Frame(0.1f);
        Assert.Equal(30f, d.crossingTrain.transform.position.z, 3);
        // The lights turn from red to green only on the second frame after the player arrives.
        Assert.False(d.crossingRed.activeSelf);
        Assert.True(d.crossingGreen.activeSelf);
    }

    [Fact]
    public void SpeedChangerStepsToTheLastPairOncePerThreeSeconds()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        // Limits gives current min, current limit, next min and next limit, so 20-60 now with
        // 40-80 next.
        Assert.Equal(new[] { 20, 60, 40, 80 }, Limits());

        // Two exits in a row advance the limits only one step, to 40-80 with 60-110 next, so the
        // second exit within the wait is ignored.
        Send(d.speed.gameObject, "OnTriggerExit", d.speedMarker);
        Send(d.speed.gameObject, "OnTriggerExit", d.speedMarker);
        Assert.Equal(new[] { 40, 80, 60, 110 }, Limits());
        // Each pass waits 3 s (six 0.5 s frames) before the next exit, so each exit falls outside
        // the wait.
        for (int i = 0; i < 3; i++)
        {
            Engine.Run(3, 0.5f);
            Send(d.speed.gameObject, "OnTriggerExit", d.speedMarker);
        }
        // After three more exits the test expects current 60-110 with 30-70 next, the last pair,
        // even though three steps were allowed.
        Assert.Equal(new[] { 60, 110, 30, 70 }, Limits());
    }

    /// <summary>
    /// Keeps the same order as the arrays asserted above.
    /// </summary>
    static int[] Limits()
    {
        return new[] { GameManager.speedLimit_Min, GameManager.speedLimit, GameManager.NXT_speedLimit_Min, GameManager.NXT_speedLimit };
    }

    [Fact]
    public void CheckpointCountsThePlayerOnlyWhileChekIsSet()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        GameObject checkpoint = GameObject.Find("Checkpoint");

        // The player's collider is sent first and the checker's second; the count of 1 shows only
        // the player is counted.
        Send(checkpoint, "OnTriggerEnter", d.player.gameObject);
        Send(checkpoint, "OnTriggerEnter", d.checker);
        Assert.Equal(1, d.player.currentPoint);
        // With chek cleared, a further player trigger leaves the count unchanged.
        checkpoint.GetComponent<TrainCounter>().chek = false;
        Send(checkpoint, "OnTriggerEnter", d.player.gameObject);
        Assert.Equal(1, d.player.currentPoint);
    }

    [Fact]
    public void WireTextureOffsetMovesOnWithTheTrainSpeed()
    {
        Scenes.Drive d = Scenes.LayDrive();
        // Speed is set before the first frame, so all three frames run at speed 2.
        GameManager.speed = 2;

        // Three 0.1 s frames at speed 2 give -0.42 on both wire children: -0.14 per frame, -1.4
        // per second at that speed.
        Engine.Run(0.3f, 0.1f);
        Transform wires = d.wire.Train_Wires.transform;
        Assert.Equal(-0.42f, wires.GetChild(0).GetComponent<Renderer>().material.mainTextureOffset.y, 3);
        Assert.Equal(-0.42f, wires.GetChild(1).GetComponent<Renderer>().material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void CheckersLowerTheBrushAndDropTheWiresThenPutThemBack()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        GameObject wires = d.wire.Train_Wires;
        Animator brush = d.wire.GetComponent<Animator>();

        // The checker reaching the wire object and then the WireSensor detaches the wires at once
        // (parent null); half a second later they are hidden and isBrushup is false.
        Send(d.wire.gameObject, "OnTriggerEnter", d.checker);
        Send(GameObject.Find("WireSensor"), "OnTriggerEnter", d.checker);
        Assert.Null(wires.transform.parent);
        Engine.Run(0.5f, 0.1f);
        Assert.False(wires.activeSelf);
        Assert.False(brush.GetBool("isBrushup"));

        // Moving the player to z 100 lets the second pass show that the wires come back under the
        // player's transform, at the player's z and 6 units up locally.
        d.player.transform.position = new Vector3(0, 0, 100);
        Send(d.wire.gameObject, "OnTriggerEnter", d.checker);
        Send(GameObject.Find("WireSensor"), "OnTriggerEnter", d.checker);
        Engine.Run(0.5f, 0.1f);
        Assert.True(wires.activeSelf);
        Assert.True(brush.GetBool("isBrushup"));
        Assert.Same(d.player.transform, wires.transform.parent);
        Assert.Equal(100f, wires.transform.position.z, 3);
        Assert.Equal(6f, wires.transform.localPosition.y, 3);
    }

    [Fact]
    public void PantographBrushFlipsAtEachChecker()
    {
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        Animator brush = d.brush.GetComponent<Animator>();
        Assert.True(brush.GetBool("isBrushUP"));

        // Each checker trigger flips isBrushUP, and the speed marker sent between them leaves it
        // unchanged.
        Send(d.brush.gameObject, "OnTriggerEnter", d.checker);
        Send(d.brush.gameObject, "OnTriggerEnter", d.speedMarker);
        Assert.False(brush.GetBool("isBrushUP"));
        Send(d.brush.gameObject, "OnTriggerEnter", d.checker);
        Assert.True(brush.GetBool("isBrushUP"));
    }

    [Fact]
    public void TreeTurnsTowardTheCamera()
    {
        Scenes.Drive d = Scenes.LayDrive();
        // The camera is placed above and to the side, at height 20, before the first frame turns
        // the tree.
        d.camera.transform.position = new Vector3(-10, 20, 0);
        Engine.Frame(0.1f);

        // Forward with z -1 and up with y 1 means the tree faces straight along -z and stays
        // upright instead of tilting toward the camera's height.
        Vector3 facing = d.tree.transform.rotation * Vector3.forward, up = d.tree.transform.rotation * Vector3.up;
        Assert.Equal(-1f, facing.z, 3);
        Assert.Equal(1f, up.y, 3);
    }

    [Fact]
    public void FpsLabelShowsTheSmoothedFrameTime()
    {
        // No scene is laid; the FPSDisplay stands alone on its own object.
        Scenes.Obj("FPS").AddComponent<FPSDisplay>();
        Engine.Frame(0.1f);
        // 10 ms then 19 ms match an average that moves 10% of the way toward each 0.1 s frame: 0
        // to 0.01 s, then 0.01 + 0.09 × 0.1 = 0.019 s.
        Assert.Equal(new[] { "10.0 ms (100 fps)" }, Engine.Labels);
        Engine.Frame(0.1f);
        // 1 / 0.019 is about 52.6, shown as 53 fps.
        Assert.Equal(new[] { "19.0 ms (53 fps)" }, Engine.Labels);
    }

    [Fact]
    public void SceneryMeshesGetIOClodWhenAddIsSet()
    {
        Scenes.Drive d = Scenes.LayDrive();
        // The test runs no frame, so the IOClod components are expected to exist as soon as the
        // scene is laid.
        Transform block = d.scenery.transform.GetChild(0);

        Assert.NotNull(block.GetComponent<IOClod>());
        Assert.NotNull(block.GetChild(0).GetComponent<IOClod>());
        // The block and its first child get IOClod while its second child does not.
        Assert.Null(block.GetChild(1).GetComponent<IOClod>());
    }
}
