/*
 * Parses the room config once, on the first lookup, into a map from room id to pieces per player,
 * and answers lookups in both directions from that map.
 */
using System.Collections.Generic;
using PeldeRia;
using UnityEngine;

namespace GameDefine
{
    /// <summary>
    /// The rooms of Resources/Config/RoomConfig.txt: "room id,pieces per player,name" a line.
    /// </summary>
    public class RoomConfigManager
    {
        private static RoomConfigManager mSingleton;

        private Dictionary<int, int> mPieceCount;

        public static RoomConfigManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new RoomConfigManager();
            }
            return mSingleton;
        }

        /// <summary>Pieces per player in the room; 0 for a room the config does not hold.</summary>
        public int GetPieceCountByRoomID(int varRoomID)
        {
            int tempCount;
            // TryGetValue leaves 0 when the room is missing.
            GetPieceCounts().TryGetValue(varRoomID, out tempCount);
            return tempCount;
        }

        /// <summary>The first room played with this many pieces per player; 0 if none.</summary>
        public int GetRoomIDByPieceCount(int varCount)
        {
            // Scans every room; when several rooms share this count, the one returned is whichever
            // the dictionary yields first.
            foreach (KeyValuePair<int, int> tempRoom in GetPieceCounts())
            {
                if (tempRoom.Value == varCount)
                {
                    return tempRoom.Key;
                }
            }
            return 0;
        }

        private Dictionary<int, int> GetPieceCounts()
        {
            if (mPieceCount != null)
            {
                return mPieceCount;
            }
            // Set before loading, so a missing file leaves an empty map cached and every later
            // lookup returns 0 without reading again.
            mPieceCount = new Dictionary<int, int>();
            TextAsset tempText = Resources.Load("Config/RoomConfig") as TextAsset;
            if (tempText == null)
            {
                Log.Error("RoomConfigManager: no Config/RoomConfig");
                return mPieceCount;
            }
            foreach (string tempLine in tempText.text.Split('\n'))
            {
                // Trim removes a trailing carriage return from each line; the name in the third
                // cell is not read.
                string[] tempCells = tempLine.Trim().Split(',');
                int tempID, tempCount;
                // Blank, short or non-numeric lines such as a header are skipped; a repeated room
                // id keeps the count from its last line.
                if (tempCells.Length >= 2 && int.TryParse(tempCells[0], out tempID) && int.TryParse(tempCells[1], out tempCount))
                {
                    mPieceCount[tempID] = tempCount;
                }
            }
            return mPieceCount;
        }
    }
}
