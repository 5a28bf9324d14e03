/*
 * Battle notices that a scene sends to its handlers through SendSceneEvent.
 */
namespace PeldeRia
{
    public enum SceneEventType
    {
        SE_Battle_Notify_WhoRollDice,
        SE_Battle_Notify_PlaneArrive,
        SE_Battle_Notify_PlaneAnimaionEnd,
        SE_Battle_Notify_Reconnection,
        SE_Battle_Notify_GameOver
    }
}
