/*
 * Defines the single steps a BehaviourQueue runs for a character. RoleBehaviour holds the owning
 * queue and the start and end grids. Each subclass's Excute does its work and reports back through
 * m_BelongTo.OnOneBehaviourFinish(this), which lets the queue go on. Some steps report inside
 * Excute (instant moves, camera shake, chess stage and prop tags). Others report later from a
 * callback: a GTimer.In call, a motion command's finish delegate or the fight animator's end
 * delegate. CharacterCommandBehaviour is the base for movement and explosion steps: it hands a
 * CharacterCommand to the character's MotionCommander and waits for that command to report
 * completion.
 */
using UnityEngine;
using ZalroRen.Character;
using PeldeRia;
using Motion = ZalroRen.Character.Motion;

namespace BELRODEX
{
    /// <summary>
    /// 玩家角色行为原型
    /// </summary>
    public class RoleBehaviour
    {
        /// <summary>
        /// 属于哪个行为队列
        /// </summary>
        protected BehaviourQueue m_BelongTo;

        /// <summary>
        /// Grid the step starts from; PlayEffectOnGridBehavour falls back to it, and
        /// CharacterCommandBehaviour turns the character to the screen only when it is set.
        /// </summary>
        protected Grid m_Start;

        protected Grid m_End;

        public BehaviourQueue BelongTo
        {
            get {   return m_BelongTo; }
            set {   m_BelongTo = value; }
        }

        /// <summary>
        /// 移动的起始位置
        /// </summary>
        public Grid StartGrid
        {
            get { return m_Start; }
            set { m_Start = value; }
        }

        /// <summary>
        /// 移动的结束位置
        /// </summary>
        public Grid EndGrid
        {
            get { return m_End; }
            set { m_End = value; }
        }

        /// <summary>
        /// 执行内容
        /// </summary>
        public virtual void Excute() { }
    }

    /// <summary>
    /// 被攻击并闪移至目标位置
    /// </summary>
    public class BeAttackAndFlashMove : RoleBehaviour
    {
        /// <summary>
        /// 目标位置
        /// </summary>
        private Vector3 m_TargetPosition;

        public BeAttackAndFlashMove(Vector3 position)
        {
            m_TargetPosition = position;
        }

        public override void Excute()
        {
            base.Excute();
            // Only this branch waits for the hit animation; if the motion or its clip is missing,
            // the piece moves and the step ends at once.
            if (m_BelongTo.Character != null && m_BelongTo.Character.MotionMachine != null && m_BelongTo.Character.MotionCrossfader != null)
            {
                Motion motion = m_BelongTo.Character.MotionMachine.GetMotion(RoleMotionType.RMT_BeAttack);
                if (motion != null && motion.GetAnimationClip() != null)
                {
                    // The value passed is the clip length plus 0.5, so a 1.2 s clip gives 1.7; the
                    // piece jumps to the target only in the callback.
                    GTimer.In(motion.GetAnimationClip().length + 0.5f, OnPlayBeAttackFinish);
                    m_BelongTo.Character.MotionCrossfader.Play(motion);
                }
                else
                {
                    OnPlayBeAttackFinish();
                }
            }
            else
            {
                if (m_BelongTo.Character)
                {
                    m_BelongTo.Character.SetPosition(m_TargetPosition);
                    m_BelongTo.Character.FaceToScreen();
                }
                m_BelongTo.OnOneBehaviourFinish(this);
            }
        }

        /// <summary>
        /// Shared end of both hit paths: it moves and turns the piece, returns the crossfader to
        /// idle, then finishes the step, even when the character is gone.
        /// </summary>
        private void OnPlayBeAttackFinish()
        {
            if (m_BelongTo.Character)
            {
                m_BelongTo.Character.SetPosition(m_TargetPosition);
                m_BelongTo.Character.FaceToScreen();

                if (m_BelongTo.Character.MotionCrossfader)
                {
                    m_BelongTo.Character.MotionCrossfader.PlayIdle();
                }
            }

            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 被攻击
    /// </summary>
    public class BeAttack : RoleBehaviour
    {
        public BeAttack()
        {

        }

        public override void Excute()
        {
            base.Excute();
            // Same shape as BeAttackAndFlashMove but with no move; a missing motion or clip here
            // also ends the step at once.
            if (m_BelongTo.Character != null && m_BelongTo.Character.MotionMachine != null && m_BelongTo.Character.MotionCrossfader != null)
            {
                Motion motion = m_BelongTo.Character.MotionMachine.GetMotion(RoleMotionType.RMT_BeAttack);
                if (motion != null && motion.GetAnimationClip() != null)
                {
                    // Unlike BeAttackAndFlashMove, the value passed is exactly the clip length,
                    // and Play gets a second argument of true.
                    GTimer.In(motion.GetAnimationClip().length, OnPlayBeAttackFinish);
                    m_BelongTo.Character.MotionCrossfader.Play(motion, true);
                }
                else
                {
                    OnPlayBeAttackFinish();
                }
            }
            else
            {
                if (m_BelongTo.Character)
                {
                    m_BelongTo.Character.FaceToScreen();
                }
                m_BelongTo.OnOneBehaviourFinish(this);
            }
        }

        /// <summary>
        /// Turns the piece to the screen, returns it to idle, then finishes the step.
        /// </summary>
        private void OnPlayBeAttackFinish()
        {
            if (m_BelongTo.Character)
            {
                m_BelongTo.Character.FaceToScreen();

                if (m_BelongTo.Character.MotionCrossfader)
                {
                    m_BelongTo.Character.MotionCrossfader.PlayIdle();
                }
            }

            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 震动摄像机
    /// </summary>
    public class ShakeCamera : RoleBehaviour
    {
        public ShakeCamera()
        {

        }

        public override void Excute()
        {
            base.Excute();
            // Looks the camera up by its hierarchy path on every run; if it is not found, the
            // shake is skipped but the step still finishes.
            GameObject camera = GameObject.Find("CameraAnimator/Camera_Transform");
            if (camera!= null)
            {
                iTween.PunchPosition(camera, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
            }

            // Finishes immediately, so the next step starts while the 0.5 s iTween punch is still
            // running.
            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 瞬移
    /// </summary>
    public class FlashMove : RoleBehaviour
    {
        /// <summary>
        /// 目标位置
        /// </summary>
        private Vector3 m_TargetPosition;

        public FlashMove(Vector3 position)
        {
            m_TargetPosition = position;
        }

        public override void Excute()
        {
            base.Excute();
            // Instant move with no animation or timer; the step ends in the same call.
            if (m_BelongTo.Character != null)
            {
                m_BelongTo.Character.SetPosition(m_TargetPosition);
                m_BelongTo.Character.FaceToScreen();
            }
            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    public class PlayEffectOnGridBehavour : RoleBehaviour
    {
        /// <summary>
        /// 效果发生的地
        /// </summary>
        private Grid m_effectGrid;

        private string m_effectName;

        private float m_elapseTime;

        private bool m_showAvatar;

        private GameObject m_plane;

        /// <summary>
        /// elapseTime is passed to GTimer.In before the step finishes. showAvatar decides whether
        /// the plane is hidden before the effect (false) or set active after it (true).
        /// </summary>
        public PlayEffectOnGridBehavour(Grid position, string effectName, float elapseTime, bool showAvatar, GameObject plane)
        {
            m_effectGrid = position;
            m_effectName = effectName;
            m_elapseTime = elapseTime;
            m_showAvatar = showAvatar;
            m_plane = plane;
        }

        public override void Excute()
        {
            base.Excute();
            // A null grid means the effect plays on the step's StartGrid.
            if(m_effectGrid == null)
            {
                m_effectGrid = m_Start;
            }

            // With showAvatar false the plane is hidden here, and this class does not show it
            // again.
            if(!m_showAvatar && null !=m_plane)
            {
                m_plane.SetActive(m_showAvatar);
            }
            // Uses the local hero's pColor, not the colour of this queue's character.
            ChessboardController.Instance.PutPropsEffect(m_effectGrid, PlayerManager.GetSingleton().pHero.pColor, m_effectName);
            GTimer.In(m_elapseTime, OnPlayEffectFinish);
        }

        private void OnPlayEffectFinish()
        {
            // With showAvatar true the plane is set active only after the timer callback runs.
            if(m_showAvatar && null !=m_plane)
            {
                m_plane.SetActive(m_showAvatar);
            }
            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }
    
    /// <summary>
    /// 角色动作指令
    /// </summary>
    public class CharacterCommandBehaviour : RoleBehaviour
    {
        /// <summary>
        /// 角色动作指令
        /// </summary>
        protected CharacterCommand m_Command;

        /// <summary>
        /// 目标位置
        /// </summary>
        protected Vector3 m_TargetPos;

        /// <summary>
        /// 目标位置旋转
        /// </summary>
        protected Quaternion m_TargetRotation;

        /// <summary>
        /// 角色动作指令
        /// </summary>
        public CharacterCommand Command
        {
            get { return m_Command; }
            set { m_Command = value; }
        }

        public Vector3 TargetPos
        {
            get { return m_TargetPos; }
            set { m_TargetPos = value; }
        }

        public Quaternion TargetRotation
        {
            get { return m_TargetRotation; }
            set { m_TargetRotation = value; }
        }

        public CharacterCommandBehaviour(CharacterCommand command)
        {
            m_Command = command;
        }

        /// <summary>
        /// Looks up the motion command for m_Command on the performer's character and subscribes
        /// OnCommandEnd and OnChangeCommand. It then pushes tilt, target position and rotation onto
        /// the character and executes the command. The step reports completion only through
        /// OnCommandEnd.
        /// </summary>
        public override void Excute()
        {
            // Without an owning queue and performer there is nothing to report to, so nothing
            // runs.
            if (m_BelongTo == null || m_BelongTo.Performer == null)
            {
                return;
            }

            BELRODEXCharacter player = m_BelongTo.Performer.Character;
            if (player == null)
            {
                Helper.LogError(this.GetType().ToString() + ": Excute fail caused by null Character instance");
                return;
            }

            if (player.MotionMachine == null)
            {
                Helper.LogError(this.GetType().ToString() + ": Excute fail caused by null MotionMachine instance");
                return;
            }

            if (player.MotionCommander == null)
            {
                Helper.LogError(this.GetType().ToString() + ": Excute fail caused by null MotionCommander instance");
                return;
            }

            MotionCommander.Command command = player.MotionCommander.TryGet(m_Command);
            if (command == null)
            {
                Helper.LogError(this.GetType().ToString() + ": Excute fail caused by null MotionCommander.Command instance,named: " + m_Command.ToString());
                return;
            }
            // Both handlers are added on every Excute and removed in OnCommandEnd, so each run of
            // the same behaviour object subscribes afresh.
            command.OnFinishDelegate += new MotionCommander.Command.FinishDelegate(OnCommandEnd);
            if (player.MotionCommander != null)
            {
                player.MotionCommander.OnChangeCommandDelegate += new MotionCommander.ChangeCommandDelegate(OnChangeCommand);
            }

            // Tilt and targets are set before ExecuteCommand; OnChangeCommand repeats the same
            // three steps when it reissues the command.
            player.SetBodyTilt(Quaternion.Euler(Vector3.zero));
            player.pTargetPos = m_TargetPos;
            player.pTargetRotation = m_TargetRotation;
            // Facing the screen applies only to the appear and final-position commands, and only
            // when StartGrid is set.
            if (m_Command == CharacterCommand.CC_Appear || m_Command == CharacterCommand.CC_ReachFinalPos)
            {
                if (StartGrid != null)
                {
                    player.FaceToScreen();
                }
            }
            // Executes command.Type, the type of the looked-up command, rather than m_Command
            // directly.
            player.ExecuteCommand(command.Type);
        }

        /// <summary>
        /// 动作结束delegate
        /// </summary>
        /// <param name="cmd">Command</param>
        /// <param name="motion">Motion</param>
        private void OnCommandEnd(MotionCommander.Command cmd, Motion motion)
        {
            // Removing with a newly created delegate works because C# delegates compare equal when
            // their target and method match.
            if (cmd != null)
            {
                cmd.OnFinishDelegate -= new MotionCommander.Command.FinishDelegate(OnCommandEnd);
            }
            m_BelongTo.Character.MotionCommander.OnChangeCommandDelegate -= new MotionCommander.ChangeCommandDelegate(OnChangeCommand);
            // Reports to the queue last, after both handlers have been detached.
            m_BelongTo.OnOneBehaviourFinish(this);
        }

        /// <summary>
        /// 改变动作delegate
        /// </summary>
        /// <param name="command">下个Command</param>
        /// <param name="lastCommand">上个Command</param>
        private void OnChangeCommand(MotionCommander.Command command, MotionCommander.Command lastCommand)
        {
            // When the commander leaves an attack, this step's command is issued again with the
            // same tilt and targets; for example, a walk interrupted by CC_Attack is started again
            // toward TargetPos. Changes away from any other command are ignored.
            if (lastCommand != null && lastCommand.Type == CharacterCommand.CC_Attack)
            {
                m_BelongTo.Character.SetBodyTilt(Quaternion.Euler(Vector3.zero));
                m_BelongTo.Character.pTargetPos = m_TargetPos;
                m_BelongTo.Character.pTargetRotation = m_TargetRotation;
                m_BelongTo.Character.ExecuteCommand(Command);
            }
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    public class WalkBehaviour : CharacterCommandBehaviour
    {
        /// <summary>
        /// The walk, fly, jump and roadblock steps differ only in the command they pass to the
        /// base; all of them run through CharacterCommandBehaviour.Excute.
        /// </summary>
        public WalkBehaviour(Vector3 target, Grid start, Grid end)
            : base(CharacterCommand.CC_WalkToPoint)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
        }
    }

    /// <summary>
    /// 获得道具
    /// </summary>
    public class GetProp : RoleBehaviour
    {
        /// <summary>
        /// 获得道具的位置
        /// </summary>
        private Grid GetPropGrid;
        private PropData PropData;

        public GetProp(Grid varGrid, PropData varPropData)
        {
            GetPropGrid = varGrid;
            PropData = varPropData;
        }

        /// <summary>
        /// Finishes the step at once; the pickup animation is handled later, when the props
        /// controller raises PostDisable.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            PropsController propController = ChessboardController.Instance.GetProps(GetPropGrid);
            if (propController)
            {
                propController.Param = GetPropGrid;
                propController.PostDisable += new PropsController.PostDisableDelegate(PickupPropEnd); 
            }
            if(BattlePropUIController.Instance != null)
            {
                BattlePropUIController.Instance.ShowGetPropTag(m_BelongTo.Character, PropData.mPropId);        
            }
            m_BelongTo.OnOneBehaviourFinish(this);
        }


  
        /// <summary>
        /// Runs when the prop controller raises PostDisable. It unhooks itself and, only when the
        /// prop's seat is the local hero's seat, plays the obtain animation at the position GetPos
        /// returns for the controller's transform.
        /// </summary>
        private void PickupPropEnd(PropsController controller)
        {
            if (controller)
            {
                controller.PostDisable -= new PropsController.PostDisableDelegate(PickupPropEnd);
                if (PropData == null)
                {
                    Helper.LogError("GetProp : PickupPropEnd() PropData == null");
                    return;
                }
                if (PropData.mSeatId == PlayerManager.GetSingleton().pHero.pPlayerData.seatId)
                {
                    Vector3 position = WindowManager.GetSingleton().GetPos(controller.transform);
                    BattlePropUIController.Instance.PlayObtainAnimation(PropData.mPropId, position, null, null);
                }
            }
        }

    }

    /// <summary>
    /// 遇到天气
    /// </summary>
    public class EncounterWeather : RoleBehaviour
    {
        private PropData Prop;

        public EncounterWeather(PropData varPropData)
        {
            Prop = varPropData;
        }

        /// <summary>
        /// Shows the weather tag with AirplaneColor.Null and finishes at once.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            if (BattlePropUIController.Instance != null)
            {
                BattlePropUIController.Instance.ShowBePropTag(Prop.mPropId, AirplaneColor.Null);
            }

            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 飞行
    /// </summary>
    public class FlyBehaviour : CharacterCommandBehaviour
    {
        public FlyBehaviour(Vector3 target, Grid start, Grid end)
            : base(CharacterCommand.CC_FlyToPoint)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
        }
    }

    /// <summary>
    /// 远程跳跃
    /// </summary>
    public class JumpBehaviour : CharacterCommandBehaviour
    {
        public JumpBehaviour(Vector3 target, Grid start, Grid end)
            : base(CharacterCommand.CC_JumpToPoint)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
        }
    }

    /// <summary>
    /// 角色转向
    /// </summary>
    public class TurnBehaviour : CharacterCommandBehaviour
    {
        /// <summary>
        /// CC_Stop is only the stored command; the override below never calls the base Excute.
        /// </summary>
        public TurnBehaviour(Quaternion target, Grid start, Grid end)
            : base(CharacterCommand.CC_Stop)
        {
            StartGrid = start;
            EndGrid = end;
            TargetRotation = target;
        }

        /// <summary>
        /// Sets the rotation directly and finishes in the same call; with no owning queue nothing
        /// happens.
        /// </summary>
        public override void Excute()
        {
            if (m_BelongTo != null)
            {
                if (m_BelongTo.Character != null)
                {
                    m_BelongTo.Character.SetRotation(TargetRotation);
                }
                m_BelongTo.OnOneBehaviourFinish(this);
            }
        }
    }
  
    /// <summary>
    /// 攻击Ai
    /// </summary>
    public class AttackBehaviour : RoleBehaviour
    {
        //被攻击者
        public BELRODEXCharacter BeAttacker;

        public AttackBehaviour(BELRODEXCharacter beAttacker )
        {
            this.BeAttacker = beAttacker;
        }

        /// <summary>
        /// Hands the attacker and the victim to the shared fight animator and finishes only when
        /// its EndDelegate fires. Without a victim or an animator, the step finishes immediately.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            if (m_BelongTo == null || m_BelongTo.Character == null)
            {
                return;
            }
            if(this.BeAttacker == null)
            {
                m_BelongTo.OnOneBehaviourFinish(this);
                return;
            }

            if (FightAnimatorController.Instance == null || FightAnimatorController.Instance.Animator == null)
            {
                m_BelongTo.OnOneBehaviourFinish(this);
                return;
            }
            FightAnimatorController.Instance.Animator.EndDelegate += new ZalroRen.Animator.GTAnimator.AnimatorEndDelegate(OnAnimatorEnd);
            FightAnimatorController.Instance.SetParam(m_BelongTo.Character,this.BeAttacker);
        }
        /// <summary>
        /// Detaches from the animator that raised the event, then finishes the step.
        /// </summary>
        private void OnAnimatorEnd(ZalroRen.Animator.GTAnimator animator)
        {
            if (animator != null)
            {
                animator.EndDelegate -= new ZalroRen.Animator.GTAnimator.AnimatorEndDelegate(OnAnimatorEnd);
            }
            if (m_BelongTo != null )
            {
                m_BelongTo.OnOneBehaviourFinish(this);
            }
        }
    }

    /// <summary>
    /// 大爆炸
    /// </summary>
    public class BigExplodeBehaviour : CharacterCommandBehaviour
    {
        /// <summary>
        /// 被炸的角色
        /// </summary>
        private BELRODEXCharacter m_Crash;

        /// <summary>
        /// crash is the character hit by the explosion; the explode command itself goes to this
        /// queue's character.
        /// </summary>
        public BigExplodeBehaviour(Vector3 target, Grid start, Grid end, BELRODEXCharacter crash)
            : base(CharacterCommand.CC_BigExplode)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
            m_Crash = crash;
        }

        /// <summary>
        /// base.Excute starts CC_BigExplode and hooks its finish. This step then ties the victim's
        /// reaction to the landing motion. If RMT_BigExplodeLanding exists, the victim gets
        /// CC_BeAttack when that motion begins; otherwise the victim gets Active(false) on the
        /// Player layer at once.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            if (m_Crash)
            {
                Motion motion = m_BelongTo.Character.MotionMachine.GetMotion(RoleMotionType.RMT_BigExplodeLanding);
                if (motion != null)
                {
                    motion.OnBeginDelegate += new Motion.BeginDelegate(OnMotionStart);
                }
                else
                {
                    m_Crash.Active(false, PeldeRia.GameScene.LAYER.Player);
                }
            }
        }

        /// <summary>
        /// 炸弹飞落
        /// </summary>
        private void OnMotionStart(Motion motion)
        {
            // Unhooks first so that later starts of the same motion do not hit the victim again.
            motion.OnBeginDelegate -= new Motion.BeginDelegate(OnMotionStart);
            if (m_Crash)
            {
                m_Crash.ExecuteCommand(CharacterCommand.CC_BeAttack);
            }
        }
    }

    /// <summary>
    /// 小爆炸
    /// </summary>
    public class TinyExplodeBehaviour : CharacterCommandBehaviour
    {
        /// <summary>
        ///  被炸的角色
        /// </summary>
        private BELRODEXCharacter m_Crash;

        public TinyExplodeBehaviour(Vector3 target, Grid start, Grid end, BELRODEXCharacter crash)
            : base(CharacterCommand.CC_TinyExplode)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
            m_Crash = crash;
        }

        /// <summary>
        /// Same flow as BigExplodeBehaviour, using CC_TinyExplode and the RMT_TinyExplodeLanding
        /// motion.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            if (m_Crash)
            {
                Motion motion = m_BelongTo.Character.MotionMachine.GetMotion(RoleMotionType.RMT_TinyExplodeLanding);
                if (motion != null)
                {
                    motion.OnBeginDelegate += new Motion.BeginDelegate(OnMotionStart);
                }
                else
                {
                    m_Crash.Active(false, PeldeRia.GameScene.LAYER.Player);
                }
            }
        }

        /// <summary>
        /// 炸弹飞落
        /// </summary>
        private void OnMotionStart(Motion motion)
        {
            // Unhooks so that the victim reacts only to the first start of the landing motion.
            motion.OnBeginDelegate -= new Motion.BeginDelegate(OnMotionStart);
            if (m_Crash)
            {
                m_Crash.ExecuteCommand(CharacterCommand.CC_BeAttack);
            }
        }
    }

    /// <summary>
    /// 触发路障
    /// </summary>
    public class TriggerRoadblackBehaviour : CharacterCommandBehaviour
    {
        public TriggerRoadblackBehaviour(Vector3 target, Grid start, Grid end)
            : base(CharacterCommand.CC_TriggerRoadblock)
        {
            StartGrid = start;
            EndGrid = end;
            TargetPos = target;
        }
    }

    /// <summary>
    /// 激活棋牌
    /// </summary>
    public class ActiveChessOnStage : RoleBehaviour
    {
        public string m_PlayerUIName;

        public ActiveChessOnStage(string playeruiname)
        {
            m_PlayerUIName = playeruiname;
        }

        /// <summary>
        /// Activates the chess piece for the given UI name and finishes at once.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            ChessStageController.Instance.ActiveChess(m_PlayerUIName);
            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }

    /// <summary>
    /// 取消激活棋牌
    /// </summary>
    public class InactiveChessOnStage : RoleBehaviour
    {
        public string m_PlayerUIName;

        public InactiveChessOnStage(string playeruiname)
        {
            m_PlayerUIName = playeruiname;
        }

        /// <summary>
        /// Deactivates the chess piece for the given UI name and finishes at once.
        /// </summary>
        public override void Excute()
        {
            base.Excute();
            ChessStageController.Instance.InactiveChess(m_PlayerUIName);
            m_BelongTo.OnOneBehaviourFinish(this);
        }
    }
}
