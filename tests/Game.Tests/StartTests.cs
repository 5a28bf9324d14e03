/*
 * Exercises startup and the runtime services on a simulated clock: main-service boot and scene
 * switching, scene and player event dispatch, GTimer delayed calls, WindowManager windows and
 * dialogs, and the GameEffectPackage pool. Time.Reset clears the world before a test, Boot adds
 * the main service to a new object, and Time.Step advances one 1/30 s frame, after which
 * destruction and due timers show. Destroyed objects are checked with Unity's == null, because the
 * C# reference itself stays set.
 */
using System.Collections.Generic;
using PeldeRia;
using PeldeRia.UI;
using UnityEngine;
using ZalroRen.Character;
using ZalroRen.Res;

public class StartTests
{
    const float Frame = 1f / 30f;

    static BELRODEXMainService Boot()
    {
        Time.Reset();
        return new GameObject("Boot").AddComponent<BELRODEXMainService>();
    }

    static void Run(float seconds)
    {
        // Steps whole frames until the time is used up; the 0.0001 slack keeps float rounding in
        // the sums of 1/30 from adding an extra frame, so Run(0.4f) is 12 frames.
        for (float t = 0; t < seconds - 0.0001f; t += Frame)
        {
            Time.Step(Frame);
        }
    }

    [Fact]
    public void BootGoesToTheLoginSceneAndGotoSceneSwitches()
    {
        BELRODEXMainService service = Boot();
        Assert.Same(service, BELRODEXMainService.GetSingleton());
        Assert.IsType<LoginScene>(Game.GetCurrentScene());
        Assert.NotNull(PlayerManager.GetSingleton().pHero);

        service.GotoScene(BELRODEXSceneType.BattleScene);
        Assert.IsType<BattleScene>(Game.GetCurrentScene());

        // Time.Reset also drops the current scene, so each test starts from none.
        Time.Reset();
        Assert.Null(Game.GetCurrentScene());
    }

    [Fact]
    public void LeavingASceneClosesItsWindowsAndDropsItsEvents()
    {
        BELRODEXMainService service = Boot();
        service.GotoScene(BELRODEXSceneType.BattleScene);
        GameScene battle = Game.GetCurrentScene();
        int calls = 0;
        battle.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, e => calls++);
        PlayerManager.GetSingleton().AddPlayer(new Player(new PlayerData { seatId = 2 }, AirplaneColor.Blue));
        GameObject view = WindowManager.GetSingleton().OpenWindow(WindowManager.SMALL_TIPS_KEY, null, null);

        service.GotoScene(BELRODEXSceneType.LoginScene);
        // Sent on the scene already left; the checks below show its handler, its open window and
        // seat 2's player are all gone once the switch and one frame have passed.
        battle.SendSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, new BaseEvent());
        Time.Step(Frame);

        Assert.Equal(0, calls);
        // Unity's == reports the destroyed view as null, where Assert.Null would see the still-set
        // reference.
        Assert.True(view == null);
        Assert.Null(PlayerManager.GetSingleton().GetPlayerBySeatID(2));
    }

    [Fact]
    public void SceneEventsReachRegisteredHandlersUntilUnregistered()
    {
        Boot();
        GameScene scene = Game.GetCurrentScene();
        List<int> seen = new List<int>();
        EventDelegate handler = e => seen.Add(((SceneEventEx<int>)e).mParam);
        scene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, handler);
        // The same handler is added twice, yet the result shows one call for the send of 3; the
        // send of 4 is another event type and the send of 5 comes after removal.
        scene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, handler);

        scene.SendSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, new SceneEventEx<int>(3));
        scene.SendSceneEvent(SceneEventType.SE_Battle_Notify_PlaneArrive, new SceneEventEx<int>(4));
        scene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, handler);
        scene.SendSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, new SceneEventEx<int>(5));

        Assert.Equal(new[] { 3 }, seen);
    }

    [Fact]
    public void AHandlerUnregisteredDuringAnEventIsNotCalled()
    {
        Boot();
        GameScene scene = Game.GetCurrentScene();
        int second = 0;
        EventDelegate secondHandler = e => second++;
        // The first handler removes the second while the event is being dispatched, and the second
        // must then be skipped.
        scene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, e => scene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, secondHandler));
        scene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, secondHandler);

        scene.SendSceneEvent(SceneEventType.SE_Battle_Notify_GameOver, new BaseEvent());

        Assert.Equal(0, second);
    }

    [Fact]
    public void PlayerEventsReachTheQueuesHandlersUntilRemoved()
    {
        Player hero = new Player(new PlayerData(), AirplaneColor.Red);
        PlayerEventQueue queue = new PlayerEventQueue(hero);
        int calls = 0;
        // Only PE_SwitchButtonClick is handled, so PE_DiceEnd adds nothing, and RemoveAllEvent
        // stops the third notify.
        queue.AddEvent(PlayerEventType.PE_SwitchButtonClick, e => calls++);

        hero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_SwitchButtonClick));
        hero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_DiceEnd));
        queue.RemoveAllEvent();
        hero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_SwitchButtonClick));

        Assert.Equal(1, calls);
    }

    [Fact]
    public void ADelayedCallFiresAtItsTimeAndNotBefore()
    {
        Boot();
        List<string> fired = new List<string>();
        GTimer.In(1f, () => fired.Add("plain"));
        // Trace: 0.4 s has neither call; by 0.6 s the 0.5 s call has fired with its false
        // argument; by 0.9 s still one; by 1.1 s the 1 s call joins; two more seconds fire
        // nothing, so each call runs once.
        GTimer.In(0.5f, arg => fired.Add("arg " + arg), false);

        Run(0.4f);
        Assert.Empty(fired);
        Run(0.2f);
        Assert.Equal(new[] { "arg False" }, fired);
        Run(0.3f);
        Assert.Single(fired);
        Run(0.2f);
        Assert.Equal(new[] { "arg False", "plain" }, fired);
        Run(2f);
        Assert.Equal(2, fired.Count);
    }

    [Fact]
    public void ACallAddedByACallOnlyFiresAtItsOwnTime()
    {
        Boot();
        int inner = 0;
        // The inner call is set at 0.1 s for one second later, so it falls due at 1.1 s: none by
        // 0.2 s, one by 1.2 s.
        GTimer.In(0.1f, () => GTimer.In(1f, () => inner++));

        Run(0.2f);
        Assert.Equal(0, inner);
        Run(1f);
        Assert.Equal(1, inner);
    }

    [Fact]
    public void AWindowOpensByKeyWithItsParamAndClosesByKey()
    {
        Boot();
        GameObject called = null;
        object param = null;
        GameObject view = WindowManager.GetSingleton().OpenWindow(WindowManager.SMALL_TIPS_KEY,
            (v, p) => { called = v; param = p.mParam; }, new ResourceLoadParam("2"));

        Assert.Same(view, called);
        Assert.Equal("2", param);
        Assert.Same(view, GameObject.Find("UI Root/SmallTips"));

        // Closing by key takes effect only after the next frame.
        WindowManager.GetSingleton().DestoryWidowByName(WindowManager.SMALL_TIPS_KEY);
        Time.Step(Frame);
        Assert.Null(GameObject.Find("UI Root/SmallTips"));
    }

    [Fact]
    public void AMissingViewOpensNothing()
    {
        Boot();
        bool called = false;
        // An unknown key returns null and never calls the callback.
        Assert.Null(WindowManager.GetSingleton().OpenWindow("UI/None/Nothing", (v, p) => called = true, null));
        Assert.False(called);
    }

    [Fact]
    public void ConfirmDialogAnswersOkOrCancelAndCloses()
    {
        Boot();
        List<DialogAction> answers = new List<DialogAction>();
        // Passing true leaves no active Cancel button, since GameObject.Find skips inactive
        // objects; false below gives one.
        WindowManager.GetSingleton().OpenConfirmDialog("Sure?", (a, p) => answers.Add(a), true);
        Assert.Equal("Sure?", GameObject.Find("UI Root/ConfirmDialog/Label").GetComponent<UILabel>().text);
        Assert.Null(GameObject.Find("UI Root/ConfirmDialog/CancelBtn"));
        GameObject.Find("UI Root/ConfirmDialog/OkBtn").SendMessage("OnClick");
        Time.Step(Frame);
        Assert.Null(GameObject.Find("UI Root/ConfirmDialog"));

        WindowManager.GetSingleton().OpenConfirmDialog("Again?", (a, p) => answers.Add(a), false);
        GameObject.Find("UI Root/ConfirmDialog/CancelBtn").SendMessage("OnClick");
        // The Cancel answer arrives on the click itself, with no frame stepped.
        Assert.Equal(new[] { DialogAction.OK, DialogAction.Cancel }, answers);
    }

    [Fact]
    public void SmallTipsGoAwayAfterTwoSecondsAndCloseAllDialogsClearsThem()
    {
        Boot();
        WindowManager.GetSingleton().OpenSmallTipsDialog("Pay Success !");
        // The tip lasts two seconds: at 1.9 s it is still shown, at 2.1 s it is gone.
        Run(1.9f);
        Assert.Equal("Pay Success !", GameObject.Find("UI Root/SmallTips/Label").GetComponent<UILabel>().text);
        Run(0.2f);
        Assert.Null(GameObject.Find("UI Root/SmallTips"));

        WindowManager.GetSingleton().OpenConfirmDialog("Sure?", null, false);
        // CloseAllDialogs also closes an open confirm dialog, one frame later.
        WindowManager.GetSingleton().CloseAllDialogs();
        Time.Step(Frame);
        Assert.Null(GameObject.Find("UI Root/ConfirmDialog"));
    }

    [Fact]
    public void GameEffectPackageCopiesTemplatesThroughThePool()
    {
        Time.Reset();
        GameObject root = new GameObject("Effects");
        GameObject spark = new GameObject("Spark");
        spark.transform.parent = new GameObject("Fx").transform;
        spark.transform.parent.parent = root.transform;
        // Adding the component turns the root inactive; its descendants serve as templates
        // addressed by their path below the root, such as Fx/Spark.
        root.AddComponent<GameEffectPackage>();

        Assert.False(root.activeSelf);
        Assert.Same(spark, GameEffectPackage.GetRaw("Fx/Spark"));
        // Get hands out an active copy, not the template itself.
        GameObject first = GameEffectPackage.Get("Fx/Spark");
        Assert.NotSame(spark, first);
        Assert.True(first.activeInHierarchy);

        // Pool deactivates the copy and the next Get reuses it; with the pool empty again, the Get
        // after that makes a new copy.
        GameEffectPackage.Pool(first);
        Assert.False(first.activeSelf);
        Assert.Same(first, GameEffectPackage.Get("Fx/Spark"));
        Assert.NotSame(first, GameEffectPackage.Get("Fx/Spark"));
        Assert.NotSame(first, GameEffectPackage.NativeGet("Fx/Spark"));
        // An unknown or empty path gives null.
        Assert.Null(GameEffectPackage.Get("Fx/None"));
        Assert.Null(GameEffectPackage.Get(""));
    }

    [Fact]
    public void PoolingAnObjectThePoolDidNotMakeDestroysIt()
    {
        Time.Reset();
        GameObject stray = new GameObject("Stray");
        // An object that never came from Get is destroyed rather than kept.
        GameEffectPackage.Pool(stray);
        Assert.True(stray == null);
    }
}
