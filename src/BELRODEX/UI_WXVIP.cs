/*
 * Shows a VIP hint panel that depends on the platform. On Start it shows the QQ or WeChat section
 * under Center/Left according to the login type and wires the close button. It then sets the
 * optional HintText to a launch hint for that platform, or hides the hint for any other login
 * type. Closing the panel destroys its window through WindowManager by VIEW_KEY.
 */
using UnityEngine;
using PeldeRia;
using BELRODEX.UIController;
namespace BELRODEX {
public class UI_WXVIP : MonoBehaviour {

    public static string VIEW_NAME = "WXVIP_UI";
    public static string VIEW_KEY
    {
        get { return "UI/Scene_VIP" + "/" + "WXVIP_UI"; }
    }

    /// <summary>
    /// May be left unassigned; the hint step in Start is then skipped.
    /// </summary>
    public UILabel HintText;

    void Start()
    {
        InitView();
        InitBtn();
        if (HintText)
        {
            LoginType type = PlayerLoginDataMgr.GetInstance().GetLoginType();
            switch (type)
            {
                case LoginType.LoginByQQ:
                    HintText.text = "注：通过QQ->动态->游戏 找到游戏中心启动可享受特权。当日生效";
                    break;
                case LoginType.LoginByWeiXin:
                    HintText.text = "注：通过微信->发现->游戏 找到游戏中心启动可享受特权。当日生效";
                    break;
                default:
                    HintText.gameObject.SetActive(false);
                    break;
            }
        }
    }

    void InitView()
    {
        LoginType type = PlayerLoginDataMgr.GetInstance().GetLoginType();
        // Any other login type leaves both sections as the prefab set them.
        switch (type)
        {
            case LoginType.LoginByQQ:
                UIHelper.SetActiveState(transform, "Center/Left/QQ", true);
                UIHelper.SetActiveState(transform, "Center/Left/Wechat", false);
                break;
            case LoginType.LoginByWeiXin:
                UIHelper.SetActiveState(transform, "Center/Left/QQ", false);
                UIHelper.SetActiveState(transform, "Center/Left/Wechat", true);
                break;
        }
    }

    void InitBtn()
    {
        UIHelper.SetButtonEvent(transform, "Bg/Close", new UIEventListener.VoidDelegate(CloseBtn));
    }

    private void CloseBtn(GameObject varObj)
    {
        WindowManager.GetSingleton().DestoryWidowByName(VIEW_KEY);
    }
}
}
