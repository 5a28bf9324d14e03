using System.Linq;
using BELRODEX;
using GameServer;
using PeldeRia;
using Protocol;
using TSDK;
using UnityEngine;
using ZalnoMex;

/// <summary>The battle driven by the game server stand-in's notices, through TSDK, into the models and the HUD.</summary>
public class BattleTests
{
    const float Frame = 0.05f;

    static void Run(float seconds)
    {
        // The small margin keeps float drift from adding a frame: twenty sums of 0.05 can land
        // just below 1 and would otherwise step a 21st time. Run(2.1f) steps 42 frames.
        for (float t = 0; t < seconds - 0.0001f; t += Frame)
        {
            Time.Step(Frame);
        }
    }

    /// <summary>The game booted to the login scene, and the server stand-in.</summary>
    static Server Boot()
    {
        // The clock is reset before the boot object is made, so every time a test reads counts
        // from this boot.
        Time.Reset();
        new GameObject("Boot").AddComponent<BELRODEXMainService>();
        Time.Step(Frame);
        return new Server();
    }

    /// <summary>A match: the hero red at seat 0, yellow at seat 1, with this many planes and seconds left.</summary>
    static Server Match(int planes = 4, int leftTime = 300, bool step = true)
    {
        Server server = Boot();
        server.SendStart(0, 2, planes, leftTime, 0);
        // With step false no frame runs after the start notice, so
        // ReconnectionData_IsPreferredOverStartData can send table data before the HUD first shows
        // a time.
        if (step)
        {
            Time.Step(Frame);
        }
        return server;
    }

    static Transform HUD(string path)
    {
        // Paths are relative to the root /BattleUI object; a missing path gives null and the
        // callers below then throw, failing the test rather than reading as hidden.
        return GameObject.Find("/BattleUI").transform.Find(path);
    }

    static bool Active(string path)
    {
        // activeInHierarchy, so an element under a hidden parent counts as hidden too.
        return HUD(path).gameObject.activeInHierarchy;
    }

    static string Label(string path)
    {
        return HUD(path).GetComponent<UILabel>().text;
    }

    static GameObject Arrow()
    {
        // "(Clone)" is the name Unity gives an instantiated copy; null means no arrow exists.
        return GameObject.Find("Big_arrow(Clone)");
    }

    [Fact]
    public void StartNotice_FillsModelAndPlayers_AndTheTimeLeftCountsDown()
    {
        Server server = Boot();
        // The clock is read before the notice is sent; the model's enter time must equal it, not
        // the time after the frame that follows.
        float sent = Time.time;
        server.SendStart(0, 2, 4, 100, 0);
        Time.Step(Frame);

        BattleModel model = ModelManager.GetSingleton().GetModelByType(ModelType.MT_Battle) as BattleModel;
        Assert.IsType<BattleScene>(Game.GetCurrentScene());
        Assert.Equal(100, model.pStartData.iLeftTime);
        Assert.Equal(sent, model.mEnterRoomTime);
        Assert.Same(PlayerManager.GetSingleton().pHero, PlayerManager.GetSingleton().GetPlayerBySeatID(0));
        Assert.Equal(AirplaneColor.Red, PlayerManager.GetSingleton().pHero.pColor);
        Assert.Equal(AirplaneColor.Yellow, PlayerManager.GetSingleton().GetPlayerBySeatID(1).pColor);
        // 100 seconds shows as 01:40 after the start frame; Run(1), twenty 0.05 s frames, counts
        // off one second to 01:39.
        Assert.Equal("Time left 01:40", Label("LeftTime/Label"));
        Run(1);
        Assert.Equal("Time left 01:39", Label("LeftTime/Label"));
    }

    [Fact]
    public void TimeLeft_IsHiddenAbove180Seconds()
    {
        // After Run(2.1f) two whole seconds have been counted off, leaving 180, the first value
        // shown, so the label appears at exactly 03:00 and not above it.
        Match(leftTime: 182);
        Assert.False(Active("LeftTime/Label"));
        Run(2.1f);
        Assert.True(Active("LeftTime/Label"));
        Assert.Equal("Time left 03:00", Label("LeftTime/Label"));
    }

    [Fact]
    public void Countdown_StopsAtZero()
    {
        // One second to count, then four more: the label must stay at 00:00 rather than go
        // negative, and the repeating Countdown invoke must have been cancelled.
        Match(leftTime: 1);
        Run(4);
        Assert.Equal("Time left 00:00", Label("LeftTime/Label"));
        Assert.False(HUD("LeftTime").GetComponent<BattleLeftTime>().IsInvoking("Countdown"));
    }

    [Fact]
    public void ReconnectionData_IsPreferredOverStartData()
    {
        Server server = Match(leftTime: 300, step: false);
        // The start says 300 s and the table data 120 s; the label shows 02:00, the 120 s.
        server.SendTableInfo(0, 120);
        Time.Step(Frame);
        Assert.Equal("Time left 02:00", Label("LeftTime/Label"));
    }

    [Fact]
    public void Start_PlaysTheIntro_TextureThenVsEffect()
    {
        // Match has already stepped one 0.05 s frame, so the checks below fall at about 1.45, 1.65
        // and 2.95 s after the start notice.
        Match();
        Assert.True(Active("Intro/Texture"));
        Assert.True(Active("Player_1/Effect"));
        // By 1.4 s the intro texture and seat 1's effect are gone but FX_vs is not yet on; it is
        // on by 1.6 s and off again by 2.9 s.
        Run(1.4f);
        Assert.False(Active("Intro/Texture"));
        Assert.False(Active("Player_1/Effect"));
        Assert.False(Active("Intro/Effect/FX_vs"));
        Run(0.2f);
        Assert.True(Active("Intro/Effect/FX_vs"));
        Run(1.3f);
        Assert.False(Active("Intro/Effect/FX_vs"));
    }

    [Fact]
    public void Move_ShowsTheArrowOverTheDestinationInTheMoversColour_UntilTheMoveIsShown()
    {
        Server server = Match();
        // Seat 1, yellow, moves plane 0 through (3,2) to (4,2); no frame is stepped, so the arrow
        // must exist as soon as the notice is sent.
        server.SendMove(1, 0, ENM_EVENT_ID.EVENT_PLANE_MOVE, 3, 2, 4, 2);
        Assert.Equal("Arrow_Yellow", Arrow().transform.Find("Big_arrow/BELRODEX_dajiantou").GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal(new Vector3(-4, 0.3f, -6), Arrow().transform.position);
        // Run(10) is 200 frames, long enough for the move to play out and the arrow to go.
        Run(10);
        Assert.Null(Arrow());
    }

    [Fact]
    public void NoArrow_OnStartOrEndAreas()
    {
        Server server = Match();
        // (1,0) is a plane's starting grid in CharacterTests; neither that back-base move nor the
        // move to (8,8) shows an arrow, while a move to (2,2) does.
        server.SendMove(0, 0, ENM_EVENT_ID.EVENT_PLANE_MOVE, 8, 8);
        Assert.Null(Arrow());
        server.SendMove(0, 1, ENM_EVENT_ID.EVENT_PLANE_BACKBASE, 1, 0);
        Assert.Null(Arrow());
        server.SendMove(0, 1, ENM_EVENT_ID.EVENT_PLANE_MOVE, 2, 2);
        Assert.NotNull(Arrow());
    }

    [Fact]
    public void TableInfo_HidesTheArrowOnReconnection()
    {
        Server server = Match();
        // A takeoff to (2,2) shows an arrow; reconnection table data removes it with no frame
        // stepped and stores its own 200 s left.
        server.SendMove(0, 0, ENM_EVENT_ID.EVENT_PLANE_LANDOFF, 2, 2);
        Assert.NotNull(Arrow());
        server.SendTableInfo(0, 200);
        Assert.Null(Arrow());
        Assert.Equal(200, (ModelManager.GetSingleton().GetModelByType(ModelType.MT_Battle) as BattleModel).pTableData.iLeftTime);
    }

    [Fact]
    public void SeatToldToRoll_EnlargesItsPanel_AndThePreviousOneShrinks()
    {
        Server server = Match();
        // Half a second after the start the hero's panel has grown to 1.2 in x and y while z stays
        // 1; SendNext(1) hands the turn to seat 1 and half a second later the two panels have
        // swapped sizes.
        Run(0.5f);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), HUD("Player_0/Player_0").localScale);
        server.SendNext(1);
        Run(0.5f);
        Assert.Equal(Vector3.one, HUD("Player_0/Player_0").localScale);
        Assert.Equal(new Vector3(1.2f, 1.2f, 1), HUD("Player_1/Player_1").localScale);
    }

    [Fact]
    public void TwoPieceRoom_IsLaidOutForTwo()
    {
        Match(planes: 4);
        Assert.True(Active("Player_0/Player_0/GameObject/State/Sprite_2"));
        // Match runs again in the same test, booting anew; the checks after it are for the
        // two-plane room: state sprites Sprite_2 and Sprite_3 hidden and the title label moved to
        // (-161.95, 28.4, 0).
        Match(planes: 2);
        Assert.False(Active("Player_0/Player_0/GameObject/State/Sprite_2"));
        Assert.False(Active("Player_3/Player_3/GameObject/State/Sprite_3"));
        Assert.Equal(new Vector3(-161.95f, 28.4f, 0), HUD("Player_0/Player_0/GameObject/Title/Label").localPosition);
    }

    [Fact]
    public void Finish_ShowsTheWinnerAfter2s_AndTheResultsAfter6_5s()
    {
        Server server = Match(planes: 2);
        server.SendFinish(1);
        // Run(1.9f) and Run(0.2f) bracket the 2 s mark at which the banner appears with yellow's
        // texture for seat 1.
        Run(1.9f);
        Assert.False(Active("GameOver/shengli"));
        Run(0.2f);
        Assert.True(Active("GameOver/shengli"));
        Assert.Equal("Win_Yellow", HUD("GameOver/shengli/shengji_donghua/shengliziyuan/shengli").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        Assert.Null(GameObject.Find("UI Root/BattleEndUI"));
        // Another 4.5 s brings the total to about 6.6 s, past 6.5 s, by which the results panel
        // exists under UI Root.
        Run(4.5f);
        Transform results = GameObject.Find("UI Root/BattleEndUI").transform;
        // One more frame before the labels are read: their text is expected a frame after the
        // panel is made.
        Time.Step(Frame);
        Assert.Equal("Yellow wins", results.Find("Title").GetComponent<UILabel>().text);
        Assert.Equal("Yellow: 2/2 planes home", results.Find("Row_1/Label").GetComponent<UILabel>().text);
        // Tapping close returns to the login scene at once, with no frame stepped.
        results.Find("CloseBtn").gameObject.SendMessage("OnClick");
        Assert.IsType<LoginScene>(Game.GetCurrentScene());
    }

    [Fact]
    public void Finish_WithTheWinnerUnknown_FallsBackToRed()
    {
        Server server = Match();
        // Seat 3 holds no player in this match of red and yellow, so red is used in both the
        // banner and the results title.
        server.SendFinish(3);
        Run(2.1f);
        Assert.Equal("Win_Red", HUD("GameOver/shengli/shengji_donghua/shengliziyuan/shengli").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        Run(4.5f);
        Time.Step(Frame);
        Assert.Equal("Red wins", GameObject.Find("UI Root/BattleEndUI/Title").GetComponent<UILabel>().text);
    }

    [Fact]
    public void HerosTurn_ShowsRoll_AndATapAsksTheServerToCast()
    {
        Server server = Match();
        Assert.True(Active("MyAction/Roll"));
        HUD("MyAction/Roll").gameObject.SendMessage("OnClick");
        Assert.False(Active("MyAction/Roll"));
        // Assert.Single fails on no request as well as on several, so the tap must send exactly
        // one cast request for seat 0.
        SOReqMsgTV request = Assert.Single(server.Requests);
        Assert.Equal(ZalnoMexMacros.ID_SO_REQUEST_CAST, request.iType);
        Assert.Equal(0, request.stValue.stRequestCast.chSeatID);
        // Passing the turn to seat 1 keeps the button hidden.
        server.SendNext(1);
        Assert.False(Active("MyAction/Roll"));
    }

    [Fact]
    public void ChoosingAPropTarget_MasksTheBoard_AndTappingTheMaskCancels()
    {
        Match();
        // Tapping the item button enters target choice: the mask shows, Roll hides and the hero's
        // panel render queue rises from 1000 to 2200; tapping the mask's button undoes all three
        // and clears the item's selected mark.
        HUD("MyAction/Item").gameObject.SendMessage("OnClick");
        Assert.True(Active("Mask"));
        Assert.False(Active("MyAction/Roll"));
        Assert.Equal(2200, HUD("Player_0").GetComponent<UIPanel>().startingRenderQueue);
        HUD("Mask/Btn").gameObject.SendMessage("OnClick");
        Assert.False(Active("Mask"));
        Assert.False(Active("MyAction/Item/Selected"));
        Assert.True(Active("MyAction/Roll"));
        Assert.Equal(1000, HUD("Player_0").GetComponent<UIPanel>().startingRenderQueue);
    }

    // An item refresh lays the props on their grids, skipping a position off the board; a full refresh clears the old.
    [Fact]
    public void ItemRefresh_LaysPropsOnTheirGrids_AndAFullRefreshClearsTheOld()
    {
        Server server = Match();
        // The radar at (99,99) is off the board and dropped, leaving the missile on grid 4_2; the
        // second full refresh replaces it with the radar on 6_2. Each refresh gets a frame before
        // the board is read.
        server.SendItemRefresh(ZalnoMexMacros.REFRESH_ALL, ZalnoMexMacros.EITEMW_ID_MISSILE, 4, 2, ZalnoMexMacros.EITEMW_ID_RADAR, 99, 99);
        Time.Step(Frame);
        Assert.Equal(new[] { "4_2/Prop_1010" }, Props());
        server.SendItemRefresh(ZalnoMexMacros.REFRESH_ALL, ZalnoMexMacros.EITEMW_ID_RADAR, 6, 2);
        Time.Step(Frame);
        Assert.Equal(new[] { "6_2/Prop_1020" }, Props());
    }

    static string[] Props()
    {
        // Each PropsController under the board as "grid name/prop name", in hierarchy order; the
        // prop object sits directly under its grid.
        return GameObject.Find("/Chessboard").GetComponentsInChildren<PropsController>().Select(p => p.transform.parent.name + "/" + p.name).ToArray();
    }

    // An item used on a player plays like a do-result: the target seat is tagged, its caught plane goes home,
    // and the seat told to roll gets the turn.
    [Fact]
    public void UseItem_TagsTheTarget_SendsItsPlaneHome_AndGivesTheTurn()
    {
        Server server = Match(planes: 2);
        // Yellow's plane 0 takes off to (14,2) and yellow gets the turn, so after 4 s the hero's
        // Roll is hidden.
        server.SendMove(1, 0, ENM_EVENT_ID.EVENT_PLANE_LANDOFF, 14, 2);
        server.SendNext(1);
        Run(4);
        Assert.False(Active("MyAction/Roll"));
        server.SendUseItem(0, ZalnoMexMacros.EITEMW_ID_SUPER_MISSILE, 1, 0, 15, 0);
        Assert.Equal("Super Missile hits Yellow", Label("Prop/Tag"));
        // Four seconds after the hit the target plane stands at (7,0,-8) and the hero has the turn
        // again.
        Run(4);
        Assert.Equal(new Vector3(7, 0, -8), GameObject.Find("Plane_1_0").transform.position);
        Assert.True(Active("MyAction/Roll"));
    }

    // The start's seat to roll reaches the camera once the battle view has started: a hero who rolls first gets the 3D view.
    [Fact]
    public void AHeroWhoRollsFirst_GetsThe3DView()
    {
        Match();
        // One second after the start the camera is at the same 3D pose CameraTests checks as
        // ThreeDPos.
        Run(1);
        Assert.True(Vector3.Distance(new Vector3(7.35f, 8.57f, 7.09f), CameraController.GetInstance().MainCamera.transform.position) < 0.01f);
    }

    [Fact]
    public void ReportEvent_FillsAnEventReportThatTSDKKeeps()
    {
        // No boot is needed: the report is read back as the last entry of TSDKApi.Reports, with 7
        // as RetCode, "buy vip" as CodeMsg and "x" as ExtendMsg.
        TSDKService.ReportEvent((uint)TSDKService.RptCmd.RPT_CMD_ACTION, (ushort)TSDKService.RptAction.RPT_ACT_BUY_VIP, 0, 7, "buy vip", "", "x");
        TSDKEventReport report = TSDKApi.Reports[TSDKApi.Reports.Count - 1];
        Assert.Equal((int)TSDKService.RptCmd.RPT_CMD_ACTION, report.EventType);
        Assert.Equal((int)TSDKService.RptAction.RPT_ACT_BUY_VIP, report.EventId);
        Assert.Equal(7, report.RetCode);
        Assert.Equal("buy vip", report.CodeMsg);
        Assert.Equal("x", report.ExtendMsg);
    }
}
