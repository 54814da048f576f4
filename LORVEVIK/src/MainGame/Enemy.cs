/*
 * Enemy is a foe built from one parsed command list, and it owns the Barrage objects named in that
 * list. The constructor reads HP, a number and a barrage count, and uses the number to choose the
 * spawn height and side. Update moves the enemy along x at most once every 10 ms of game time and
 * turns it at the stage edges. It then updates every barrage and drops each one that reports it is
 * finished. Update returns true only once HP is below zero and no barrages are left. Change
 * applies only to the enemy whose No matches, and Draw keeps drawing barrages after the enemy
 * sprite stops.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using LORVEVIK.MainGame;
using LORVEVIK.MainGame.Bullet;
using LORVEVIK.Graphics;
using LORVEVIK.Component;
using LORVEVIK.Helper;
using LORVEVIK.MainGame.ScriptManager;

namespace LORVEVIK.MainGame
{
    /// <summary>
    /// 敌军
    /// </summary>
    public class Enemy
    {
        public Stage currentStage;              //当前所在关卡
        public Vector2 enemyPosition;           //敌军位置
        public double enemyHP;                  //敌军血量
        protected TextureSP enemyTextureLeft;      //图形绘制左摆
        protected TextureSP enemyTextureRight;     //图形绘制有摆
        /// <summary>
        /// Converts stage-local coordinates to screen space by adding the stage centre and negating
        /// y. For example, position (10, 200) with centre (300, 400) gives (310, 200).
        /// </summary>
        public Vector2 AbsolutePosition         //绝对位置计算
        {
            get
            {
                return new Vector2(this.enemyPosition.X + this.currentStage.CenterPosition.X,
                                           -this.enemyPosition.Y + this.currentStage.CenterPosition.Y);
            }
        }
        protected double speed;                 //敌军速度
        protected double degree;                //敌军方向
        /// <summary>
        /// Holds the game time of the last movement step, so Update steps at most once per 10 ms.
        /// It starts at 0, so the first Update after 10 ms of game time moves at once.
        /// </summary>
        protected double lastUpdateTimeMs;      //上次更新时间

        public List<Barrage> barrages;            //所有弹幕的列表
        protected double currentRotation;                 //当前弹幕方向
        /// <summary>
        /// Selects spawn height and side, filters Change calls, and is passed as an int to each
        /// barrage, where BarrageScriptManager matches it against enemies on the stage.
        /// </summary>
        public double No;                       //弹幕编号
        protected string enemyName;             //敌军名称

        //boss 出现
        public Enemy(Stage stage,List<string> commands,string enemyName)
        {
            this.enemyName = enemyName;
            this.currentStage = stage;
            this.barrages = new List<Barrage>();
            // Reads the command layout as index 1 HP, index 2 number, index 3 barrage count n,
            // then indexes 4 to 3+n barrage names. Index 0 is not read here, and a shorter list
            // throws from the indexer.
            double hp = double.Parse(commands[1]);
            double no = int.Parse(commands[2]);
            int n = int.Parse(commands[3]);
            Vector2 pos;
            float height;
            // Picks the spawn height from the number: 1–2 gives 200, 3–4 gives 250, 5–6 gives 300
            // and 7 or more gives 350. Zero or a negative number also falls through to 200.
            if (no > 6)
            {
                height = 350;
            }
            else if (no > 4)
            {
                height = 300;
            }
            else if (no > 2)
            {
                height = 250;
            }
            else
            {
                height = 200;
            }
            // Odd numbers start at the left edge and even numbers at the right. For example, no=5
            // starts at (-MaxX, 300) and no=4 at (MaxX, 250).
            pos = new Vector2(-this.currentStage.MaxXPosition, height);
            if (no % 2 == 0)
            {
                pos = new Vector2(this.currentStage.MaxXPosition, height);
            }
            for (int i = 0; i < n; i++)
            {
                this.barrages.Add(new Barrage(currentStage, commands[4+i], (int)no,this));
            }

            this.currentStage = stage;
            this.enemyPosition = pos;
            // The enemy starts with speed 2 and degree 0, which steps +2 in x. An enemy spawned at
            // +MaxX is already past MaxX-10, so the first step sets speed to -2 and it moves left.
            this.speed = 2.0;
            this.degree = 0;
            this.enemyHP = hp;
            this.No = no;
            // Builds both sprite names from enemyName, for example "stg_boss_" + name + "_Left".
            this.enemyTextureLeft = new TextureSP(SPGame.GlobalSprite, "stg_boss_" + this.enemyName + "_Left");
            this.enemyTextureRight = new TextureSP(SPGame.GlobalSprite, "stg_boss_" + this.enemyName + "_Right");

        }

        /// <summary>
        /// 变化改编
        /// </summary>
        /// <param name="spd">速度</param>
        /// <param name="spdDelta">速度的变化量</param>
        /// <param name="deg">方向</param>
        /// <param name="degDelta">方向的变化量</param>
        /// <param name="no">符卡所用的编号</param>
        /// <param name="ifAbsolute">是否使用绝对变化值</param>
        public void Change(double spd, double spdDelta, double deg, double degDelta, int no, int ifAbsolute)
        {
            // Calls whose number differs from this enemy's No are ignored, so one broadcast can
            // target a single enemy.
            if (this.No != no)
            {
                return;
            }
            this.speed = spd;
            // With a positive flag, a negative deg aims at the player through Atan2 in radians,
            // and any other deg is set directly. Otherwise deg is added to the current direction.
            if (ifAbsolute > 0)
            {
                if (deg < 0)
                {
                    this.degree = (float)Math.Atan2(Player.position.Y - this.enemyPosition.Y,
                        Player.position.X - this.enemyPosition.X);
                }
                else
                {
                    this.degree = deg;
                }
            }
            else
            {
                this.degree += deg;
            }
            
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>是否关卡已通过</returns>
        public bool Update()
        {
            // An HP of exactly 0 does not count as defeated, and the level stays open while any
            // barrage is still alive.
            if (this.enemyHP < 0 && this.barrages.Count == 0)
            {
                return true;
            }
            //数据计算
            if (TimeHelper.TotalGameTimeMs-this.lastUpdateTimeMs > 10)
            {
                //测试
                // At an edge speed takes the sign that, times cos(degree), steps back toward the
                // centre.
                if (this.enemyPosition.X > this.currentStage.MaxXPosition - 10)
                {
                    this.speed = Math.Cos(this.degree) < 0 ? 2.0 : -2.0;
                }
                // Example: with degree π, cos is -1, so at the left edge speed becomes -2 and the
                // step -2 × -1 = +2 moves right.
                if (this.enemyPosition.X < -this.currentStage.MaxXPosition + 10)
                {
                    this.speed = Math.Cos(this.degree) < 0 ? -2.0 : 2.0;
                }

                // Only x changes, and degree acts only through its cosine, so the enemy keeps its
                // spawn height. For example, speed 2 at degree 0 adds 2 to x.
                this.enemyPosition.X += (float)(this.speed * Math.Cos(this.degree));

                this.lastUpdateTimeMs = TimeHelper.TotalGameTimeMs;
            }
            //弹幕遍历
            for (int i = 0; i < this.barrages.Count; i++)
            {
                Barrage ba = this.barrages[i];
                // When a finished barrage is removed, i is stepped back so the item that shifts
                // into slot i is not skipped. Barrages keep updating after HP drops below zero.
                if (ba.Update())
                {
                    this.barrages.RemoveAt(i);
                    i--;
                }
            }
            return false;
        }

        /// <summary>
        /// 绘图
        /// </summary>
        public void Draw()
        {

            //绘制弹幕
            foreach (Barrage ba in this.barrages)
            {
                // Barrages are drawn first and even when HP is below zero, so remaining bullets
                // stay visible after the sprite is gone.
                ba.Draw();
            }

            if (this.enemyHP < 0)
            {
                return;
            }
            // The direction of the horizontal step chooses the left- or right-facing sprite.
            if (this.speed * Math.Cos(this.degree) < 0)
            {
                this.enemyTextureLeft.RenderCentered(this.AbsolutePosition.X, this.AbsolutePosition.Y, 0.5f);
            }
            else
            {
                this.enemyTextureRight.RenderCentered(this.AbsolutePosition.X, this.AbsolutePosition.Y, 0.5f);
            }
        }

    }
}
