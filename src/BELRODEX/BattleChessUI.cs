/*
 * On wake, checks how many pieces the current game mode's room uses. When that count is 2, it
 * moves each of the four player slots' title label and state node to fixed local positions. It
 * also hides the Sprite_2 and Sprite_3 children of each slot's state node. With any other count
 * the prefab layout stays as it is.
 */
using GameDefine;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    public class BattleChessUI : MonoBehaviour
    {
        void Awake()
        {
            // The room is looked up by the current game mode id, so GameModeManager must already
            // hold the mode before this object wakes.
            int tempChessCount = RoomConfigManager.GetSingleton().GetPieceCountByRoomID(GameModeManager.GetSingleton().mGameModeId);
            if (tempChessCount == 2)
            {
                SetTweChessUI();
            }
        }

        /// <summary>
        /// Each path is relative to this object's transform; a renamed child in the prefab makes
        /// that step do nothing or fail inside UIHelper.
        /// </summary>
        private void SetTweChessUI()
        {
            UIHelper.SetTraPosition(transform, "Player_0/Player_0/GameObject/Title/Label", new Vector3(-161.95f, 28.4f, 0));
            UIHelper.SetTraPosition(transform, "Player_0/Player_0/GameObject/State", new Vector3(-100.8f, 61.3f, 0));
            UIHelper.SetActiveState(transform, "Player_0/Player_0/GameObject/State/Sprite_2", false);
            UIHelper.SetActiveState(transform, "Player_0/Player_0/GameObject/State/Sprite_3", false);
            UIHelper.SetTraPosition(transform, "Player_1/Player_1/GameObject/Title/Label", new Vector3(161.95f, 28.4f, 0));
            UIHelper.SetTraPosition(transform, "Player_1/Player_1/GameObject/State", new Vector3(482.83f, 61.3f, 0));
            UIHelper.SetActiveState(transform, "Player_1/Player_1/GameObject/State/Sprite_2", false);
            UIHelper.SetActiveState(transform, "Player_1/Player_1/GameObject/State/Sprite_3", false);
            UIHelper.SetTraPosition(transform, "Player_2/Player_2/GameObject/Title/Label", new Vector3(-248.76f, -39.22f, 0));
            UIHelper.SetTraPosition(transform, "Player_2/Player_2/GameObject/State", new Vector3(482.83f, -56.74f, 0));
            UIHelper.SetActiveState(transform, "Player_2/Player_2/GameObject/State/Sprite_2", false);
            UIHelper.SetActiveState(transform, "Player_2/Player_2/GameObject/State/Sprite_3", false);
            UIHelper.SetTraPosition(transform, "Player_3/Player_3/GameObject/Title/Label", new Vector3(-156.11f, -39.22f, 0));
            UIHelper.SetTraPosition(transform, "Player_3/Player_3/GameObject/State", new Vector3(-100.8f, -56.74f, 0));
            UIHelper.SetActiveState(transform, "Player_3/Player_3/GameObject/State/Sprite_2", false);
            UIHelper.SetActiveState(transform, "Player_3/Player_3/GameObject/State/Sprite_3", false);
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
