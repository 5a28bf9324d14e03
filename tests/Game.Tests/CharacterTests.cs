using System.Collections.Generic;
using System.Linq;
using BELRODEX;
using GameServer;
using PeldeRia;
using UnityEngine;
using ZalnoMex;
using ZalroRen.Animator;
using ZalroRen.Character;
using Grid = BELRODEX.Grid;
using Motion = ZalroRen.Character.Motion;

public class CharacterTests
{
    /// <summary>
    /// With the margin in Run, Run(1f) is 30 frames and Run(0.1f) is 3.
    /// </summary>
    const float Frame = 1f / 30f;

    static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += Frame)
        {
            Time.Step(Frame);
            GTimer.Update();
        }
    }

    static BELRODEXCharacter Plane()
    {
        GameObject prefab = Resources.Load(PlaneCharacterManager.VIEW_KEY, typeof(GameObject)) as GameObject;
        // A fresh plane from the prefab at VIEW_KEY; AnAttackStepEndsWhenTheFightAnimatorEnds
        // calls it again for a target without resetting the clock.
        return Object.Instantiate(prefab).GetComponent<BELRODEXCharacter>();
    }

    static BELRODEXCharacter NewPlane()
    {
        Time.Reset();
        // Cleared together with the clock so no timer from an earlier test fires here.
        GTimer.Clear();
        return Plane();
    }

    static BehaviourQueue Queue(params RoleBehaviour[] steps)
    {
        BehaviourQueue queue = new BehaviourQueue();
        queue.Behaviours.AddRange(steps);
        return queue;
    }

    static bool SoundPlaying(RoleSoundEnum sound)
    {
        // The source is the child of AdapterForAudioToolKit named after the enum value; a missing
        // source counts as not playing.
        GameObject source = GameObject.Find("AdapterForAudioToolKit/" + sound);
        return source != null && source.GetComponent<AudioSource>().isPlaying;
    }

    static TPositionInfo Pos(int x, int y)
    {
        // Coordinates are cast to sbyte, so they must fit -128 to 127; the largest used here, 40,
        // does.
        return new TPositionInfo { chXPos = (sbyte)x, chYPos = (sbyte)y };
    }

    static Vector3 GridPos(int x, int y)
    {
        // World position of red's grid at (x, y); plane positions are compared against these.
        return GridManager.GetSingleton().GetModelGrid(AirplaneColor.Red, Pos(x, y), 0).mObj.transform.position;
    }

    /// <summary>The match through the server stand-in: red seat 0 and yellow seat 1, two planes each in their hangars.</summary>
    static Server Battle()
    {
        Time.Reset();
        GTimer.Clear();
        new GameObject("Boot").AddComponent<BELRODEXMainService>();
        Server server = new Server();
        server.SendStart(0, 2, 2, 183, 0);
        // One frame after the start notice, so the planes exist on their grids when a test reads
        // them.
        Time.Step(Frame);
        return server;
    }

    static DoFlyData Fly(int seat, int plane, ENM_EVENT_ID type, params int[] path)
    {
        DoFlyData fly = new DoFlyData();
        fly.mTypr = type;
        fly.astPlaneInfo = new TPlayerPlaneInfo { chSeatID = (sbyte)seat, chPlaneID = (sbyte)plane };
        // The path is x,y pairs: an odd trailing value is dropped by the integer division, and no
        // values give an event with no positions, as the EVENT_ITEM_CATCH case uses.
        fly.chPosNum = path.Length / 2;
        fly.astPosInfo = new TPositionInfo[fly.chPosNum];
        for (int i = 0; i < fly.chPosNum; i++)
        {
            fly.astPosInfo[i] = Pos(path[2 * i], path[2 * i + 1]);
        }
        return fly;
    }

    static DoResultData Result(params DoFlyData[] flies)
    {
        // The flies keep their order in the result's list.
        return new DoResultData { mDoFlyDataList = flies.ToList() };
    }

    class Probe : MotionPlugin
    {
        public List<string> Calls = new List<string>();
        /// <summary>
        /// -1 never equals an update count, so by default a probe keeps running.
        /// </summary>
        public int StopAfterUpdates = -1;

        public override void OnBegin(Motion motion) { Calls.Add("begin"); }
        public override void OnEnd(Motion motion) { Calls.Add("end"); }
        public override void OnTimerBegin() { Calls.Add("timer begin"); }
        public override void OnTimerEnd() { Calls.Add("timer end"); }

        public override void OnUpdate(Motion motion)
        {
            Calls.Add("update");
            if (Calls.Count(c => c == "update") == StopAfterUpdates)
            {
                // The machine test's stopping probe logs begin, two updates and end, so no update
                // follows the one that asked to stop.
                CurrentStatus = Status.StopOnNextFrame;
            }
        }
    }

    // A start notice's planes become characters on their grids, and a do-result's move plays as the plane's
    // behaviour queue; when it ends, PlaneAnimaionEnd hides the arrow.
    [Fact]
    public void AStartAndAMoveShowThePlaneMovingThenTheArrowGoes()
    {
        Server server = Battle();
        BELRODEXCharacter plane = PlaneCharacterManager.GetSingleton().GetCharacter(0, 1);
        Assert.Equal("Plane_0_1", plane.name);
        // Plane 0_1 starts on red's grid (1,0) and yellow's plane 1_1 on (16,0).
        Assert.Equal(GridPos(1, 0), plane.transform.position);
        Assert.Equal("Plane_Red", plane.Body.GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal(GridPos(16, 0), PlaneCharacterManager.GetSingleton().GetCharacter(1, 1).transform.position);

        server.SendMove(0, 1, ENM_EVENT_ID.EVENT_PLANE_MOVE, 2, 2, 3, 2);
        // At 0.2 s the plane is between its start and the first path grid with the walk sound on
        // and the arrow shown; by 2.2 s it is on (3,2), silent, and the arrow is gone.
        Run(0.2f);
        Assert.True(SoundPlaying(RoleSoundEnum.Walk));
        Assert.NotEqual(GridPos(1, 0), plane.transform.position);
        Assert.NotEqual(GridPos(2, 2), plane.transform.position);
        Assert.NotNull(GameObject.Find("Big_arrow(Clone)"));

        Run(2f);
        Assert.Equal(GridPos(3, 2), plane.transform.position);
        Assert.False(SoundPlaying(RoleSoundEnum.Walk));
        Assert.Null(GameObject.Find("Big_arrow(Clone)"));
    }

    [Fact]
    public void AResultOfTwoPlanesEndsOnceAfterBothQueuesAndAHitPlaneFlashesHomeAfterTheHit()
    {
        Battle();
        GameScene scene = Game.GetCurrentScene();
        BELRODEXCharacter walker = PlaneCharacterManager.GetSingleton().GetCharacter(0, 1);
        BELRODEXCharacter hit = PlaneCharacterManager.GetSingleton().GetCharacter(1, 0);
        // The yellow plane is put on the walker's destination so the result can show it hit there.
        hit.SetPosition(GridPos(3, 2));
        List<DoResultData> ends = new List<DoResultData>();
        scene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_PlaneAnimaionEnd, e => ends.Add(((SceneEventEx<DoResultData>)e).mParam));
        // The walker goes (2,2) then (3,2); the crash sends the hit plane to (15,0).
        DoResultData result = Result(Fly(0, 1, ENM_EVENT_ID.EVENT_PLANE_MOVE, 2, 2, 3, 2), Fly(1, 0, ENM_EVENT_ID.EVENT_PLANE_CRASH, 15, 0));

        PlaneCharacterManager.GetSingleton().ShowPlaneMoves(result);
        // At 0.3 s the hit plane still stands on (3,2) in its hit motion; by 0.6 s it has flashed
        // to (15,0), yet no end is reported until both queues are done, and at 1.6 s exactly one
        // end carries the same result object.
        Run(0.3f);
        Assert.Equal(GridPos(3, 2), hit.transform.position);
        Assert.Equal(RoleMotionType.RMT_BeAttack, hit.MotionCrossfader.CurrentMotion.Type);
        Run(0.3f);
        Assert.Equal(GridPos(15, 0), hit.transform.position);
        Assert.Empty(ends);

        Run(1f);
        Assert.Equal(new[] { result }, ends);
        Assert.Equal(GridPos(3, 2), walker.transform.position);
    }

    [Fact]
    public void EachEventTypeGivesItsSteps()
    {
        Battle();
        PlaneCharacterManager manager = PlaneCharacterManager.GetSingleton();

        // Takeoff gives one fly per position then a command step; a short jump one jump then the
        // command; back-base only a flash move; an item catch with no positions only a hit.
        Assert.Equal(new[] { typeof(FlyBehaviour), typeof(FlyBehaviour), typeof(CharacterCommandBehaviour) },
            manager.BuildQueue(Fly(0, 0, ENM_EVENT_ID.EVENT_PLANE_LANDOFF, 2, 2, 3, 2)).Behaviours.Select(b => b.GetType()));
        Assert.Equal(new[] { typeof(JumpBehaviour), typeof(CharacterCommandBehaviour) },
            manager.BuildQueue(Fly(0, 0, ENM_EVENT_ID.EVENT_PLANE_SHORTJUMP, 6, 2)).Behaviours.Select(b => b.GetType()));
        Assert.Equal(new[] { typeof(FlashMove) },
            manager.BuildQueue(Fly(0, 0, ENM_EVENT_ID.EVENT_PLANE_BACKBASE, 0, 0)).Behaviours.Select(b => b.GetType()));
        Assert.Equal(new[] { typeof(BeAttack) },
            manager.BuildQueue(Fly(0, 0, ENM_EVENT_ID.EVENT_ITEM_CATCH)).Behaviours.Select(b => b.GetType()));
        // A position off the board is skipped.
        Assert.Equal(new[] { typeof(WalkBehaviour), typeof(CharacterCommandBehaviour) },
            manager.BuildQueue(Fly(0, 0, ENM_EVENT_ID.EVENT_PLANE_MOVE, 40, 40, 2, 2)).Behaviours.Select(b => b.GetType()));
    }

    // A prop laid by an item refresh is picked up by the move that carries it, right after the step onto its
    // grid: the tag shows, the prop goes, and the hero's icon flies to the prop bar.
    [Fact]
    public void AMoveCarryingAPropPicksItUpOnItsGrid()
    {
        Server server = Battle();
        server.SendItemRefresh(ZalnoMexMacros.REFRESH_ALL, ZalnoMexMacros.EITEMW_ID_MISSILE, 2, 2);
        // The item flag carries the missile and its grid (2,2); the move passes (2,2) then (3,2).
        server.SendMove(0, 0, ENM_EVENT_ID.EVENT_PLANE_MOVE, ENM_ITEM_FLAG.EITEM_FLAG_ITEM, ZalnoMexMacros.EITEMW_ID_MISSILE, new[] { 2, 2 }, new[] { 2, 2, 3, 2 });
        Transform hud = GameObject.Find("/BattleUI/Prop").transform;
        // Steps the clock alone, up to 300 frames or 10 s, stopping on the first frame the tag is
        // up.
        for (int i = 0; i < 300 && !hud.Find("Tag").gameObject.activeSelf; i++)
        {
            Time.Step(Frame);
        }
        Assert.Equal(new Vector3(-6, 0, -6), GameObject.Find("Plane_0_0").transform.position);
        Assert.Equal("Plane_0_0 got Missile", hud.Find("Tag").GetComponent<UILabel>().text);
        // A second later the prop on Track/2_2 is hidden and its icon has reached the Bar's
        // position.
        Run(1f);
        Assert.False(GameObject.Find("Chessboard/Grids/Track/2_2").transform.Find("Prop_1010").gameObject.activeSelf);
        Assert.True(hud.Find("Prop 1010").gameObject.activeSelf);
        Assert.Equal(hud.Find("Bar").position, hud.Find("Prop 1010").position);
    }

    // Weather has no owning player: its tag names the weather alone.
    [Fact]
    public void AMoveMeetingWeatherTagsTheWeatherByName()
    {
        Server server = Battle();
        server.SendMove(0, 0, ENM_EVENT_ID.EVENT_PLANE_MOVE, ENM_ITEM_FLAG.EITEM_FLAG_WEATHER, ZalnoMexMacros.EITEMW_ID_RAIN_STORM, new[] { 2, 2 }, new[] { 2, 2, 3, 2 });
        // One second into the move the tag is up.
        Run(1f);
        Transform tag = GameObject.Find("/BattleUI/Prop").transform.Find("Tag");
        Assert.True(tag.gameObject.activeSelf);
        Assert.Equal("Rain Storm", tag.GetComponent<UILabel>().text);
    }

    [Fact]
    public void QueuesPlayInOrderAndOnePlayedWhileAnotherRunsWaits()
    {
        BELRODEXCharacter plane = NewPlane();
        BehaviourPerformer performer = plane.Performer;
        List<BehaviourQueue> ended = new List<BehaviourQueue>();
        performer.ListenBehaviourQueueEnd += q => ended.Add(q);
        BehaviourQueue hit = Queue(new BeAttackAndFlashMove(new Vector3(0, 0, 4)));
        BehaviourQueue flash = Queue(new FlashMove(new Vector3(2, 0, 2)));

        // The second Play comes while the first queue runs and waits. At 0.3 s the plane has not
        // moved and shows its hit motion; by 0.8 s both queues have ended in order and the plane
        // stands at the flash target (2,0,2), not the hit's (0,0,4), back in idle.
        performer.Play(hit);
        performer.Play(flash);
        Run(0.3f);
        Assert.Same(hit, performer.CurrentQueue);
        Assert.Equal(Vector3.zero, plane.transform.position);
        Assert.Equal(RoleMotionType.RMT_BeAttack, plane.MotionCrossfader.CurrentMotion.Type);

        Run(0.5f);
        Assert.Equal(new[] { hit, flash }, ended);
        Assert.Equal(new Vector3(2, 0, 2), plane.transform.position);
        Assert.Null(performer.CurrentQueue);
        Assert.Equal(RoleMotionType.RMT_Idle, plane.MotionCrossfader.CurrentMotion.Type);
    }

    [Fact]
    public void AStoppedQueueIgnoresTheFinishOfItsRunningStep()
    {
        BELRODEXCharacter plane = NewPlane();
        BehaviourQueue walk = Queue(new WalkBehaviour(new Vector3(3, 0, 0), null, null), new FlashMove(new Vector3(0, 0, 5)));
        plane.Performer.Play(walk);
        Run(0.1f);

        // Stopped 0.1 s into the walk: the walk still reaches (3,0,0) but the queue never goes on
        // to its flash move to (0,0,5).
        plane.Performer.StopCurrent();
        Run(1.5f);

        Assert.Null(plane.Performer.CurrentQueue);
        Assert.Equal(new Vector3(3, 0, 0), plane.transform.position);
    }

    [Fact]
    public void AWalkStepFinishesWhenItsCommandEnds()
    {
        BELRODEXCharacter plane = NewPlane();
        MotionCommander.Command walk = plane.MotionCommander.TryGet(CharacterCommand.CC_WalkToPoint);
        int finished = 0;
        // Counts finishes of the walk command, one per walk step.
        walk.OnFinishDelegate += (c, m) => finished++;
        plane.Performer.Play(Queue(new WalkBehaviour(new Vector3(1, 0, 0), null, null), new WalkBehaviour(new Vector3(1, 0, 1), null, null)));

        // At 0.1 s the first walk is partway along x with the hit grid on and the walk sound
        // playing; by 0.4 s it has finished at x = 1 and the second is partway along z; by 1.4 s
        // both are done, the queue is empty, and grid and sound are off.
        Run(0.1f);
        Assert.Equal(0, finished);
        Assert.InRange(plane.transform.position.x, 0.1f, 0.9f);
        Assert.True(plane.GridController.gameObject.activeSelf);
        Assert.True(SoundPlaying(RoleSoundEnum.Walk));

        Run(0.3f);
        Assert.Equal(1, finished);
        Assert.Equal(1f, plane.transform.position.x);
        Assert.InRange(plane.transform.position.z, 0.1f, 0.9f);

        Run(1f);
        Assert.Equal(2, finished);
        Assert.Equal(new Vector3(1, 0, 1), plane.transform.position);
        Assert.Null(plane.Performer.CurrentQueue);
        Assert.False(plane.GridController.gameObject.activeSelf);
        Assert.False(SoundPlaying(RoleSoundEnum.Walk));
    }

    [Fact]
    public void AMotionWithoutAClipEndsItsStepAtOnceUnlessItMustRunToItsTarget()
    {
        BELRODEXCharacter plane = NewPlane();
        Assert.Null(plane.MotionMachine.GetMotion(RoleMotionType.RMT_Idle).GetAnimationClip());
        CharacterCommandBehaviour land = new CharacterCommandBehaviour(CharacterCommand.CC_ReachFinalPos);
        // With no target the step ends during Play, before any frame; with a target it runs there
        // in the run motion and ends on arrival within a second.
        plane.Performer.Play(Queue(land));
        Assert.Null(plane.Performer.CurrentQueue);

        land = new CharacterCommandBehaviour(CharacterCommand.CC_ReachFinalPos);
        land.TargetPos = new Vector3(2, 0, 0);
        plane.Performer.Play(Queue(land));
        Assert.NotNull(plane.Performer.CurrentQueue);
        Assert.Equal(RoleMotionType.RMT_Run, plane.MotionCrossfader.CurrentMotion.Type);
        Run(1f);
        Assert.Null(plane.Performer.CurrentQueue);
        Assert.Equal(new Vector3(2, 0, 0), plane.transform.position);
    }

    [Fact]
    public void AHitStepWithoutItsClipEndsAtOnce()
    {
        BELRODEXCharacter plane = NewPlane();
        plane.MotionMachine.GetMotion(RoleMotionType.RMT_BeAttack).Clip = null;
        // Without the hit clip both hit steps end during Play, and the flash part of the second
        // still puts the plane at (0,0,4) with no frame stepped.
        plane.Performer.Play(Queue(new BeAttack(), new BeAttackAndFlashMove(new Vector3(0, 0, 4))));
        Assert.Null(plane.Performer.CurrentQueue);
        Assert.Equal(new Vector3(0, 0, 4), plane.transform.position);
    }

    [Fact]
    public void ACommandStepWithoutItsMotionStalls()
    {
        BELRODEXCharacter plane = NewPlane();
        plane.Performer.Play(Queue(new TriggerRoadblackBehaviour(new Vector3(1, 0, 0), null, null)));
        // The step neither moves the plane nor ends, so the queue stays current.
        Run(1f);
        Assert.NotNull(plane.Performer.CurrentQueue);
        Assert.Equal(Vector3.zero, plane.transform.position);
    }

    [Fact]
    public void MachineUpdatesRunningPluginsUntilTheyStopAndTimesTimedOnes()
    {
        Time.Reset();
        // Built by hand rather than from the prefab: a character with a machine and one walk
        // motion carrying three probes.
        GameObject obj = new GameObject("Character");
        GTCharacter character = obj.AddComponent<GTCharacter>();
        MotionMachine machine = obj.AddComponent<MotionMachine>();
        GameObject motionObj = new GameObject("Walk");
        motionObj.transform.parent = obj.transform;
        Motion motion = motionObj.AddComponent<Motion>();
        motion.Type = RoleMotionType.RMT_Walk;
        // Speed 3 over one unit takes about a third of a second, some ten frames: not ended at 0.2
        // s, ended by 0.5 s.
        motion.MoveSpeed = 3;
        Probe running = motionObj.AddComponent<Probe>();
        Probe stopping = motionObj.AddComponent<Probe>();
        stopping.StopAfterUpdates = 2;
        Probe timed = motionObj.AddComponent<Probe>();
        timed.Timed = true;
        // Timed from 0.1 s for 0.1 s; it gets only its timer calls, never begin, update or end.
        timed.TimerBegin = 0.1f;
        timed.TimerLength = 0.1f;
        List<Motion> ended = new List<Motion>();
        machine.OnMotionEnd += m => ended.Add(m);
        character.pTargetPos = new Vector3(1, 0, 0);

        machine.ExecuteMotion(RoleMotionType.RMT_Walk);
        Run(0.2f);
        Assert.Empty(ended);
        Run(0.3f);

        Assert.Equal(new[] { motion }, ended);
        Assert.Equal(new Vector3(1, 0, 0), obj.transform.position);
        // The running probe's Machine is this machine, and it is updated for the whole walk while
        // the stopping probe is updated only twice.
        Assert.Same(machine, running.Machine);
        Assert.Equal("begin", running.Calls.First());
        Assert.Equal("end", running.Calls.Last());
        Assert.True(running.Calls.Count(c => c == "update") > 5);
        Assert.Equal(new[] { "begin", "update", "update", "end" }, stopping.Calls);
        Assert.Equal(new[] { "timer begin", "timer end" }, timed.Calls);
    }

    [Fact]
    public void AClipMotionEndsWhenItsClipIsDoneAndANewMotionEndsTheOldOne()
    {
        BELRODEXCharacter plane = NewPlane();
        MotionMachine machine = plane.MotionMachine;
        List<RoleMotionType> ended = new List<RoleMotionType>();
        machine.OnMotionEnd += m => ended.Add(m.Type);
        Motion beAttack = machine.GetMotion(RoleMotionType.RMT_BeAttack);
        int begun = 0;
        beAttack.OnBeginDelegate += m => begun++;

        // The hit motion begins during ExecuteMotion, before any frame, and ends within one frame.
        machine.ExecuteMotion(RoleMotionType.RMT_BeAttack);
        Assert.Equal(1, begun);
        Assert.Empty(ended);
        Run(Frame);
        Assert.Equal(new[] { RoleMotionType.RMT_BeAttack }, ended);

        plane.pTargetPos = new Vector3(5, 0, 0);
        // A hit cuts off a walk toward x = 5: the walk sound stops and the plane stays short of 5,
        // while OnMotionEnd lists only the two hits, not the cut-off walk.
        machine.ExecuteMotion(RoleMotionType.RMT_Walk);
        Run(0.1f);
        Assert.True(SoundPlaying(RoleSoundEnum.Walk));
        machine.ExecuteMotion(RoleMotionType.RMT_BeAttack);
        Run(0.5f);
        Assert.Equal(new[] { RoleMotionType.RMT_BeAttack, RoleMotionType.RMT_BeAttack }, ended);
        Assert.False(SoundPlaying(RoleSoundEnum.Walk));
        Assert.InRange(plane.transform.position.x, 0.1f, 1f);
    }

    [Fact]
    public void AJumpEnablesTheHitGridOnlyInItsTimedWindow()
    {
        BELRODEXCharacter plane = NewPlane();
        // The hit grid is off at the start, on at 0.2 s with the jump sound, and off again by 0.5
        // s while the jump still runs.
        plane.Performer.Play(Queue(new JumpBehaviour(new Vector3(0, 0, 4), null, null)));
        Assert.False(plane.GridController.gameObject.activeSelf);
        Run(0.2f);
        Assert.True(plane.GridController.gameObject.activeSelf);
        Assert.True(SoundPlaying(RoleSoundEnum.Jump));
        Run(0.3f);
        Assert.False(plane.GridController.gameObject.activeSelf);
        Assert.NotNull(plane.Performer.CurrentQueue);
    }

    [Fact]
    public void HidingThePlaneStopsItsMotionAndItsSound()
    {
        BELRODEXCharacter plane = NewPlane();
        plane.pTargetPos = new Vector3(0, 0, 9);
        // Flying toward (0,0,9) plays the fly sound; hiding the plane ends it within half a second
        // and puts the body on the Player layer.
        plane.ExecuteCommand(CharacterCommand.CC_FlyToPoint);
        Run(0.1f);
        Assert.True(SoundPlaying(RoleSoundEnum.Fly));

        plane.Active(false, GameScene.LAYER.Player);
        Run(0.5f);
        Assert.False(SoundPlaying(RoleSoundEnum.Fly));
        Assert.Equal((int)GameScene.LAYER.Player, plane.Body.gameObject.layer);
    }

    [Fact]
    public void AnAttackStepEndsWhenTheFightAnimatorEnds()
    {
        BELRODEXCharacter plane = NewPlane();
        BELRODEXCharacter target = Plane();
        GameObject fight = new GameObject("Fight");
        FightAnimatorController controller = fight.AddComponent<FightAnimatorController>();
        // With a bare GTAnimator on the fight controller, the attack step is expected to end
        // within one frame and the flash move after it to be applied.
        controller.Animator = fight.AddComponent<GTAnimator>();
        plane.Performer.Play(Queue(new AttackBehaviour(target), new FlashMove(new Vector3(1, 0, 1))));
        Assert.NotNull(plane.Performer.CurrentQueue);

        Run(Frame);
        Assert.Null(plane.Performer.CurrentQueue);
        Assert.Equal(new Vector3(1, 0, 1), plane.transform.position);
    }
}
