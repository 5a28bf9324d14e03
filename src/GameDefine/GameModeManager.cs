namespace GameDefine
{
    /// <summary>The game mode of the match being played (a room of the room config).</summary>
    public class GameModeManager
    {
        private static GameModeManager mSingleton;

        public int mGameModeId;

        public static GameModeManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new GameModeManager();
            }
            return mSingleton;
        }
    }
}
