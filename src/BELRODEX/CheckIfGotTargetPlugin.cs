/*
 * Acts once, on begin: if the character is not at its target position it starts the run motion,
 * and in every case the plugin asks to stop on the next frame.
 */
using UnityEngine;

namespace BELRODEX
{
	[System.Serializable]
	public class CheckIfGotTargetPlugin : ZalroRen.Character.MotionPlugin
	{
		public override string DisplayName
		{
			get
			{
				return "[CheckIfGotTarget] ";
			}
		}
		
		
		public override void OnBegin(ZalroRen.Character.Motion motion)
		{
			base.OnBegin(motion);
			
			if(Machine != null && Machine.Character != null)
			{
                // Unity's Vector3 inequality is approximate, so a character within a tiny distance
                // of the target counts as arrived and does not run.
                if (Machine.Character.transform.position != Machine.Character.pTargetPos)
                {
                    Machine.ExecuteMotion(ZalroRen.Character.RoleMotionType.RMT_Run);
                }
			}
		    
			this.CurrentStatus = Status.StopOnNextFrame;
		}		

		public override void OnEnd(ZalroRen.Character.Motion motion)
		{
			base.OnEnd(motion);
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
