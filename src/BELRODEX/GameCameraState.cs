/*
 * Base camera state run by the camera machine: it holds shake settings and a stored camera with
 * FOV, position and angle values, and offers empty virtual hooks for changes, shakes, fades and
 * gestures that subclasses fill in; Update only defers to State.
 */
using UnityEngine;
using PeldeRia;

namespace BELRODEX
{
    [System.Serializable()]
    public class GameCameraState : State
    {
        /// <summary>
        /// 镜头抖动方向
        /// </summary>
        public Vector3 ShakeDir = new Vector3(1, 0, 1);
        /// <summary>
        /// Duration passed with ShakeDir when a subclass overrides InternalShake to punch the
        /// camera, as PlaneCamera does; 0.5 by default.
        /// </summary>
        public float ShakeTime = 0.5f;

        public GameCameraState(string name) : base(name)
        {
        }

        /// <summary>
        /// 存放统一的主摄像机
        /// </summary>
        public Camera StoredCamera
        {
            // May be null; overriding hooks such as PlaneCamera's check it before they move the
            // camera.
            get;
            set;
        }


        /// <summary>
        /// FOV
        /// </summary>
        public float FOV
        {
            get;
            set;
        }

        /// <summary>
        /// 位置
        /// </summary>
        public Vector3 Position
        {
            get;
            set;
        }

        /// <summary>
        /// 角度
        /// </summary>
        public Vector3 EulerAngles
        {
            get;
            set;
        }


        public virtual void ChangeFOV(float targetFOV)
        {

        }

        public virtual void ChangeEulerAngles(Vector3 eulerAngles)
        {

        }

        public virtual void ChangePosition(Vector3 position)
        {

        }


        /// <summary>
        /// 内部抖动方向
        /// </summary>
        public virtual void InternalShake()
        {

        }


        /// <summary>
        /// 自定义方向抖动
        /// </summary>
        public virtual void CustomShake(Vector3 dir, float time)
        {

        }


        public virtual void Fade()
        {

        }


        /// <summary>
        /// These gesture hooks do nothing here, so a state ignores touches until it overrides them.
        /// </summary>
        public virtual void OnDoubleTap(TapGesture gesture)
        {

        }

        public virtual void OnDrag(DragGesture gesture)
        {

        }

        public virtual void OnZoom(PinchGesture gesture)
        {

        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void Update()
        {
            base.Update();
        }

    }
}
