/*
 * Drives the rules, VIP and launch-hint windows and the in-game purchase flow through the Apollo
 * account and pay services and the TSDK report list. Boot picks the signed-in platform and whether
 * a payment succeeds, clears earlier pay handlers and reports, then starts the main service;
 * Dispose puts sign-in and billing back afterwards. The helpers open a window and step one frame,
 * tap buttons by sending OnClick, and read labels and active flags by path below the view. Pay
 * answers and window closing take effect on a later frame.
 */
using System.Collections.Generic;
using Apollo;
using BELRODEX;
using PeldeRia;
using TSDK;
using UnityEngine;

public class WindowTests : System.IDisposable
{
    const float Frame = 1f / 30f;

    // Other classes' tests find the sign-in and billing as they start: signed out, unpaid.
    public void Dispose()
    {
        IApollo.Instance.GetAccountService().Logout();
        ApolloPayService.Instance.Paid = false;
        ApolloPayService.Instance.ClearPayEvent();
    }

    static BELRODEXMainService Boot(ApolloPlatform platform = ApolloPlatform.None, bool paid = false)
    {
        Time.Reset();
        IApolloAccountService account = IApollo.Instance.GetAccountService();
        // Signing out first makes every test start signed out whatever an earlier one left; a
        // login with a fixed open id follows only for a real platform.
        account.Logout();
        if (platform != ApolloPlatform.None)
        {
            account.Login(platform, "open-1");
        }
        // Paid decides the pay answer: the unpaid tests see Cancel, the paid ones a zero return
        // code.
        ApolloPayService.Instance.Paid = paid;
        ApolloPayService.Instance.ClearPayEvent();
        // Cleared so Assert.Single sees only this test's reports.
        TSDKApi.Reports.Clear();
        return new GameObject("Boot").AddComponent<BELRODEXMainService>();
    }

    static Transform Open(string key)
    {
        GameObject view = WindowManager.GetSingleton().OpenWindow(key, null, null);
        // One frame is stepped before the view is handed back, so assertions see the window after
        // its first update.
        Time.Step(Frame);
        return view.transform;
    }

    static Transform OpenVip(int type)
    {
        GameObject view = WindowManager.GetSingleton().OpenWindow(UI_VIP.VIEW_KEY, null, null);
        // Init runs before that first frame, so the chosen type decides the starting tab.
        view.GetComponent<UI_VIP>().Init(type);
        Time.Step(Frame);
        return view.transform;
    }

    // A tap as NGUI sends it; the frame after it is the caller's.
    static void Tap(Transform view, string path)
    {
        view.Find(path).gameObject.SendMessage("OnClick");
    }

    static bool Closes(Transform view, string path)
    {
        Tap(view, path);
        Time.Step(Frame);
        // A destroyed window's Transform compares equal to null under Unity's ==, so true means
        // the tap closed it within one frame.
        return view == null;
    }

    static string Text(Transform view, string path)
    {
        return view.Find(path).GetComponent<UILabel>().text;
    }

    static bool Shown(Transform view, string path)
    {
        // activeSelf reads only the object's own flag, not whether its parents are active.
        return view.Find(path).gameObject.activeSelf;
    }

    static Transform Dialog(string key)
    {
        // Looks the dialog up under UI Root by the part of the key after its last '/':
        // UI/None/Nothing gives UI Root/Nothing, and a key with no '/' has LastIndexOf -1, so
        // Substring(0) keeps it whole. Returns null when nothing active matches.
        return GameObject.Find("UI Root/" + key.Substring(key.LastIndexOf('/') + 1))?.transform;
    }

    // The order's tier comes back with the billing answer; the test listens after the window did.
    static ApolloPayResponseInfo Answer()
    {
        ApolloPayResponseInfo answer = null;
        // The answer is caught only if it is raised during the single frame stepped here;
        // otherwise null comes back.
        ApolloPayService.Instance.PayEvent += r => answer = (ApolloPayResponseInfo)r;
        Time.Step(Frame);
        return answer;
    }

    [Fact]
    public void RulesWindowListsBothModesAndItsTabsAndCloseWork()
    {
        Boot();
        Transform view = Open(UI_Rule.VIEW_KEY);

        Assert.Equal("Classic", Text(view, "RuleDescription/Tab1/Label"));
        Assert.Equal("Millionaire", Text(view, "RuleDescription/Tab2/Label"));
        Assert.True(Shown(view, "RuleDescription/Tab1/Tab1/Sprite"));
        Assert.Equal("Start", Text(view, "Mode_1/ClassicMode/101/Label_Two"));
        Assert.StartsWith("Each roll moves", Text(view, "Mode_1/ClassicMode/102/Label_Three"));
        Assert.Equal("Items", Text(view, "Mode_2/ClassicMode/201/Label_Two"));
        Assert.Equal("Win", Text(view, "Mode_2/ClassicMode/204/Label_Two"));
        // Each row sits its description height (48) plus 40 below the one before.
        Assert.Equal(new Vector3(0, -88, 0), view.Find("Mode_1/ClassicMode/102").localPosition);
        // Row 204 is the fourth row of mode 2, three 88-unit steps below the first: 3 × 88 = 264.
        Assert.Equal(new Vector3(0, -264, 0), view.Find("Mode_2/ClassicMode/204").localPosition);
        // The clone template row stays hidden, and with Tab1 selected at start the Millionaire
        // notice and the mode 2 rows are hidden too.
        Assert.False(Shown(view, "Mode_1/ClassicMode/clone"));
        Assert.False(Shown(view, "MillionaireMode"));
        Assert.False(Shown(view, "Mode_2"));

        // Each tab shows its own mode only.
        Tap(view, "RuleDescription/Tab2");
        Assert.True(Shown(view, "Mode_2"));
        Assert.False(Shown(view, "Mode_1"));
        Assert.True(view.Find("RuleDescription/Tab2").GetComponent<UIToggle>().value);
        Assert.False(view.Find("RuleDescription/Tab1").GetComponent<UIToggle>().value);
        Tap(view, "RuleDescription/Tab1");
        Assert.True(Shown(view, "Mode_1"));
        Assert.False(Shown(view, "Mode_2"));

        Assert.True(Closes(view, "CloseBtn"));
    }

    [Fact]
    public void AModeWithoutRulesShowsTheNoticeInsteadOfRows()
    {
        Boot();
        // GetConfigData hands back the list the window reads, so removing mode 2 here changes what
        // it builds; the finally puts the entry back for later tests.
        List<RuleConfigData> data = RuleConfig.getSingle().GetConfigData();
        RuleConfigData millionaire = data.Find(d => d.modeid == 2);
        data.Remove(millionaire);
        try
        {
            Transform view = Open(UI_Rule.VIEW_KEY);

            // With no mode 2 rows the notice is shown and no row 201 is built, while mode 1 rows
            // are built as usual.
            Assert.True(Shown(view, "MillionaireMode"));
            Assert.Equal("There are no rules for this mode yet.", Text(view, "MillionaireMode/Label_Three"));
            Assert.False(Shown(view, "Mode_2"));
            Assert.False(Shown(view, "Label_One"));
            Assert.Null(view.Find("Mode_2/ClassicMode/201"));
            Assert.Equal("Start", Text(view, "Mode_1/ClassicMode/101/Label_Two"));

            // Selecting Tab1 brings back Label_One and hides the notice.
            Tap(view, "RuleDescription/Tab1");
            Assert.True(Shown(view, "Label_One"));
            Assert.False(Shown(view, "MillionaireMode"));
        }
        finally
        {
            data.Add(millionaire);
        }
    }

    [Fact]
    public void VipWindowOpensOnItsTypeAndAnUnpaidPurchaseIsOnlyReported()
    {
        Boot(ApolloPlatform.QQ);
        Transform view = OpenVip(2);

        Assert.Equal("Membership", Text(view, "Bg/Label"));
        Assert.Equal("Super Member", Text(view, "RuleDescription/Tab2/Label (1)"));
        Assert.True(view.Find("RuleDescription/Tab2").GetComponent<UIToggle>().value);
        Assert.Equal("The Super Member badge beside your name", Text(view, "Model2/Label_Two"));
        Assert.Equal("10 free item draws", Text(view, "Model2/Label_Four"));
        Assert.Equal("*3888", Text(view, "Model2/Right/Right_Bottom/Icon/Label"));
        Assert.False(Shown(view, "Model2/Right/Right_Top/Diamond"));
        Assert.Equal("Renew Super Member", Text(view, "VIPBtn_Chao/Label"));

        Tap(view, "VIPBtn_Chao");
        // Nothing is reported on the tap itself; after the next frame the answer comes back as
        // Cancel, because Boot left the purchase unpaid.
        Assert.Empty(TSDKApi.Reports);
        Time.Step(Frame);

        TSDKEventReport report = Assert.Single(TSDKApi.Reports);
        Assert.Equal((int)Protocol.TSDKService.RptAction.RPT_ACT_BUY_VIP, report.EventId);
        Assert.Equal((int)ApolloPayRet.Cancel, report.RetCode);
        Assert.Equal("buy vip callback,result is Cancel", report.CodeMsg);
        // An unpaid purchase shows no success tip.
        Assert.Null(Dialog(WindowManager.SMALL_TIPS_KEY));

        Assert.True(Closes(view, "CloseBtn"));
    }

    [Theory]
    [InlineData(0, "RuleDescription/Tab1", "VIPBtn/Label", "Join", "VIPBtn", "LTMCLUB")]
    [InlineData(1, "RuleDescription/Tab1", "VIPBtn/Label", "Renew", "VIPBtn", "LTMCLUB")]
    [InlineData(2, "RuleDescription/Tab2", "VIPBtn_Chao/Label", "Renew Super Member", "VIPBtn_Chao", "CJCLUBT")]
    public void EachVipTypeSelectsItsTabButtonTextAndTier(int type, string tab, string label, string text, string button, string tier)
    {
        Boot(ApolloPlatform.Wechat);
        Transform view = OpenVip(type);

        Assert.True(view.Find(tab).GetComponent<UIToggle>().value);
        Assert.Equal(text, Text(view, label));
        // Types 0 and 1 both open Tab1 with its Model1 panel; type 2 opens Tab2 with Model2.
        string model = tab.EndsWith("1") ? "Model1" : "Model2";
        Assert.Equal("Privileges", Text(view, model + "/Left_Top/Label"));

        Tap(view, button);
        // The tier string comes back in the answer's extendInfo.
        Assert.Equal(tier, Answer().extendInfo);
    }

    [Fact]
    public void TheTierPaidFollowsTheLastShownTabNotTheButton()
    {
        Boot(ApolloPlatform.QQ);
        Transform view = OpenVip(2);

        // Switching to Tab1 shows the Model1 price and the Join label, and tapping the other tab's
        // button still pays the Model1 tier.
        Tap(view, "RuleDescription/Tab1");
        Assert.Equal("*1888", Text(view, "Model1/Right/Right_Bottom/Icon/Label"));
        Assert.Equal("Join", Text(view, "VIPBtn/Label"));
        Tap(view, "VIPBtn_Chao");
        Assert.Equal("LTMCLUB", Answer().extendInfo);

        Tap(view, "RuleDescription/Tab2");
        // Back on Tab2, VIPBtn pays the Tab2 tier.
        Tap(view, "VIPBtn");
        Assert.Equal("CJCLUBT", Answer().extendInfo);
    }

    [Fact]
    public void APaidVipPurchaseShowsTheSuccessTip()
    {
        Boot(ApolloPlatform.QQ, paid: true);
        Transform view = OpenVip(1);

        Tap(view, "VIPBtn");
        // The frame after the tap delivers the paid answer, which opens the success tip and writes
        // a zero-code report.
        Time.Step(Frame);

        Assert.Equal("Pay Success !", Text(Dialog(WindowManager.SMALL_TIPS_KEY), "Label"));
        Assert.Equal(0, Assert.Single(TSDKApi.Reports).RetCode);
    }

    [Fact]
    public void APaidDiamondPurchaseAddsTheDiamondsAndRefreshesTheCurrency()
    {
        Boot(ApolloPlatform.Wechat, paid: true);
        PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum = 5;
        int refreshes = 0;
        EventDelegate onRefresh = e => refreshes++;
        // NetWorkEventManager is shared across tests, so the handler is removed in finally even
        // when an assertion fails.
        NetWorkEventManager.GetSingleton().RegisterNetWorkEvent(NetWorkEventType.NE_NotifyBeanAndDiamond, onRefresh);
        try
        {
            PayInterface.GetSingle().GameCurrencyPay(new PayInfo { saveValue = "60" });
            // Nothing is credited until the answer comes on the next frame: 5 + 60 gives 65 along
            // with one currency refresh.
            Assert.Equal(5, PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
            Time.Step(Frame);

            Assert.Equal(65, PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
            Assert.Equal(1, refreshes);
            TSDKEventReport report = Assert.Single(TSDKApi.Reports);
            Assert.Equal((int)Protocol.TSDKService.RptAction.RPT_ACT_BUY_DIAMOND, report.EventId);
            Assert.Equal(0, report.RetCode);
        }
        finally
        {
            NetWorkEventManager.GetSingleton().UnRegisterNetWorkEvent(NetWorkEventType.NE_NotifyBeanAndDiamond, onRefresh);
        }
    }

    [Fact]
    public void AnUnpaidDiamondPurchaseAddsNothing()
    {
        Boot(ApolloPlatform.QQ);
        PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum = 5;

        PayInterface.GetSingle().GameCurrencyPay(new PayInfo { saveValue = "60" });
        Time.Step(Frame);

        Assert.Equal(5, PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
        // The unpaid answer is still reported, with the Cancel code, and raises no confirm dialog.
        Assert.Equal((int)ApolloPayRet.Cancel, Assert.Single(TSDKApi.Reports).RetCode);
        Assert.Null(Dialog(WindowManager.CONFIRM_DIALOG_KEY));
    }

    [Fact]
    public void ADiamondPurchaseWithoutSignInAsksToSignInAgainAndOkLogsOut()
    {
        BELRODEXMainService service = Boot();
        GameScene login = Game.GetCurrentScene();
        int logouts = 0;
        PlayerManager.GetSingleton().pHero.RegisterPlayerEvent(PlayerEventType.PE_NotifyUserLogout, e => logouts++);

        PayInterface.GetSingle().GameCurrencyPay(new PayInfo { saveValue = "60" });
        // Without a sign-in the confirm dialog is there at once, before any frame, with only an Ok
        // button.
        Transform dialog = Dialog(WindowManager.CONFIRM_DIALOG_KEY);
        Assert.Equal("Your sign-in has expired. Please sign in again.", Text(dialog, "Label"));
        Assert.False(Shown(dialog, "CancelBtn"));
        Time.Step(Frame);
        Time.Step(Frame);
        // Two frames on, no purchase has been reported.
        Assert.Empty(TSDKApi.Reports);

        // Ok closes the dialog, raises one logout event on the hero and switches to a new
        // LoginScene instance, not the one booted.
        Assert.True(Closes(dialog, "OkBtn"));
        Assert.Equal(1, logouts);
        Assert.IsType<LoginScene>(Game.GetCurrentScene());
        Assert.NotSame(login, Game.GetCurrentScene());
    }

    [Fact]
    public void ASignInLostBeforeTheAnswerAsksToSignInAgain()
    {
        Boot(ApolloPlatform.QQ, paid: true);
        PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum = 0;

        PayInterface.GetSingle().GameCurrencyPay(new PayInfo { saveValue = "60" });
        // Signing out between the request and its answer turns even a paid purchase into no
        // diamonds and the sign-in dialog.
        IApollo.Instance.GetAccountService().Logout();
        Time.Step(Frame);

        Assert.Equal(0, PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
        Assert.NotNull(Dialog(WindowManager.CONFIRM_DIALOG_KEY));
    }

    [Theory]
    [InlineData(ApolloPlatform.QQ, true, false, "注：通过QQ->动态->游戏 找到游戏中心启动可享受特权。当日生效")]
    [InlineData(ApolloPlatform.Wechat, false, true, "注：通过微信->发现->游戏 找到游戏中心启动可享受特权。当日生效")]
    [InlineData(ApolloPlatform.None, true, true, null)]
    public void TheLaunchHintFollowsTheLoginType(ApolloPlatform platform, bool qq, bool wechat, string hint)
    {
        Boot(platform);
        Transform view = Open(UI_WXVIP.VIEW_KEY);

        // Signed out, both platform icons show and the hint is hidden; otherwise only the
        // signed-in platform's icon shows, with that platform's hint text.
        Assert.Equal(qq, Shown(view, "Center/Left/QQ"));
        Assert.Equal(wechat, Shown(view, "Center/Left/Wechat"));
        Assert.Equal(hint != null, Shown(view, "Center/Hint"));
        if (hint != null)
        {
            Assert.Equal(hint, Text(view, "Center/Hint"));
        }

        Assert.True(Closes(view, "Bg/Close"));
    }
}
