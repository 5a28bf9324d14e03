/*
 * Scales this object up when its player's turn starts and back down when the turn passes to
 * another seat. A TweenScale is added on wake and left disabled. Init stores the player and
 * subscribes to the whose-turn event. Each event loads either the enlarge or the reduce parameters
 * into the same tween and replays it. isAnimation records whether the object is currently
 * enlarged.
 */
using PeldeRia;
using UnityEngine;


namespace BELRODEX
{
    public class BattleEnlargeAnimaiton : MonoBehaviour
    {
        /// <summary>
        /// Both curves default to a ramp from 0 to 1 over the tween's normalised time; inspector
        /// values replace them.
        /// </summary>
        public AnimationCurve animationEnlarge = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0, 1f), new Keyframe(1f, 1f, 1f, 0.0f));
        public AnimationCurve animationReduce = new AnimationCurve(new Keyframe(0.0f, 0.0f, 0, 1f), new Keyframe(1f, 1f, 1f, 0.0f));
        private TweenScale tweenScale;

        public Vector3 fromEnlarge;
        public Vector3 toEnlarge;
        public float durationEnlarge;

        public Vector3 fromReduce;
        public Vector3 toReduce;
        public float durationReduce;

        private Player mPlayer;
        private GameScene mScene;
        /// <summary>
        /// True while enlarged; it stops repeated turn events for the same seat from replaying the
        /// enlarge, and stops reduce from playing when already small.
        /// </summary>
        private bool isAnimation;
        void Awake()
        {
            tweenScale = gameObject.AddComponent<TweenScale>();
            // Disabled so the tween does not run on its own before a turn event plays it.
            tweenScale.enabled = false; 
        }

        public void SetEnlatgeParameter()
        {
            if (tweenScale == null)
            {
                return;
            }
            tweenScale.from = fromEnlarge;
            tweenScale.to = toEnlarge;
            tweenScale.animationCurve = animationEnlarge;
            tweenScale.duration = durationEnlarge;
        }

        public void SetReduceParameter()
        {
            if (tweenScale == null)
            {
                return;
            }
            tweenScale.from = fromReduce;
            tweenScale.to = toReduce;
            tweenScale.animationCurve = animationReduce;
            tweenScale.duration = durationReduce;
        }

        /// <summary>
        /// Used for both directions: the parameters set just before decide whether this enlarges or
        /// reduces. Resetting first makes each play start from the new "from" value.
        /// </summary>
        public void PlayEnlatgeAnimation()
        {
            if (tweenScale == null)
            {
                return;
            }
            tweenScale.ResetToBeginning();
            tweenScale.Play(true);
        }

        /** 初始化数据 */
        public void Init(Player varPlayer)
        {
            if (tweenScale == null)
            {
                tweenScale = gameObject.AddComponent<TweenScale>();
            }
            if (tweenScale == null)
            {
                Helper.LogError("BattleEnlargeAnimaiton: Init() tweenScale == null");
                return;
            }
            mPlayer = varPlayer;
            if (mPlayer == null)
            {
                Helper.LogError("BattleEnlargeAnimaiton: Init() mPlayer == null");
                return;
            }
            mScene = Game.GetCurrentScene();
            if (mScene == null)
            {
                Helper.LogError("BattleEnlargeAnimaiton: Init() mScene == null");
                return;
            }
            mScene.RegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, SetAnimationState);
        }

        void OnDestroy()
        {
            if (mScene != null)
            {
                mScene.UnRegisterSceneEvent(SceneEventType.SE_Battle_Notify_WhoRollDice, SetAnimationState);
            }
        }

        void SetAnimationState(BaseEvent varData)
        {
            SceneEventEx<NextHandleInfo> tempEvent = varData as SceneEventEx<NextHandleInfo>;
            if (tempEvent == null || tempEvent.mParam == null)
            {
                Helper.LogError("BattleEnlargeAnimaiton: SetAnimationState() tempEvent == null || tempEvent.mParam == null");
                return;
            }
            // Compares the event's seat with this object's player seat to decide whether this
            // player has the turn.
            if (tempEvent.mParam.SeatID == mPlayer.pPlayerData.seatId)
            {
                if (isAnimation == false)
                {
                    SetEnlatgeParameter();
                    PlayEnlatgeAnimation();
                    isAnimation = true;
                }
            }
            else
            {
                if (isAnimation == true)
                {
                    SetReduceParameter();
                    PlayEnlatgeAnimation();
                    isAnimation = false;
                }
            }
        }
    }
}
