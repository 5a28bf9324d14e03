using System.Reflection;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// This component keeps a static global reference to itself.
    /// It also contains a reference to a Camera that may be assigned in inspector. This will be the main camera of the scene.
    /// </summary>
    public class CameraController : MonoBehaviour
    {
        public Camera MainCamera;
        public float OriginalFOV;

        public static CameraController Instance;

        /// <summary>
        /// Returns -1 when no camera is assigned, so callers must treat negative values as "no
        /// camera".
        /// </summary>
        public float CurrrentFOV
        {
            get
            {
                if (MainCamera != null)
                {
                    return MainCamera.fieldOfView;
                }

                return -1;
            }
        }

        /// <summary>
        /// The last instance to wake wins the static slot; FOV is captured here, before any zoom
        /// changes it.
        /// </summary>
        void Awake()
        {
            Instance = this;

            if (MainCamera != null)
            {
                OriginalFOV = MainCamera.fieldOfView;
            }
        }


        /// <summary>
        /// 供iTween TriggerEvent进行回调，不能删除
        /// </summary>
        public void OnTweenEnd(object obj)
        {
            // Looks up a public OnTweenEnd on the passed object by reflection; objects without one
            // are ignored silently.
            if (obj != null)
            {
                MethodInfo method = obj.GetType().GetMethod("OnTweenEnd");
                if (method != null)
                {
                    method.Invoke(obj, new object[] { });
                }
            }
        }

        public static CameraController GetInstance()
        {
            return Instance;
        }
    }
}
