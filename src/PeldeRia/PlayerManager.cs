/*
 * A holder, created on first access, for the hero and the list of seated players. The battle scene
 * empties the list when it is left, while pHero stays.
 */
using System.Collections.Generic;

namespace PeldeRia
{
    /// <summary>
    /// The local player (pHero, made by the login scene) and the players seated in the match.
    /// </summary>
    public class PlayerManager
    {
        private static PlayerManager mSingleton;

        private List<Player> mPlayers = new List<Player>();

        public static PlayerManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new PlayerManager();
            }
            return mSingleton;
        }

        public Player pHero { get; set; }

        public void AddPlayer(Player varPlayer)
        {
            mPlayers.Add(varPlayer);
        }

        /// <summary>
        /// Linear search that returns the first player with the seat, or null; a duplicate seat
        /// hides any later player with it.
        /// </summary>
        public Player GetPlayerBySeatID(int varSeatID)
        {
            for (int i = 0; i < mPlayers.Count; i++)
            {
                if (mPlayers[i].pPlayerData.seatId == varSeatID)
                {
                    return mPlayers[i];
                }
            }
            return null;
        }

        public void RemoveAllPlayer()
        {
            mPlayers.Clear();
        }
    }
}
