/*
 * Declares the ship bullet kinds and the shooting route kinds, where Straight is the only route.
 */
namespace LORVEVIK.MainGame.Bullet
{
    //子弹类型
    public enum ShipBulletType
    {
        Bullet1, Bullet2,Bullet3,RetinueBullet1,RetinueBullet2
    };


    //弹幕类型
    public enum ShootingRoute
    {
        Straight
    };
}
