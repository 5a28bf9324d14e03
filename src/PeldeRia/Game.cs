/*
 * Returns the main service's current scene, or null while no main service exists.
 */
namespace PeldeRia
{
    public static class Game
    {
        public static GameScene GetCurrentScene()
        {
            BELRODEXMainService tempService = BELRODEXMainService.GetSingleton();
            if (tempService == null)
            {
                return null;
            }
            return tempService.pCurrentScene;
        }
    }
}
