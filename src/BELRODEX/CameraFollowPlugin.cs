/*
 * Makes a camera object trail the character while the motion runs, then eases the camera back to
 * the world origin when the motion ends. OnBegin finds the camera and halts its tweens, OnUpdate
 * retargets it every frame, and OnEnd tweens it home.
 */
using UnityEngine;

namespace BELRODEX
{
	[System.Serializable]
	public class CameraFollowPlugin : ZalroRen.Character.MotionPlugin
	{
		[System.NonSerialized]
		public GameObject CameraObj = null;
		[System.NonSerialized]
		public Vector3 CameraOriginalPosition = Vector3.zero;
		public float Factor = 0.8f;

		public override string DisplayName
		{
			get
			{
				return "[CameraFollow] ";
			}
		}

		public override void OnBegin(ZalroRen.Character.Motion motion)
		{
			base.OnBegin(motion);
			
			CameraObj = GameObject.Find("CameraAnimator/Camera_Transform");
			if(CameraObj == null)
			{
				// Without a camera the plugin asks to stop, and the later null checks skip all
				// camera work.
				this.CurrentStatus = Status.StopOnNextFrame;
				return;
			}
            
			iTween.Stop(CameraObj);
		}

		public override void OnUpdate(ZalroRen.Character.Motion motion)
		{
			base.OnUpdate(motion);
			
			if(CameraObj != null && Machine.Character != null)
			{
				// Scaling by Factor keeps the camera short of the character: at (10,0,5) with 0.8
				// the target is (8,0,4), and each 0.2 s MoveUpdate smooths the jump.
				Vector3 pos = Machine.Character.transform.position * Factor;
				iTween.MoveUpdate(CameraObj, iTween.Hash(
					"position", pos,
					"time", 0.2f,
					"easetype", iTween.EaseType.linear));
			}
		}

		public override void OnEnd(ZalroRen.Character.Motion motion)
		{
			base.OnEnd(motion);
			
			if(CameraObj != null)
			{
				iTween.MoveTo(CameraObj, iTween.Hash(
					"position", Vector3.zero,
					"time", 0.5f,
					"easetype", iTween.EaseType.linear));
			}
		}

		public override void Destroy()
		{
		    base.Destroy();
		}

		public override void Clone(ZalroRen.Character.MotionPlugin obj)
		{
			base.Clone(obj);
		}
	}
}
