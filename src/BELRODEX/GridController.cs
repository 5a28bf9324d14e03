using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// The plane's hit grid: the part under it that hits the grids it passes while enabled.
    /// </summary>
    public class GridController : MonoBehaviour
    {
        public void SetEnable(bool enable)
        {
            gameObject.SetActive(enable);
        }
    }
}
