/*
 * Declares two enums, one for barrage state and one for bullet source state, with the same members
 * in the same order: Dying, Living, Dead, Starting.
 */
namespace LORVEVIK.MainGame
{

    //弹幕状态
    public enum BarrageState
    {
        Dying,
        Living,
        Dead,
        Starting
    };


    //  引擎状态
    public enum BulletSourceState
    {
        Dying,
        Living,
        Dead,
        Starting
    };
}
