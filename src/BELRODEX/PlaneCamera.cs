/*
 * Top-down camera state: on Begin it snaps the stored camera overhead and tweens it to a fixed
 * height and angle, pinches adjust a clamped target FOV that is passed to the machine, and shakes
 * punch the camera along its ShakeDir.
 */
using UnityEngine;
using PeldeRia;

namespace BELRODEX
{
    [System.Serializable()]
    public class PlaneCamera : GameCameraState
    {
        public PlaneCamera(string name)
            : base(name)
        {
            // Shakes from InternalShake push along negative Z instead of the base direction.
            ShakeDir = new Vector3(0, 0, -1);
        }

        /// <summary>
        /// 目标FOV
        /// </summary>
        private float mTargetFov;
        public float TargetFOV
        {
            get
            {
                return mTargetFov;
            }

            set
            {
                // Every assignment is clamped to 20 through 38, so Begin with a 60-degree camera
                // sets 38.
                mTargetFov = Mathf.Clamp(value, MinCameraFOV, MaxCameraFOV);
            }
        }

        private Vector3 PlaneCameraPosition = new Vector3(0, 18, 0);
        private Vector3 PlaneCameraEulerAngles = new Vector3(90, -90, 0);

        private float MaxCameraFOV = 38;              //视窗最大
        private float MinCameraFOV = 20;              //视窗最小
        private float ZoomSpeed = 15;                  //缩放速度

        public override void OnZoom(PinchGesture gesture)
        {
            if (gesture == null)
            {
                return;
            }

            if (StoredCamera == null)
            {
                return;
            }

            // Delta is converted to centimeters and scaled by ZoomSpeed, so a positive delta
            // lowers the FOV: from 30, a 0.4 cm delta gives 30 minus 6, which is 24.
            TargetFOV -= ZoomSpeed * FingerGesturesExtensions.Centimeters(gesture.Delta);

            // The state only computes the target and passes it, with the limits, to the machine.
            GameCameraMachine.Instance.SetZoomParam(MaxCameraFOV, MinCameraFOV, TargetFOV);
        }

        
        public override void Begin()
        {
            base.Begin();

            if (StoredCamera == null || StoredCamera.transform == null)
            {
                return;
            }

            // Pinches ease from the camera's own field of view.
            TargetFOV = StoredCamera.fieldOfView;
            // The camera jumps to height 10 keeping its yaw, then moves to height 18 and rotates
            // to the fixed angle over 0.5 s.
            StoredCamera.transform.position = new Vector3(0, 10, 0);
            StoredCamera.transform.eulerAngles = new Vector3(90, StoredCamera.transform.localEulerAngles.y, 0);
            iTween.MoveTo(StoredCamera.gameObject, iTween.Hash("position", PlaneCameraPosition, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
            iTween.RotateTo(StoredCamera.gameObject, iTween.Hash("rotation", PlaneCameraEulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }

        public override void Update()
        {
            base.Update();            
        }



        public override void End()
        {
            base.End();
        }

        public override void InternalShake()
        {
            base.InternalShake();

            CustomShake(ShakeDir, ShakeTime);
        }


        public override void CustomShake(Vector3 dir, float time)
        {
            base.CustomShake(dir, time);

            if (StoredCamera == null)
            {
                return;
            }

            iTween.PunchPosition(StoredCamera.gameObject, dir, time);
        }
    }
}
