/*
 * Maps the board scene's grid objects to server positions. Every lookup first checks that the
 * index belongs to the current /Chessboard object and rebuilds it when the board has changed. It
 * then finds the grid by the name "X_Y" built from the position.
 */
using System.Collections.Generic;
using GameDefine;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// A board cell: its scene object and the area (start, end or track) it was found under.
    /// </summary>
    public class Grid
    {
        public SpecialPoint mPoint;
        public GameObject mObj;
    }

    /// <summary>
    /// The grids of the board view (Scene/Battle/Chessboard): objects named "X_Y" under Grids/Start (hangars),
    /// Grids/End (the final) and Grids/Track, found by the server's board position.
    /// </summary>
    public class GridManager
    {
        private static GridManager mSingleton;

        private GameObject mBoard;
        private Dictionary<string, Grid> mGrids = new Dictionary<string, Grid>();

        public static GridManager GetSingleton()
        {
            if (mSingleton == null)
            {
                mSingleton = new GridManager();
            }
            return mSingleton;
        }

        /// <summary>The grid at the position, or null when the board has none there.</summary>
        public Grid GetModelGrid(AirplaneColor varColor, ZalnoMex.TPositionInfo varPos, int varSeatID)
        {
            LoadBoard();
            Grid tempGrid;
            // Position (3, 5) looks up "3_5"; a name that is not in the index leaves the grid
            // null.
            mGrids.TryGetValue(varPos.chXPos + "_" + varPos.chYPos, out tempGrid);
            return tempGrid;
        }

        private void LoadBoard()
        {
            GameObject tempBoard = GameObject.Find("/Chessboard");
            // The object casts compare references and bypass Unity's overloaded equality, so a
            // newly loaded board rebuilds the index.
            if (tempBoard != null && (object)tempBoard == (object)mBoard)
            {
                return;
            }
            mBoard = tempBoard;
            mGrids.Clear();
            if (tempBoard == null)
            {
                return;
            }
            AddGrids(tempBoard.transform.Find("Grids/Start"), SpecialPoint.START_AREA);
            AddGrids(tempBoard.transform.Find("Grids/End"), SpecialPoint.END_AREA);
            AddGrids(tempBoard.transform.Find("Grids/Track"), SpecialPoint.NONE);
        }

        private void AddGrids(Transform varParent, SpecialPoint varPoint)
        {
            if (varParent == null)
            {
                return;
            }
            for (int i = 0; i < varParent.childCount; i++)
            {
                Grid tempGrid = new Grid();
                tempGrid.mPoint = varPoint;
                tempGrid.mObj = varParent.GetChild(i).gameObject;
                // Names are keys across all three areas, so a name repeated later (track after end
                // after start) replaces the earlier grid.
                mGrids[tempGrid.mObj.name] = tempGrid;
            }
        }
    }
}
