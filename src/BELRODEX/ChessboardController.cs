using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// The board's controller: the props lying on its grids and the effects put on them; the
    /// planes are its children.
    /// </summary>
    public class ChessboardController : MonoBehaviour
    {
        public const string PROP_VIEW_KEY = "Scene/Battle/Prop";

        public static ChessboardController Instance;

        /// <summary>
        /// Seconds an effect put on a grid lasts.
        /// </summary>
        public float EffectTime = 2f;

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

        /// <summary>
        /// The prop lying on the grid, or null.
        /// </summary>
        public PropsController GetProps(Grid grid)
        {
            if (grid == null || grid.mObj == null)
            {
                return null;
            }
            return grid.mObj.GetComponentInChildren<PropsController>();
        }

        /// <summary>
        /// Lays a prop (view Scene/Battle/Prop) on the grid of each listed item; with clear, the props lying
        /// on the board go first. An item whose position names no grid is skipped.
        /// </summary>
        public void PutProps(ZalnoMex.TMapItemInfo items, bool clear)
        {
            if (clear)
            {
                foreach (PropsController lying in GetComponentsInChildren<PropsController>(true))
                {
                    Destroy(lying.gameObject);
                }
            }
            GameObject prefab = Resources.Load(PROP_VIEW_KEY, typeof(GameObject)) as GameObject;
            for (int i = 0; prefab != null && i < items.nItemNum && i < items.astItemInfo.Length; i++)
            {
                Grid grid = GridManager.GetSingleton().GetModelGrid(AirplaneColor.Null, items.astItemInfo[i].stPositionInfo, -1);
                if (grid == null)
                {
                    continue;
                }
                GameObject prop = Object.Instantiate(prefab);
                prop.name = "Prop_" + items.astItemInfo[i].iItemID;
                prop.transform.parent = grid.mObj.transform;
                prop.transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// Puts the effect Effect/Scene/NAME on the grid, named after the colour it is for.
        /// </summary>
        public void PutPropsEffect(Grid grid, AirplaneColor color, string effectName)
        {
            if (grid == null || grid.mObj == null)
            {
                return;
            }
            GameObject prefab = Resources.Load("Effect/Scene/" + effectName, typeof(GameObject)) as GameObject;
            if (prefab == null)
            {
                Helper.LogError("ChessboardController: no effect " + effectName);
                return;
            }
            GameObject effect = Object.Instantiate(prefab);
            effect.name = effectName + "_" + color;
            effect.transform.parent = grid.mObj.transform;
            effect.transform.localPosition = Vector3.zero;
            Destroy(effect, EffectTime);
        }
    }
}
