/*
 * Lists the commands a character takes; MotionCommander maps each one to the motion it plays.
 */
namespace ZalroRen.Character
{
    public enum CharacterCommand
    {
        CC_Attack,
        CC_WalkToPoint,
        CC_FlyToPoint,
        CC_JumpToPoint,
        CC_Stop,
        CC_BigExplode,
        CC_TinyExplode,
        CC_BeAttack,
        CC_TriggerRoadblock,
        CC_Appear,
        CC_ReachFinalPos
    }
}
