/*
 * Lists the motion kinds; MotionMachine plays the child Motion whose Type matches one.
 */
namespace ZalroRen.Character
{
    public enum RoleMotionType
    {
        RMT_Idle,
        RMT_Walk,
        RMT_Run,
        RMT_Fly,
        RMT_Jump,
        RMT_BeAttack,
        RMT_BigExplodeLanding,
        RMT_TinyExplodeLanding
    }
}
