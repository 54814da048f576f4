/*
 * Drives a boss: its position, health bars, sprites and a list of barrages. The constructor reads
 * position, endurance, name, HP, full HP and barrage names from a command argument list, and loads
 * three sprites named after the boss. Update only runs once the static barrageBegin flag is set.
 * It runs a timed cycle of standing then moving, clamps the position to the stage, and advances
 * each barrage, dropping finished ones. Draw picks a sprite from the same timing window, draws the
 * barrages and scales the two bars. Position, HP, endurance and name are static, so every Boss
 * shares them.
 */
using System;
using System.Collections.Generic;
using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame
{
    public class Boss
    {
        public Stage currentStage;
        /// <summary>
        /// Stage-relative position with Y pointing up. AbsolutePosition flips it into screen
        /// coordinates.
        /// </summary>
        public static Vector2 bossPosition;
        
        public static double bossDurable;
        public static double bossFullDurable;
        public static double bossHP;
        public static double bossFullHP;
        public static string bossName;

        protected TextureSP bossTexture;
        protected TextureSP DurableTexture;
        protected TextureSP HPTexture;
        protected AnimatedTexture bossTexStatic;
        protected AnimatedTexture bossTexLeft;
        protected AnimatedTexture bossTexRight;

        public Vector2 AbsolutePosition
        {
            get
            {
                // X is added to the stage centre and Y is subtracted from it. For example, a boss
                // at (10, 200) with centre (300, 400) is drawn at (310, 200).
                return new Vector2(bossPosition.X + currentStage.CenterPosition.X, -bossPosition.Y + currentStage.CenterPosition.Y);
            }
        }

        /// <summary>
        /// Start of the current cycle: stoppingTimeMs of standing, then moveLastTimeMs of moving,
        /// after which Update restarts the cycle at the current time. With the defaults, a cycle
        /// starting at 0 ms stands until 3000 ms, moves until 4000 ms and restarts on the first
        /// update after that.
        /// </summary>
        protected double lastMoveTimeMs;
        protected double moveLastTimeMs = 1000;
        /// <summary>
        /// Distance moved per Update call during the moving window, not per second.
        /// </summary>
        protected double speed = 1;
        protected double stoppingTimeMs = 3000;
        protected double degree;
        public List<Barrage> barrages;
        protected string barrageName;

        public Boss(Stage stage, List<String> commands)
        {
            currentStage = stage;

            barrages = new List<Barrage>();

            // Arguments 1 to 7 are x, y, endurance, name, HP, full HP and barrage count, followed
            // by that many barrage names from index 8. Index 0 is not read.
            Vector2 initPos = new Vector2(float.Parse(commands[1]), float.Parse(commands[2]));
            double durable = double.Parse(commands[3]);
            string bossName = commands[4];
            bossHP = double.Parse(commands[5]);
            bossFullHP = double.Parse(commands[6]);
            int barragesCount = int.Parse(commands[7]);
            for(int i = 0; i< barragesCount; i++)
            {
                barrages.Add(new Barrage(currentStage, commands[8+i],0,null));
            }

            currentStage = stage;
            bossPosition = initPos;
            DurableTexture = new TextureSP(SPGame.GlobalSprite, "bossDurable");
            HPTexture = new TextureSP(SPGame.GlobalSprite, "bossHP");
            bossFullDurable = durable;
            bossDurable = bossFullDurable;
            lastMoveTimeMs = TimeHelper.TotalGameTimeMs;
            Boss.bossName = bossName;

            // Sprite asset names are built from the boss name: name "a" loads "stg_boss_a_Static",
            // "stg_boss_a_Left" and "stg_boss_a_Right", each as a one-cell animation.
            bossTexStatic = new AnimatedTexture(SPGame.GlobalSprite, "stg_boss_" + bossName + "_Static", 1, 1, 1);
            bossTexLeft = new AnimatedTexture(SPGame.GlobalSprite, "stg_boss_" + bossName + "_Left", 1, 1, 1);
            bossTexRight = new AnimatedTexture(SPGame.GlobalSprite, "stg_boss_" + bossName + "_Right", 1, 1, 1);
        }

        public static bool barrageBegin = false;

        public void Update()
        {
            if (!barrageBegin)
                return;
            Random rd = new Random();
            //位置判定
            if (lastMoveTimeMs < TimeHelper.TotalGameTimeMs && TimeHelper.TotalGameTimeMs < lastMoveTimeMs + stoppingTimeMs)
            {
                //改变方向
                if (Player.position.X < bossPosition.X)
                    degree = MathHelper.Pi;
                else
                    degree = 0;
                // Random.Next(-1, 1) excludes its upper bound, so this adds -1 or 0 radians. The
                // angle is chosen again on every update during the standing window, and the last
                // choice is the one used for moving.
                degree += rd.Next(-1, 1);
            }

            if (lastMoveTimeMs + stoppingTimeMs < TimeHelper.TotalGameTimeMs && TimeHelper.TotalGameTimeMs < lastMoveTimeMs + stoppingTimeMs + moveLastTimeMs)
            {
                // Moves speed units along degree each call. Y grows upward here, matching
                // bossPosition.
                bossPosition.X += (float)(Math.Cos(degree) * speed);
                bossPosition.Y += (float)(Math.Sin(degree) * speed);
            }

            // Once both windows have passed, the cycle restarts from the current time.
            if (lastMoveTimeMs + stoppingTimeMs + moveLastTimeMs < TimeHelper.TotalGameTimeMs)
                lastMoveTimeMs = TimeHelper.TotalGameTimeMs;

            // Keeps X within ±MaxXPosition.
            if (bossPosition.X > currentStage.MaxXPosition)
                bossPosition.X = currentStage.MaxXPosition;

            if (bossPosition.X < -currentStage.MaxXPosition)
                bossPosition.X = -currentStage.MaxXPosition;

            // Keeps Y within [100, MaxYPosition − 50]. The lower clamp runs last, so it wins if
            // that range is empty.
            if (bossPosition.Y > currentStage.MaxYPosition - 50)
                bossPosition.Y = currentStage.MaxYPosition - 50;

            if (bossPosition.Y < 100)
                bossPosition.Y = 100;

            for (int i = 0; i < barrages.Count; i++)
            {
                Barrage barrage = barrages[i];
                //完成的命令将被删除，这样才不会出现错误。
                if (barrage.Update())
                {
                    // Stepping i back stops the element that shifted into slot i from being
                    // skipped.
                    barrages.RemoveAt(i);
                    i--;
                }
            }
        }


        public void Draw()
        {
            // Outside the moving window (standing, at a boundary, or waiting for the barrage) or
            // while dialogue is shown, the static sprite is drawn.
            if (TimeHelper.TotalGameTimeMs <= lastMoveTimeMs + stoppingTimeMs || TimeHelper.TotalGameTimeMs >= lastMoveTimeMs + stoppingTimeMs + moveLastTimeMs || currentStage.IsMessageDisplay) 
            {
                bossTexStatic.ARenderCentered(AbsolutePosition);
            }
            else if(lastMoveTimeMs + stoppingTimeMs < TimeHelper.TotalGameTimeMs && TimeHelper.TotalGameTimeMs < lastMoveTimeMs + stoppingTimeMs + moveLastTimeMs)
            {
                // Uses the right-facing sprite when the horizontal step is positive, and the left
                // one otherwise.
                if (Math.Cos(degree) * speed > 0)
                    bossTexRight.ARenderCentered(AbsolutePosition);
                else
                    bossTexLeft.ARenderCentered(AbsolutePosition);
            }

            foreach (Barrage barrage in barrages)
            {
                barrage.Draw();
            }
            // Each bar is 495 pixels at full value and shrinks in proportion. For example, 250 of
            // 1000 HP gives (int)123.75 = 123 pixels.
            HPTexture.RenderOnScreen(new Rectangle(105, 61, (int)(495 * bossHP / bossFullHP), 10));
            DurableTexture.RenderOnScreen(new Rectangle(105, 89, (int)(495 * bossDurable / bossFullDurable), 10));
        }

        ~Boss()
        {
            // Runs only when the garbage collector finalizes this Boss, so the three sprites stay
            // unflagged until then.
            bossTexLeft.Remove();
            bossTexRight.Remove();
            bossTexStatic.Remove();
        }
    }
}
