using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// The stage of a player's pieces: each piece is a child named after the player's panel.
    /// </summary>
    public class ChessStageController : MonoBehaviour
    {
        public static ChessStageController Instance;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void ActiveChess(string playerUIName)
        {
            SetChess(playerUIName, true);
        }

        public void InactiveChess(string playerUIName)
        {
            SetChess(playerUIName, false);
        }

        private void SetChess(string playerUIName, bool active)
        {
            Transform chess = transform.Find(playerUIName);
            if (chess != null)
            {
                chess.gameObject.SetActive(active);
            }
        }
    }
}
