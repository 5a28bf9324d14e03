/*
 * Declares shared enums and delegate signatures with no behaviour: view lifecycle events, model
 * states, a callback that receives an opened window's GameObject with its ResourceLoadParam, a
 * callback taking one object parameter, and sound identifiers.
 */
using ZalroRen.Res;
using UnityEngine;

namespace PeldeRia
{
    public enum IViewListenerEventType
    {
        /// <summary>
        /// Starting at 1 makes the members run 1 to 5, so the default value 0 is not a named event.
        /// </summary>
        OnViewInited = 1,
        OnViewStart,
        OnViewEnable,
        OnViewDisable,
        OnViewDestroy
    }

    public enum ModelState
    {
        WatingInited,
        Background,
        Active,
        InActive,
        WatingDestroy
    }

    public delegate void OpenWindowCallBack(GameObject view, ResourceLoadParam param);

    public delegate void ScreenTagDel(object varParam);

    public enum UISoundEnum
    {
        None,
        Click,
        CountDown,
        Dice,
        DiceNumber,
        Finding,
        FirstHand,
        MyTurn,
        Roll,
        VS,
        Close,
        Award,
        ClickGameMode,
        Settlement,
        Money
    }
}
