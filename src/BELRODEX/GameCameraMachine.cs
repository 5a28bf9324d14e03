/*
 * Holds one camera state per class name and passes the frame update and touch gestures to
 * whichever is current. Awake builds the states; Start gives each the main camera, raises
 * LevelLoadedListener and enters the top-down view. States drive the camera back through this
 * class: SetZoomParam starts an eased field-of-view change that Update carries out, and
 * SetMoveParam pans from a stored position inside a box once drags are allowed.
 */
using System;
using System.Collections.Generic;
using PeldeRia;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// Runs the camera states (keyed by class name) on the main camera: switches views, routes the
    /// gestures to the current state, eases the zoom and pans inside the move boundaries.
    /// </summary>
    public class GameCameraMachine : MonoBehaviour
    {
        public delegate void LevelLoadedDelegate();
        /// <summary>
        /// Raised once from Start, after the states have the camera and before the first state
        /// begins.
        /// </summary>
        public static event LevelLoadedDelegate LevelLoadedListener;

        public static GameCameraMachine Instance
        {
            get;
            private set;
        }

        public float ZoomSpeed = 8;        // share of the remaining FOV eased per second
        public float MoveSpeed = 1;        // world units per centimeter dragged

        private Dictionary<string, GameCameraState> mStates = new Dictionary<string, GameCameraState>();
        private GameCameraState mCurrentState;
        private GameCameraState mLastState;
        private Camera mCamera;

        /// <summary>
        /// Zoom limits and target from the last SetZoomParam; mZooming stays true until Update
        /// reaches the target.
        /// </summary>
        private float mMaxFov;
        private float mMinFov;
        private float mTargetFov;
        private bool mZooming;
        private bool mDragMoveable;
        /// <summary>
        /// Pan origin: SetMoveParam starts from here, not from the camera's transform, so a pan
        /// made before ForceCameraPosition starts from the world origin.
        /// </summary>
        private Vector3 mCameraPosition;

        void Awake()
        {
            Instance = this;
            AddState(new PlaneCamera(typeof(PlaneCamera).Name));
            AddState(new ThreeDimensionalCamera(typeof(ThreeDimensionalCamera).Name));
            AddState(new MovieCamera(typeof(MovieCamera).Name));
            AddState(new FollowCamera(typeof(FollowCamera).Name));
        }

        void Start()
        {
            CameraController controller = CameraController.GetInstance();
            // With no CameraController the states get a null camera, and zooming and panning then
            // do nothing.
            mCamera = controller != null ? controller.MainCamera : null;
            foreach (GameCameraState state in mStates.Values)
            {
                state.StoredCamera = mCamera;
            }
            if (LevelLoadedListener != null)
            {
                LevelLoadedListener();
            }
            SetNextState(typeof(PlaneCamera).Name);
        }

        void OnDestroy()
        {
            LevelLoadedListener -= ((MovieCamera)mStates[typeof(MovieCamera).Name]).OnLevelLoaded;
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private void AddState(GameCameraState state)
        {
            // Keyed by pStateName, which Awake sets to the class name so SetNextState can find
            // states by typeof(...).Name; a second state with the same name replaces the first.
            mStates[state.pStateName] = state;
        }

        public void SetNextState(string className)
        {
            GameCameraState next;
            // An unknown name is ignored and the current state keeps running.
            if (!mStates.TryGetValue(className, out next))
            {
                return;
            }
            if (mCurrentState != null)
            {
                // The old state ends before the new one begins, and is kept as the last state for
                // GetLastState.
                mCurrentState.End();
            }
            mLastState = mCurrentState;
            mCurrentState = next;
            mCurrentState.Begin();
        }

        public State GetLastState()
        {
            return mLastState;
        }

        /// <summary>
        /// Top-down view to 3D and back; any other view goes to top-down.
        /// </summary>
        public void SwitchView()
        {
            // Only the top-down view goes to 3D; movie and follow views also return to top-down.
            if (mCurrentState is PlaneCamera)
            {
                SetNextState(typeof(ThreeDimensionalCamera).Name);
            }
            else
            {
                SetNextState(typeof(PlaneCamera).Name);
            }
        }

        public void OnTouch(TapGesture gesture)
        {
            if (mCurrentState != null)
            {
                mCurrentState.OnDoubleTap(gesture);
            }
        }

        public void OnTouch(DragGesture gesture)
        {
            if (mCurrentState != null)
            {
                mCurrentState.OnDrag(gesture);
            }
        }

        public void OnTouch(PinchGesture gesture)
        {
            if (mCurrentState != null)
            {
                mCurrentState.OnZoom(gesture);
            }
        }

        /// <summary>
        /// A (fast) swipe switches the view.
        /// </summary>
        public void OnTouch(SwipeGesture gesture)
        {
            SwitchView();
        }

        public void SetZoomParam(float maxFov, float minFov, float targetFov)
        {
            mMaxFov = maxFov;
            mMinFov = minFov;
            mTargetFov = Mathf.Clamp(targetFov, minFov, maxFov);
            mZooming = true;
        }

        public void SetDragMoveable(bool moveable)
        {
            mDragMoveable = moveable;
        }

        public void ForceCameraPosition(Vector3 position)
        {
            mCameraPosition = position;
        }

        /// <summary>
        /// Pans the camera against the drag, turned by the camera's yaw, and keeps it inside the
        /// area's box.
        /// </summary>
        public void SetMoveParam(BoxCollider area, DragGesture gesture)
        {
            if (!mDragMoveable || area == null || gesture == null || mCamera == null)
            {
                return;
            }
            // Drag deltas are converted by Centimeters() and scaled by MoveSpeed, so with
            // MoveSpeed 1 a 2 cm drag moves 2 world units.
            float dx = MoveSpeed * gesture.DeltaMove.x.Centimeters();
            float dy = MoveSpeed * gesture.DeltaMove.y.Centimeters();
            double yaw = mCamera.transform.eulerAngles.y * Math.PI / 180;
            float sin = (float)Math.Sin(yaw);
            float cos = (float)Math.Cos(yaw);
            // The drag is turned by the yaw and subtracted, so the board follows the finger: at
            // yaw 0 a drag of (dx, dy) moves the camera by (-dx, 0, -dy), at yaw 90 by (-dy, 0,
            // dx).
            Vector3 position = mCameraPosition - new Vector3(dx * cos + dy * sin, 0, dy * cos - dx * sin);

            Vector3 center = area.transform.position + area.center;
            Vector3 half = area.size * 0.5f;
            // Each axis is clamped to the box's world centre plus or minus half its size.
            position.x = Mathf.Clamp(position.x, center.x - half.x, center.x + half.x);
            position.y = Mathf.Clamp(position.y, center.y - half.y, center.y + half.y);
            position.z = Mathf.Clamp(position.z, center.z - half.z, center.z + half.z);

            mCameraPosition = position;
            mCamera.transform.position = position;
        }

        void Update()
        {
            if (mCurrentState != null)
            {
                // The current state updates every frame, whether or not a zoom is running.
                mCurrentState.Update();
            }
            if (!mZooming || mCamera == null)
            {
                return;
            }
            float fov = mCamera.fieldOfView;
            // Eases a share of the gap each frame: with ZoomSpeed 8 and a 0.05 s frame the share
            // is 0.4, so 60 toward 40 becomes 52; the clamp keeps a long frame from overshooting.
            fov += (mTargetFov - fov) * Mathf.Clamp(ZoomSpeed * Time.deltaTime, 0, 1);
            // Within 0.01 it snaps to the target and stops, since the easing alone never quite
            // arrives.
            if (Mathf.Abs(mTargetFov - fov) < 0.01f)
            {
                fov = mTargetFov;
                mZooming = false;
            }
            mCamera.fieldOfView = Mathf.Clamp(fov, mMinFov, mMaxFov);
        }
    }
}
