/*
 * Drives a VIP purchase panel. Start is empty, so the panel stays blank until Init is called with
 * a VIP type. Init fills the fixed labels, selects the tab that matches the type and wires the
 * buttons. Clicking a tab calls Model_1 or Model_2, which redraw that tab's texts and prices and,
 * through SecondSetVIPType, set the IsVIP flag and the caption of the purchase button. The
 * purchase buttons read IsVIP to choose one of two service codes, then pass a monthly payment
 * request to PayInterface.
 */
using UnityEngine;
using PeldeRia;

using BELRODEX.UIController;

namespace BELRODEX {
public class UI_VIP : MonoBehaviour {

	public static string  VIEW_NAME       = "UI_VIP" ;
	/// <summary>
	/// Key that CloseBtn passes to WindowManager to destroy this window; it is the scene folder
	/// joined to the view name.
	/// </summary>
	public static string  VIEW_KEY 	{
		get { return  "UI/Scene_VIP" + "/" +"UI_VIP" ; }
	}
	
    /// <summary>
    /// Assigned only in PayVIPBtn, just before the payment request is built.
    /// </summary>
    private string mServiceCode;
    private string mServiceName;

    /// <summary>
    /// False after the Tab1 model is drawn and true after Model_2 for the handled types; PayVIPBtn
    /// uses it to pick the service code.
    /// </summary>
    private bool IsVIP = false;

    /// <summary>
    /// Set by Init. Values at or below 0, 1 and 2 each take their own branch in SetVIPType and
    /// SecondSetVIPType; any other value leaves the tabs, captions and IsVIP untouched.
    /// </summary>
    private int mVIPType;

	void Start()
	{

	}

	/// <summary>
	/// The type must be stored first, because SetVIPType, reached through InitLabel, branches on
	/// it.
	/// </summary>
	public void Init(int varVIPType)
    {
        mVIPType = varVIPType;

        InitLabel();
        InitBtnEvent();
    }

    void InitLabel()
    {
        UIHelper.SetLabelText(transform, "Bg/Label", Localization.Get("VIP text 1"));

        UIHelper.SetLabelText(transform, "RuleDescription/Tab1/Label", Localization.Get("VIP text 2"));
        UIHelper.SetLabelText(transform, "RuleDescription/Tab2/Label", Localization.Get("VIP text 3"));

        // Each tab also has a second label, and it gets the same two localized strings.
        UIHelper.SetLabelText(transform, "RuleDescription/Tab1/Label (1)", Localization.Get("VIP text 2"));
        UIHelper.SetLabelText(transform, "RuleDescription/Tab2/Label (1)", Localization.Get("VIP text 3"));

        // Runs before InitBtnEvent, so the tab chosen here is drawn by direct calls rather than by
        // click events.
        SetVIPType();
    }
    void InitBtnEvent()
    {
        UIHelper.SetButtonEvent(transform, "CloseBtn", new UIEventListener.VoidDelegate(CloseBtn));

        //Model_1
        UIHelper.SetButtonEvent(transform, "RuleDescription/Tab1", new UIEventListener.VoidDelegate(Model_1));
        //Model_2
        UIHelper.SetButtonEvent(transform, "RuleDescription/Tab2", new UIEventListener.VoidDelegate(Model_2));
        //开通按钮
        UIHelper.SetButtonEvent(transform, "VIPBtn", new UIEventListener.VoidDelegate(PayVIPBtn));
        // Both purchase buttons share one handler, so the offer bought depends on IsVIP and not on
        // which button was pressed.
        UIHelper.SetButtonEvent (transform, "VIPBtn_Chao", new UIEventListener.VoidDelegate (PayVIPBtn));
    }

    private void CloseBtn(GameObject varObj)
    {
        WindowManager.GetSingleton().DestoryWidowByName(VIEW_KEY);
    }

    //会员
    void Model_1(GameObject varObj)
    {
        // Called first, so that IsVIP and the VIPBtn caption switch to this tab before its texts
        // are drawn.
        SecondSetVIPType(false);

        UIHelper.SetLabelText(transform, "Model1/Left_Top/Label", Localization.Get("VIP text 4"));

        UIHelper.SetLabelText(transform, "Model1/Right/Right_Top/Label", Localization.Get("VIP text 5"));
        UIHelper.SetLabelText(transform, "Model1/Right/Right_Bottom/Label", Localization.Get("VIP text 6"));

        UIHelper.SetLabelText(transform, "Model1/Label_One", Localization.Get("VIP text 10"));

        // The same format templates are used by both tabs; this tab passes text 14 into them, and
        // Model_2 passes text 15.
        string two = string.Format(Localization.Get("VIP text 11"), Localization.Get("VIP text 14"));
        UIHelper.SetLabelText(transform, "Model1/Label_Two", two);

        string three = string.Format(Localization.Get("VIP text 12"), Localization.Get("VIP text 14"));
        UIHelper.SetLabelText(transform, "Model1/Label_Three", three);

        // The count inserted into VIP text 13; Model_2 puts 10 in the same slot.
        int free = 5;
        string four = string.Format(Localization.Get("VIP text 13"), free.ToString());
        UIHelper.SetLabelText(transform, "Model1/Label_Four", four);



        // Prices are fixed literals shown as they are. In the top row the Diamond node is hidden;
        // the bottom row shows both the cost and the amount.
        string old = "*1288";
        UIHelper.SetLabelText(transform, "Model1/Right/Right_Top/Icon/Label", old);
        UIHelper.SetActiveState(transform, "Model1/Right/Right_Top/Diamond", false);

        string cost = "*1888";
        string icon = "*30";
        UIHelper.SetLabelText(transform, "Model1/Right/Right_Bottom/Icon/Label", cost);
        UIHelper.SetLabelText(transform, "Model1/Right/Right_Bottom/Diamond/Label", icon);

        
    }

    //超级会员
    void Model_2(GameObject varObj)
    {
        SecondSetVIPType(true);

        UIHelper.SetLabelText(transform, "Model2/Left_Top/Label", Localization.Get("VIP text 4"));

        UIHelper.SetLabelText(transform, "Model2/Right/Right_Top/Label", Localization.Get("VIP text 5"));
        UIHelper.SetLabelText(transform, "Model2/Right/Right_Bottom/Label", Localization.Get("VIP text 6"));

        UIHelper.SetLabelText(transform, "Model2/Label_One", Localization.Get("VIP text 10"));

        string two = string.Format(Localization.Get("VIP text 11"), Localization.Get("VIP text 15"));
        UIHelper.SetLabelText(transform, "Model2/Label_Two", two);

        string three = string.Format(Localization.Get("VIP text 12"), Localization.Get("VIP text 15"));
        UIHelper.SetLabelText(transform, "Model2/Label_Three", three);

        int free = 10;
        string four = string.Format(Localization.Get("VIP text 13"), free.ToString());
        UIHelper.SetLabelText(transform, "Model2/Label_Four", four);



        string old = "*2588";
        UIHelper.SetLabelText(transform, "Model2/Right/Right_Top/Icon/Label", old);
        UIHelper.SetActiveState(transform, "Model2/Right/Right_Top/Diamond", false);

        // The same layout as Model_1, with larger fixed values.
        string cost = "*3888";
        string icon = "*68";
        UIHelper.SetLabelText(transform, "Model2/Right/Right_Bottom/Icon/Label", cost);
        UIHelper.SetLabelText(transform, "Model2/Right/Right_Bottom/Diamond/Label", icon);
    }

    //开通按钮事件
    void PayVIPBtn(GameObject varObj)
    {
        // When IsVIP is false (Tab1 was drawn last, or no tab), the first service code is used;
        // when it is true, the second.
        if (!IsVIP)
        {
            mServiceCode = "LTMCLUB";
            mServiceName = "会员";
        }
        else
        {
            mServiceCode = "CJCLUBT";
            mServiceName = "超级会员";
        }

        // Created fresh here; only its OpenId is read, and it goes into the request.
        Apollo.ApolloAccountInfo varInfo = new Apollo.ApolloAccountInfo();
        Apollo.Pay4MonthInfo monthInfo = new Apollo.Pay4MonthInfo();
        monthInfo.serviceCode = mServiceCode;
        monthInfo.serviceName = mServiceName;
        monthInfo.remark = "aid=mvip.yx.inside.hlfxq_YOUR_APP_ID";
        monthInfo.serviceType = Apollo.APO_PAY_MONTH_TYPE.APO_SERVICETYPE_NORMAL;
        monthInfo.autoPay = 0;
        // A WeChat login gives zone "1"; every other login type gives "2".
        if (PlayerLoginDataMgr.GetInstance().GetLoginType() == LoginType.LoginByWeiXin)
        {
            monthInfo.zoneId = "1";
        }
        else
        {
            monthInfo.zoneId = "2";
        }

        monthInfo.offerId = "YOUR_OFFER_ID";
        monthInfo.unit = "个月";
        monthInfo.saveValue = "1";
        monthInfo.valueChangeable = 1;
        monthInfo.openId = varInfo.OpenId;
        monthInfo.sessionId = "wechatid";
        monthInfo.sessionType = "wc_actoken";
        if (mVIPType == 2)
        {
            monthInfo.coinIcon = Apollo.ApolloAndroidResTools.GetResID("qq_svip", "drawable");
        }
        else if (mVIPType == 1)
        {
            monthInfo.coinIcon = Apollo.ApolloAndroidResTools.GetResID("qq_vip", "drawable");
        }
        monthInfo.coinIcon = Apollo.ApolloAndroidResTools.GetResID("qq_vip", "drawable");
        monthInfo.isShowNum = 1;
        monthInfo.isShowListOtherNum = 1;

        // The filled request goes to PayInterface, and nothing here waits for a result or handles
        // one.
        PayInterface.GetSingle().VipPrerogativePay(monthInfo);

    }

    //设置VIP状态
    void SetVIPType()
    {
        // Each branch turns on the matching tab's UIToggle, but only if both the node and the
        // component exist. It then calls that tab's Model method directly with null; those methods
        // never read the argument.
        if (mVIPType <= 0)
        {
            //Reset Toggle
            Transform varTog1 = transform.Find("RuleDescription/Tab1");
            if (varTog1 != null)
            {
                UIToggle tgg = varTog1.GetComponent("UIToggle") as UIToggle;
                if (tgg != null)
                {
                    tgg.value = true;
                }
            }

            Model_1(null);

            // Sets the same VIPBtn caption that SecondSetVIPType has just written for this type:
            // text 8 for types at or below 0, and text 16 for type 1.
            UIHelper.SetLabelText(transform, "VIPBtn/Label", Localization.Get("VIP text 8"));
        }
        else if (mVIPType == 1)
        {

            //会员
            Transform varTog1 = transform.Find("RuleDescription/Tab1");
            if (varTog1 != null)
            {
                UIToggle tgg = varTog1.GetComponent("UIToggle") as UIToggle;
                if (tgg != null)
                {
                    tgg.value = true;
                }
            }

            Model_1(null);



            UIHelper.SetLabelText(transform, "VIPBtn/Label", Localization.Get("VIP text 16"));
        }
        else if (mVIPType == 2)
        {
            //超级会员
            Transform varTog2 = transform.Find("RuleDescription/Tab2");
            if (varTog2 != null)
            {
                UIToggle tgg = varTog2.GetComponent("UIToggle") as UIToggle;
                if (tgg != null)
                {
                    tgg.value = true;
                }
            }
            Model_2(null);
            // Type 2 writes text 7 to the super-VIP button caption, the value
            // SecondSetVIPType(true) has already set.
            UIHelper.SetLabelText(transform, "VIPBtn_Chao/Label", Localization.Get("VIP text 7"));
        }

    }


    /// <summary>
    /// varBool is false for Tab1 and true for Tab2. For types at or below 0, 1 and 2, IsVIP ends up
    /// equal to varBool and one caption is updated; for any other type the method does nothing.
    /// </summary>
    void SecondSetVIPType(bool varBool)
    {
        if (varBool == false)
        {

            if (mVIPType <= 0)
            {
                IsVIP = false;
                UIHelper.SetLabelText(transform, "VIPBtn/Label", Localization.Get("VIP text 8"));
            }
            else if (mVIPType == 1)
            {
                IsVIP = false;
                UIHelper.SetLabelText(transform, "VIPBtn/Label", Localization.Get("VIP text 16"));
            }
            else if (mVIPType == 2)
            {
                // On Tab1, type 2 shows text 8, the same caption used when there is no type.
                IsVIP = false;
                UIHelper.SetLabelText(transform, "VIPBtn/Label", Localization.Get("VIP text 8"));
            }
        }
        else
        {
            if (mVIPType <= 0)
            {
                IsVIP = true;
                //开通超级会员
                UIHelper.SetLabelText(transform, "VIPBtn_Chao/Label", Localization.Get("VIP text 9"));

            }
            else if (mVIPType == 1)
            {
                IsVIP = true;
                //开通超级会员
                UIHelper.SetLabelText(transform, "VIPBtn_Chao/Label", Localization.Get("VIP text 9"));

            }
            else if (mVIPType == 2)
            {
                IsVIP = true;
                //续费超级会员
                UIHelper.SetLabelText(transform, "VIPBtn_Chao/Label", Localization.Get("VIP text 7"));

            }
        }
    }
}
}
