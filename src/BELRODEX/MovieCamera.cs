using UnityEngine;

namespace BELRODEX
{
    [System.Serializable()]
    public class MovieCamera : GameCameraState
    {
        public string Take_Name = "Take1";

        private AnimatorData mAnimatorData;

        /// <summary>
        /// Subscribes to the static level-loaded event on construction; the machine that owns it
        /// unsubscribes it when destroyed.
        /// </summary>
        public MovieCamera(string name)
            : base(name)
        {
            GameCameraMachine.LevelLoadedListener += OnLevelLoaded;
        }

        public override void Begin()
        {
            base.Begin();         

        }

        /// <summary>
        /// When the cutscene finishes, control returns to the 3D view.
        /// </summary>
        private void OnCutsceneEnd()
        {
            GameCameraMachine.Instance.SetNextState(typeof(ThreeDimensionalCamera).Name);
        }

        public override void Update()
        {
            base.Update();

        }

        public override void End()
        {
            base.End();
        }

        public void OnLevelLoaded()
        {

        }
    }
}
