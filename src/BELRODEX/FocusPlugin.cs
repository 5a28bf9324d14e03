/*
 * A motion plugin that drives the shared camera: each update eases the main camera's field of view
 * toward To at rate Speed, then slides the camera along MoveDirection while MoveTime stays
 * positive. Move derives MoveDirection, DeltaMove and MoveTime from the distance between the
 * camera and a target point. OnBegin marks the plugin to stop on the next frame. OnEnd, only when
 * the status differs from that mark, snaps the field of view to To and, for an explicit TargetPos,
 * returns the camera to the origin.
 */
using UnityEngine;
using ZalroRen.Character;

namespace BELRODEX
{
    [System.Serializable]
    public class FocusPlugin : MotionPlugin {
        public iTween.EaseType EaseType = iTween.EaseType.linear;
        public float ZoomValue = 0;
        public float DestinationFactor = 0.5f;
        private float AnimationTime =0.5f;
        /// <summary>
        /// The value (-1,-1,-1) means no explicit target; Move and OnEnd both test for it.
        /// </summary>
        public Vector3 TargetPos = new Vector3(-1,-1,-1);

        //移动相关
        private float From = 0f;
        private float To = 0f;
        private float Speed = 0f;

        private float DeltaMove = 0f; //movetime相关
        private float MoveTime = 0.5f;
        private Vector3 MoveDirection;

        public override string DisplayName
        {
            get
            {
                return "[Focus] ";
            }
        }

        public override void OnBegin(Motion motion)
        {
            base.OnBegin(motion);
            // OnEnd's snap-back block runs only if something changes this status before the motion
            // ends.
            CurrentStatus = Status.StopOnNextFrame;
        }

        private void Move()
        {
            if (Machine != null){
                if (Machine.Character != null)
                {
                    if (Machine.Character.transform != null)
                    {
                        Vector3 TargetPosition = TargetPos;
                        if (TargetPos == new Vector3(-1, -1, -1))
                        {
                            // With no explicit target, the character's position scaled by
                            // DestinationFactor is used, e.g. (4,0,2) with 0.5 gives (2,0,1).
                            TargetPosition = Machine.Character.transform.position * DestinationFactor;
                        }
                        float Distance = Vector3.Distance(TargetPosition ,CameraController.GetInstance().transform.position);
                        // DeltaMove works out to |Speed|: a distance of 10 with Speed -2 gives
                        // MoveTime 5 and DeltaMove 2; a Speed of 0 gives an infinite MoveTime and
                        // a DeltaMove of 0.
                        MoveTime = Distance / Mathf.Abs(Speed);
                        DeltaMove = Distance / MoveTime;
                        MoveDirection = (TargetPosition - CameraController.GetInstance().transform.position);
                        MoveDirection.Normalize();
                    }
                }
            }
        }

        private void UpdatePos()
        {
            if (MoveTime > 0 && CameraController.GetInstance() != null)
            {
                MoveTime -= Time.deltaTime;
                // Scaling by Time.deltaTime makes DeltaMove a rate per second.
                Vector3 Movement = (MoveDirection * DeltaMove * Time.deltaTime);
                CameraController.GetInstance().transform.position += Movement;
            }
        }

        private void UpdateFOV()
        {
            if (CameraController.GetInstance() == null || CameraController.GetInstance().transform == null ||CameraController.GetInstance().MainCamera == null)
            {
                // Without a camera there is nothing to drive, so the plugin stops.
                CurrentStatus = Status.StopOnNextFrame;
                return;
            }
            Camera mainCamera = CameraController.GetInstance().MainCamera;
            mainCamera.fieldOfView = iTween.FloatUpdate(mainCamera.fieldOfView, To, Speed);
        }

        public override void OnUpdate(Motion motion)
        {
            base.OnUpdate(motion);
            // UpdatePos still runs in a frame where UpdateFOV has just set the stop status.
            UpdateFOV();
            UpdatePos();
        }

        public override void OnEnd(Motion motion)
        {
            if (CurrentStatus != Status.StopOnNextFrame)      
            {
                if (CameraController.GetInstance() != null && CameraController.GetInstance().transform != null && CameraController.GetInstance().MainCamera != null)
                {
                    if (CameraController.GetInstance().MainCamera.fieldOfView != To)
                    {
                        CameraController.GetInstance().MainCamera.fieldOfView = To;
                    }
                    if (TargetPos != new Vector3(-1, -1, -1))
                    {
                        CameraController.GetInstance().transform.position = Vector3.zero; //临时命令，因为离开战斗非回复位置
                    }
                }
            }
            base.OnEnd(motion);
        }
	}
}
