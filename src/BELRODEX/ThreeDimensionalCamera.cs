/*
 * Runs the 3D view state of the game camera. A pinch changes a clamped target field of view and
 * passes it, with its limits, to GameCameraMachine. A drag passes a boundary collider and the
 * gesture to the machine. Begin tweens the camera into its 3D pose. When the previous state was
 * PlaneCamera, it first turns and lifts the camera, and listener callbacks later snap it to the
 * final 3D angles and position and turn dragging back on.
 */
using BELRODEX;
using System;
using UnityEngine;

/// <summary>
///  3D相机
/// </summary>
namespace BELRODEX
{
    [Serializable]
    public class ThreeDimensionalCamera : GameCameraState
    {
        /// <summary>
        /// Written only through TargetFOV, so it stays within 20 to 38.
        /// </summary>
        private float mTargetFov;

        // 初始坐标
        private Vector3 ThreeDCameraPosition = new Vector3(7.35f, 8.57f, 7.09f);

        // 欧拉角
        private Vector3 ThreeDCameraEulerAngles = new Vector3(40.84999f, -134.4849f, 0.4308f);

        // 平面模式相机角度
        private Vector3 PlaneCameraEulerAngles = new Vector3(90f, -90f, 0f);

        // 边界
        BoxCollider MoveArea;

        //max 开始时fov
        float MaxCameraFOV = 38;

        //min
        float MinCameraFOV = 20;

        //缩放速度
        float ZoomSpeed = 15; 

        public ThreeDimensionalCamera(string name) : base(name)
        {
            ShakeDir = new Vector3(0.2f, 0.2f, 0f);
            ShakeTime = 0.3f;
        }

        public float TargetFOV
        {
            get { return mTargetFov; }
            // For example, 45 is stored as 38 and 10 is stored as 20.
            set { mTargetFov = Mathf.Clamp(value, MinCameraFOV, MaxCameraFOV); }
        }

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
            // Pinch distance in centimetres is scaled by 15: starting from 30, a delta of 0.4
            // gives 24, and a delta of -1 gives 45, which is clamped to 38.
            TargetFOV -= ZoomSpeed * (gesture.Delta.Centimeters());
            // Dragging is allowed only once the target is within 1 degree of the camera's current
            // field of view.
            if(Math.Abs(TargetFOV - StoredCamera.fieldOfView) < 1) {
                GameCameraMachine.Instance.SetDragMoveable(true);
            }else {
                GameCameraMachine.Instance.SetDragMoveable(false);
            }
            GameCameraMachine.Instance.SetZoomParam(MaxCameraFOV, MinCameraFOV, TargetFOV);
        }

        public override void OnDrag(DragGesture gesture)
        {
            base.OnDrag(gesture);
            if(MoveArea == null) {
                // The boundary collider is looked up by object name on the first drag and cached
                // after that.
                MoveArea = GameObject.Find("Camera Move Boundaries").GetComponent<BoxCollider>();
            }
            GameCameraMachine.Instance.SetMoveParam(MoveArea, gesture);
        }

        public override void Begin()
        {
            base.Begin();

            if (StoredCamera == null || StoredCamera.transform == null)
            {
                return;
            }
            // Seeds the target from the real field of view, clamped, so the first pinch starts
            // from the current zoom.
            TargetFOV = StoredCamera.fieldOfView;
            
            GameCameraState lastState = GameCameraMachine.Instance.GetLastState() as GameCameraState;
            if(lastState != null && lastState.pStateName.Equals(typeof(PlaneCamera).Name)) {
                // Keeps the plane pitch of 90 but takes the 3D yaw, so this tween only turns the
                // camera about the vertical axis.
                Vector3 tmpDir = new Vector3(PlaneCameraEulerAngles.x, ThreeDCameraEulerAngles.y, 0);
                iTween.RotateTo(StoredCamera.gameObject, iTween.Hash("rotation", tmpDir, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCirc
                    , "oncomplete", "OnGameObjMsg", "oncompleteparams", "On3DCameraRotateYEnd"));


                Vector3 position = new Vector3(0, 14, 0);
                // Sets the machine's position to the tween target before the move starts.
                GameCameraMachine.Instance.ForceCameraPosition(position);
                iTween.MoveTo(StoredCamera.gameObject, iTween.Hash("position", position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine
                    , "oncomplete", "OnGameObjMsg", "oncompleteparams", "On3DCameraTranslatePosEnd"));

                if(ListenForCamera.Instance != null) {
                    // The callbacks that remove these listeners access ListenForCamera.Instance
                    // without a null check.
                    ListenForCamera.Instance.AddGameObjMsgListener(On3DCameraRotateYEnd);
                    ListenForCamera.Instance.AddGameObjMsgListener(On3DCameraTranslatePosEnd);
                }
                // Dragging stays off until On3DCameraTranslatePosEnd turns it back on.
                GameCameraMachine.Instance.SetDragMoveable(false);
            }else { 
                GameCameraMachine.Instance.ForceCameraPosition(ThreeDCameraPosition);
                iTween.MoveTo(StoredCamera.gameObject, iTween.Hash("position", ThreeDCameraPosition, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine));
            }
        }

        private void On3DCameraRotateYEnd(string methodName) {
            // Removes itself first, so it handles only one completion per Begin.
            ListenForCamera.Instance.RemoveGameObjMsgListener(On3DCameraRotateYEnd);
            if (StoredCamera == null || StoredCamera.transform == null) {
                return;
            }
            // Snaps to the full 3D angles, including pitch, after the yaw-only tween.
            StoredCamera.transform.eulerAngles = ThreeDCameraEulerAngles;
        }

        private void On3DCameraTranslatePosEnd(string methodName) {
            ListenForCamera.Instance.RemoveGameObjMsgListener(On3DCameraTranslatePosEnd);
            if (StoredCamera == null || StoredCamera.transform == null) {
                return;
            }
            // Moves both the machine's position and the transform from (0,14,0) to the initial 3D
            // position.
            GameCameraMachine.Instance.ForceCameraPosition(ThreeDCameraPosition);
            StoredCamera.transform.position = ThreeDCameraPosition;
            GameCameraMachine.Instance.SetDragMoveable(true);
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
            // Uses the constructor defaults: direction (0.2, 0.2, 0) over 0.3 seconds.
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
