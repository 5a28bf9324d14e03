/*
 * Scenes the main service can switch to with GotoScene.
 */
namespace PeldeRia
{
    public enum BELRODEXSceneType
    {
        LoginScene,
        BattleScene
    }
}
