using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// A prop lying on a grid. Once Param names what picked it up, it disappears after
    /// PickupTime; PostDisable tells who waits for that.
    /// </summary>
    public class PropsController : MonoBehaviour
    {
        public delegate void PostDisableDelegate(PropsController controller);
        public event PostDisableDelegate PostDisable;

        public float PickupTime = 0.3f;

        private object mParam;

        public object Param
        {
            get { return mParam; }
            set
            {
                mParam = value;
                if (value != null)
                {
                    Invoke("PickUp", PickupTime);
                }
            }
        }

        void PickUp()
        {
            gameObject.SetActive(false);
        }

        void OnDisable()
        {
            if (PostDisable != null)
            {
                PostDisable(this);
            }
        }
    }
}
