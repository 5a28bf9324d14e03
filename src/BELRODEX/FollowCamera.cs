using System;
using UnityEngine;

namespace BELRODEX
{
    /// <summary>
    /// Follow view; every phase only defers to the base state.
    /// </summary>
    [System.Serializable]
    public class FollowCamera : GameCameraState
    {

        public FollowCamera(string name)
            : base(name)
        {

        }

        public override void Begin()
        {
            base.Begin();
        }

        public override void Update()
        {
            base.Update();
        }

        public override void End()
        {
            base.End();
        }


    }
}
