/*
 * A player shot that moves each frame along its route, tests whether it left the stage or struck
 * the boss or an enemy, and draws itself. Position is kept relative to the stage center with Y
 * pointing up, and AbsolutePosition turns it into screen coordinates. Update returns true when the
 * caller should drop the bullet, and it also builds the rectangle that Draw uses in the normal
 * case, so Update should run before Draw.
 */
using System;
using Microsoft.Xna.Framework;


namespace LORVEVIK.MainGame.Bullet {
    public class ShipBullet {

        protected const float maxSpeed = 1000;
        protected float maxDamage = 300;

        protected float speed = 25f;
        /// <summary>
        /// Damage multiplier applied to every hit, refreshed at the start of each Update.
        /// </summary>
        protected double graceRedouble = 1f;

        protected Player currentPlayer;
        protected Vector2 position;
        protected ShipBulletType bulletType;
        protected ShootingRoute shootingRoute;
        protected float damage;
        protected double lifeTimeMs;
        protected bool hit;

        protected Rectangle rect;


        protected Graphics.TextureSP bulletTexture;
        public Vector2 AbsolutePosition {
            get {
                // Adds the stage center and flips Y: position (10, 50) with center (300, 400)
                // gives screen point (310, 350).
                return new Vector2(position.X + currentPlayer.currentStage.CenterPosition.X, -position.Y + currentPlayer.currentStage.CenterPosition.Y);
            }
        }

        /// <summary>
        /// Each listed type replaces the passed route with Straight and sets damage to 100; any
        /// other type leaves the texture null and damage at 0.
        /// </summary>
        public ShipBullet(Player player, ShipBulletType shipBulletType, Vector2 pos, ShootingRoute route) {
            currentPlayer = player;
            bulletType = shipBulletType;
            position = pos;
            shootingRoute = route;
            lifeTimeMs = 0;
            switch (shipBulletType) {
                case ShipBulletType.Bullet1: {
                        bulletTexture = new Graphics.TextureSP(SPGame.GlobalSprite, "ShipBullet2");
                        shootingRoute = ShootingRoute.Straight;
                        damage = 100;
                        break;
                    }
                case ShipBulletType.Bullet2: {
                        bulletTexture = new Graphics.TextureSP(SPGame.GlobalSprite, "char");
                        shootingRoute = ShootingRoute.Straight;
                        damage = 100;
                        break;
                    }
                case ShipBulletType.Bullet3: {
                        bulletTexture = new Graphics.TextureSP(SPGame.GlobalSprite, "Do");
                        shootingRoute = ShootingRoute.Straight;
                        damage = 100;
                        break;
                    }
                case ShipBulletType.RetinueBullet1: {
                        bulletTexture = new Graphics.TextureSP(SPGame.GlobalSprite, "shipbullet2");
                        shootingRoute = ShootingRoute.Straight;
                        damage = 100;
                        break;
                    }
                case ShipBulletType.RetinueBullet2: {
                        bulletTexture = new Graphics.TextureSP(SPGame.GlobalSprite, "shipbullet2");
                        shootingRoute = ShootingRoute.Straight;
                        damage = 100;
                        break;
                    }
            }
        }
        public bool Update() {

            if (currentPlayer.isPowerRedouble) {
                graceRedouble = 2f;
            } else {
                // With powerNum equal to powerFullNum the ratio is 1, so the multiplier is 1 + 1 /
                // 2 = 1.5.
                graceRedouble = 1d + Player.powerNum / Player.powerFullNum / 2d;
            }

            lifeTimeMs += LORVEVIK.Helper.TimeHelper.ElapsedGameTimeMs;
            // Built from the position before this frame's move, so Draw shows the bullet one step
            // behind.
            rect = new Rectangle((int)AbsolutePosition.X - bulletTexture.Width / 2,
                                    (int)AbsolutePosition.Y - bulletTexture.Height / 2,
                                    bulletTexture.Width, bulletTexture.Height);
            float bulletSpeed = speed;
            // After game over bullets freeze in place but are still tested for hits.
            if (currentPlayer.currentStage.GameOver) bulletSpeed = 0;

            switch (shootingRoute) {
                case ShootingRoute.Straight: {
                        // Positive Y is up on screen because AbsolutePosition flips it, so
                        // straight shots climb by speed units per frame.
                        position += new Vector2(0, 1) * bulletSpeed;
                        break;
                    }
            }
            // Removed only once it is 50 units past the X bounds or 20 units past the Y bounds.
            if (position.X > currentPlayer.currentStage.MaxXPosition + 50 || position.X < -currentPlayer.currentStage.MaxXPosition - 50 || position.Y > currentPlayer.currentStage.MaxYPosition + 20 || position.Y < -currentPlayer.currentStage.MaxYPosition - 20) {
                return true;
            }
            // Squared distance below 400 means within 20 units of the boss center; the boss check
            // runs before the enemy checks.
            if (Math.Pow(position.X - MainGame.Boss.bossPosition.X, 2) + Math.Pow(position.Y - MainGame.Boss.bossPosition.Y, 2) < 400) {
                Manager.MusicManager.Play(Manager.MusicManager.Sounds.hit);
                MainGame.Boss.bossDurable -= damage * graceRedouble;
                // HP loss is the durability loss scaled by planeDiff / bossFullDurable.
                MainGame.Boss.bossHP -= currentPlayer.planeDiff / MainGame.Boss.bossFullDurable * damage * graceRedouble;
                return true;
            }



            foreach (MainGame.Enemy e in currentPlayer.currentStage.enemies) {
                // Squared distance below 200 is a radius of about 14.1 units; only the first enemy
                // found takes damage.
                if (Math.Pow(position.X - e.enemyPosition.X, 2) + Math.Pow(position.Y - e.enemyPosition.Y, 2) < 200) {
                    e.enemyHP -= damage * graceRedouble;
                    return true;
                }
            }
            return false;
        }
        public void Draw() {
            if (currentPlayer.isPowerRedouble) {
                // Under power redouble the sprite is drawn centered at scale 2 instead of into
                // rect.
                bulletTexture.RenderCentered(AbsolutePosition.X, AbsolutePosition.Y, 2f, Color.White);
            } else {
                bulletTexture.RenderOnScreen(rect);
            }
        }
    }
}
