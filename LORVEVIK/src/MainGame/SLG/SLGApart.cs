/*
 * Shared enums for the SLG mode: what occupies a map cell, whose phase it is, AI behaviour,
 * whether a weapon can be used, and weapon kind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.MainGame.Bullet;
using LORVEVIK.Component;
using LORVEVIK.Graphics;
using LORVEVIK.MainGame.SLG.UI;
using LORVEVIK.Helper;
using LORVEVIK.MainGame.ScriptManager;

namespace LORVEVIK.MainGame.SLG
{
    //鼠标栏的移动类型
    public enum MapState
    {
        empty,
        barricade,
        enemy,
        player
    };

    //SLG敌我
    public enum StagePhase
    {
        PlayerPhase,
        EnemyPhase,
    }

    public enum AIType
    {
        attack,
        defence
    }

    //武器使用状态
    public enum WeaponState
    {
        Usable,
        MpNotEnough,
        OutOfRange,
        RestrictType,
        Locked,
        /// <summary>
        /// NotUse and NoSelect take Usable's value, so they compare equal to Usable and cannot be
        /// told apart from it.
        /// </summary>
        NotUse = Usable,
        NoSelect = Usable
    }

    //武器类型
    public enum WeaponType
    {
        offense,
        counter,
        normal
    }

}
