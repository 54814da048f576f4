/*
 * Runs one bullet source inside a barrage. It works through a queue of script commands, moves by
 * its speed and degree each frame, and owns the bullets and lasers it fires. In Update, the
 * combined order delegate is invoked on the front command. The command is kept when a handler sets
 * continueScript; otherwise it is dequeued and waitTimeMs is reset. Update then moves the source,
 * ties a No -500 source to the boss or the current enemy, updates bullets and lasers, and reports
 * whether the shooter can be removed. Firing works only after a running Update has set updateOK,
 * and only while the source is not Dead.
 */
namespace LORVEVIK.MainGame
{
    using Bullet;
    using Helper;
    using KScript;
    using Graphics;
    using Microsoft.Xna.Framework;
    using ScriptManager;
    using Manager;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Microsoft.Xna.Framework.Graphics;
    using LORVEVIK.MainGame.SLG;

    /// <summary>
    /// 子弹源
    /// </summary>
    public class Shooter
    {
        protected double lastShootTimeMs = -10;  //最后一次射击时刻
        protected double lastSpreadBulletTimeMs = 0;    //最后一次发射子弹的时刻
        protected double juLastTimeMs = -10;  //最后一次聚气射击时刻

        /// <summary>
        /// 当前时段
        /// </summary>
        public Barrage currentBarrage;

        /// <summary>
        /// 子弹源状态
        /// </summary>
        public BulletSourceState shooterState;

        /// <summary>
        /// 子弹队列
        /// </summary>
        public List<AdvancedBullet> advancedBullets = new List<AdvancedBullet>();

        public List<Laser> lasers = new List<Laser>();

        /// <summary>
        /// 时间计数器——毫秒
        /// </summary>
        protected double liveTimeMs;

        protected double speed;	//速度
        protected double degree;	//角度

        /// <summary>
        /// 设置时间
        /// </summary>
        protected double waitTimeMs;

        /// <summary>
        /// 获取时间
        /// </summary>
        public double WaitTimeMs
        {
            get
            {
                return this.waitTimeMs;
            }
        }

        /// <summary>
        /// 子弹源位置
        /// </summary>
        public Vector2 sourcePosition;

        /// <summary>
        /// Converts the barrage-relative position to screen space. X adds the barrage center, while
        /// Y is negated before adding, so positive Y points up. For example, source (10, 20) with
        /// center (240, 300) gives (250, 280).
        /// </summary>
        public Vector2 AbsolutePosition
        {
            get
            {
                return new Vector2(this.sourcePosition.X + currentBarrage.CenterPosition.X, -this.sourcePosition.Y + currentBarrage.CenterPosition.Y);
            }
        }

        /// <summary>
        /// Starts as EmptyOrder, so Invoke always has a target; AddOrder combines each handler onto
        /// it.
        /// </summary>
        protected Extend orders;
        public Queue<List<string>> commandQueue;   //开启的脚本队列
        protected ShooterScriptManager script;

        /// <summary>
        /// 用于修改等待状态
        /// </summary>
        public bool continueScript;

        protected Thread scriptThread;
        /// <summary>
        /// While false, Update returns false without advancing, and Draw and the change methods do
        /// nothing.
        /// </summary>
        public bool isRunning;
        
        /// <summary>
        /// Compared with the no argument of the change methods, so those commands reach only the
        /// shooter with that number. The value -500 also selects the follow logic in Update and
        /// hides the source sprite in Draw.
        /// </summary>
        protected int No;

        protected int current;

        private AnimatedTexture BossTex;

        protected void DrawAdvancedBullets()
        {
            foreach (AdvancedBullet bullet in this.advancedBullets)
            {
                bullet.Draw();
            }
        }

        public void changeLaser(double degreeDelta, int no)
        {
            // Unlike the position and speed changes, this does not compare no with No; it passes
            // no on to every laser.
            if (!isRunning)
                return;
            foreach (Laser laser in lasers)
            {
                laser.Change(degreeDelta, no);
            }
        }

        public void snipeLaser(double degree, double time, double timeNo, string pic, int no, double scale)
        {
            // No laser is added while the source is Dead, before the first running Update, or when
            // the source is more than 50 units past the barrage's Max positions on any side.
            if (shooterState == BulletSourceState.Dead)
            {
                return;
            }

            if (!updateOK)
            {
                return;
            }

            if (this.sourcePosition.X > this.currentBarrage.MaxXPosition + 50.0f || this.sourcePosition.Y > this.currentBarrage.MaxYPosition + 50.0f 
                || this.sourcePosition.X < -this.currentBarrage.MaxXPosition - 50.0f || this.sourcePosition.Y < -this.currentBarrage.MaxYPosition - 50.0f)
            {
                return;
            }

            // Atan2(dy, dx) in barrage coordinates gives the angle toward the player, and degree
            // is added as an offset. For example, a player 10 to the right and 10 higher in Y
            // gives pi/4, about 0.785, rounded through float.
            double pdeg = (float)Math.Atan2(Player.position.Y - this.sourcePosition.Y, Player.position.X - this.sourcePosition.X);
            Laser newLaser = new Laser(this, this.sourcePosition, degree + pdeg, 0, time, timeNo, pic, no, scale);
            this.lasers.Add(newLaser);
        }

        public void addLaser(double degree, double degreeDelta, double time, double timeNo, string pic, int no, double scale)
        {
            if (shooterState == BulletSourceState.Dead)
            {
                return;
            }

            if (!updateOK)
            {
                return;
            }

            if (this.sourcePosition.X > this.currentBarrage.MaxXPosition + 50.0f || this.sourcePosition.Y > this.currentBarrage.MaxYPosition + 50.0f
                || this.sourcePosition.X < -this.currentBarrage.MaxXPosition - 50.0f || this.sourcePosition.Y < -this.currentBarrage.MaxYPosition - 50.0f)
            {
                return;
            }

            // Here degree is an absolute angle, and degreeDelta is handed to the laser unchanged.
            Laser newLaser = new Laser(this, this.sourcePosition, degree, degreeDelta, time, timeNo, pic, no, scale);
            this.lasers.Add(newLaser);
        }

        public void HandleLasers()
        {
            // A laser is removed as soon as its Update returns true. Stepping i back after
            // RemoveAt keeps the element that slid into slot i from being skipped.
            for (int i = 0; i < lasers.Count; i++)
            {
                Laser laser = lasers[i];
                if (laser.Update() == true)
                {
                    lasers.RemoveAt(i);
                    i--;
                }
            }
        }

        public void DrawLasers()
        {
            foreach (Laser laser in lasers)
            {
                laser.Draw();
            }
        }

        TextureSP sourceTexture;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="barrage">当前时段</param>
        /// <param name="x">子弹源位置</param>
        /// <param name="y">子弹源位置</param>
        public Shooter(Barrage barrage, float x, float y, string name, float spd, float deg, int no)
        {
            // Order matters: commandQueue and the textures are all created before script.Execute
            // runs at the end.
            sourceTexture = new TextureSP(SPGame.GlobalSprite, "mahoujin");
            currentBarrage = barrage;
            sourcePosition = new Vector2(x, y);
            speed = spd;
            degree = deg;
            liveTimeMs = 0;
            orders = new Extend(EmptyOrder);
            script = new ShooterScriptManager(this, name);
            commandQueue = new Queue<List<string>>();

            shooting = new AnimatedTexture(SPGame.GlobalSprite, "shootNew", 2, 4, 32);
            this.No = no;
            script.Execute();
        }

        AnimatedTexture shooting;

        protected double shootTimeMs = 0;
        protected Vector2 shootPoint;

        protected void Unload()
        {
            shooting.Remove();
        }

        ~Shooter()
        {
            // Releases the muzzle animation when the object is collected, in addition to the
            // Unload call that Update makes when the shooter finishes.
            this.Unload();
        }
        
        public void ChangePosition(double x, double y, int no)
        {
            if (!isRunning)
                return;
            if (No != no)
                return;
            // Applies only while running, and only to the shooter whose No equals no.
            sourcePosition.X = (float)x;
            sourcePosition.Y = (float)y;
        }


//==========================================================
public void StartNewBoss(double time)
{
	// (0, 0) is the barrage center once AbsolutePosition maps it to the screen.
	sourcePosition = new Vector2(0, 0);
}
//==========================================================
        //==========================================================
        public void changeSnipe(double spd, int no)
        {
            if (!isRunning)
                return;
            if (No != no)
                return;
            speed = spd;
            // Points the source's own movement at the player's position at this moment; later
            // player moves do not re-aim it.
            degree = (float)Math.Atan2(Player.position.Y - sourcePosition.Y, Player.position.X - sourcePosition.X);
        }
        //==========================================================
        public void changeAbsolutely(double spd, double deg, int no)
        {
            if (!isRunning)
                return;
            if (No != no)
                return;
            speed = spd;
            degree = deg;
        }
        //==========================================================
        public void changeRelative(double spd, double deg, int no)
        {
            if (!isRunning)
                return;
            if (No != no)
                return;
            speed = spd;
            // The heading is shifted rather than replaced, so 1.0 plus 0.5 gives 1.5 radians,
            // while speed is still replaced outright.
            degree += deg;
        }
        public void changeBullet(float speed, int ifAbsolutely, float degree, float speeda, float degreea, int no)
        {
            // The mode comes from ifAbsolutely and the sign of degree. If ifAbsolutely is 1 and
            // degree is negative, snipeChange runs without an angle. If ifAbsolutely is 1 and
            // degree is zero or more, bulletChange sets an absolute angle. Any other ifAbsolutely
            // makes a relative change. In every mode, no goes to each bullet rather than being
            // compared here.
            if (ifAbsolutely == 1)
            {
                if (degree < 0)
                {
                    foreach (AdvancedBullet bullet in advancedBullets)
                    {
                        bullet.snipeChange(speed, speeda, degreea, no);
                    }
                }
                else
                {
                    foreach (AdvancedBullet bullet in advancedBullets)
                    {
                        bullet.bulletChange(speed, degree, speeda, degreea, no);
                    }
                }
            }
            else
            {
                foreach (AdvancedBullet bullet in advancedBullets)
                {
                    bullet.relChange(speed, degree, speeda, degreea, no);
                }
            }
        }
        /// <summary>
        /// 射击函数
        /// </summary>
        /// <param name="speed">速度</param>
        /// <param name="degree">角度</param>
        public void shoot(float speed, float degree, float speeda, float degreea, int no, string textureName)
        {
            if (shooterState == BulletSourceState.Dead)
            {
                return;
            }

            if (!updateOK)
            {
                return;
            }

            // Records when and where on screen the shot happened, for the 250 ms muzzle animation
            // in Draw; the bullet itself starts from the relative sourcePosition.
            shootTimeMs = TimeHelper.TotalGameTimeMs;
            shootPoint = new Vector2(AbsolutePosition.X, AbsolutePosition.Y);

            this.shooterState = BulletSourceState.Living;

            this.advancedBullets.Add(new AdvancedBullet(this, sourcePosition, speed, degree, speeda, degreea, no, textureName));
        }

        /// <summary>
        /// 针炸
        /// </summary>
        /// <param name="speed">速度</param>
        /// <param name="pdegree">角度</param>
        public void snipe(float speed, float pdegree, float speeda, float degreea, int no, string textureName)
        {
            if (shooterState == BulletSourceState.Dead)
            {
                return;
            }

            if (!updateOK)
            {
                return;
            }

            shootTimeMs = TimeHelper.TotalGameTimeMs;
            shootPoint = new Vector2(AbsolutePosition.X, AbsolutePosition.Y);

            this.shooterState = BulletSourceState.Living;

            // pdegree is an offset from the direction to the player, so 0 fires straight at the
            // player.
            float degree = (float)Math.Atan2(Player.position.Y - sourcePosition.Y, Player.position.X - sourcePosition.X);
            this.advancedBullets.Add(new AdvancedBullet(this, sourcePosition, speed, degree + pdegree, speeda, degreea, no, textureName));
        }

        /// <summary>
        /// 处理高级子弹
        /// </summary>
        public void HandleAdvancedBullet()
        {
            for (int i = 0; i < advancedBullets.Count; i++)
            {
                // Same removal rule as HandleLasers: a bullet whose Update returns true is
                // dropped, and i steps back so no bullet is skipped.
                AdvancedBullet bullet = advancedBullets[i];
                if (bullet.Update() == true)
                {
                    this.advancedBullets.RemoveAt(i);
                    i--;
                }
            }
        }
        public static BulletSourceState advancedState = BulletSourceState.Dead;

        /// <summary>
        /// Stays false until a running Update gets past its command loop, so earlier shot and laser
        /// requests are dropped.
        /// </summary>
        protected bool updateOK = false;

        /// <summary>
        /// 更新子弹源，返回是否可以移除
        /// </summary>
        public bool Update()
        {
			if (isRunning)
			{
				//主逻辑
				while (commandQueue.Count > 0)
				{
					// Every handler sees the front command. If one sets continueScript, the
					// command stays queued and the loop stops until the next frame. Otherwise the
					// command is dequeued, waitTimeMs restarts at 0 and the next command runs in
					// the same frame.
					orders.Invoke(commandQueue.Peek());
					if (continueScript)
					{
						continueScript = false;
						break;
					}
					else
					{
						commandQueue.Dequeue();
						waitTimeMs = 0;
					}
					continueScript = false;
				}
				// waitTimeMs therefore measures time spent on the currently held command. Movement
				// applies speed once per frame, not per millisecond.
				waitTimeMs += TimeHelper.ElapsedGameTimeMs;
				sourcePosition.Y += (float)(speed * Math.Sin(degree));
				sourcePosition.X += (float)(speed * Math.Cos(degree));
                // A -500 source in barrage 0 follows Boss.bossPosition and becomes Dead once
                // bossDurable drops below 0. In any other barrage it follows the current enemy,
                // and becomes Dead if there is none.
                if (No == -500 && currentBarrage.No == 0)
                {
                    if (Boss.bossDurable < 0)
                    {
                        shooterState = BulletSourceState.Dead;
                    }
                    sourcePosition = Boss.bossPosition;
                }
                else if (No == -500)
                {
                    if (currentBarrage.currentEnemy != null)
                    {
                        sourcePosition = currentBarrage.currentEnemy.enemyPosition;
                    }
                    else
                    {
                        shooterState = BulletSourceState.Dead;
                    }
                }
				// These checks mark any shooter Dead, not only -500, once the boss or the current
				// enemy drops below zero. Dead blocks new shots only; bullets and lasers already
				// fired keep updating.
				if (currentBarrage.No == 0 && Boss.bossDurable < 0)
				{
                    shooterState = BulletSourceState.Dead;
				}
				if (currentBarrage.No != 0 && currentBarrage.currentEnemy != null && currentBarrage.currentEnemy.enemyHP < 0)
				{
					shooterState = BulletSourceState.Dead;
				}
			}
			else
			{
				return false;
			}
            // Set after the command loop, so firing commands handled in the first running frame
            // are still dropped.
            updateOK = true;
			HandleAdvancedBullet();
            HandleLasers();
			// Removal needs both conditions: the source is more than 50 units past the barrage's
			// Max positions on some side, and no bullets or lasers remain. Then the animation is
			// unloaded and true is returned.
			if (sourcePosition.X > currentBarrage.MaxXPosition + 50.0f || sourcePosition.Y > currentBarrage.MaxYPosition + 50.0f || sourcePosition.X < -currentBarrage.MaxXPosition - 50.0f || sourcePosition.Y < -currentBarrage.MaxYPosition - 50.0f)
			if (this.advancedBullets.Count == 0 && this.lasers.Count == 0)
			{
				Unload();
				return true;
			}
			return false;
		}

        /// <summary>
        /// 绘制函数
        /// </summary>
        public void Draw()
        {
			if (!isRunning)
				return;
            if (No != -500)
            {
                sourceTexture.RenderCentered(AbsolutePosition);
            }
            this.DrawAdvancedBullets();
            DrawLasers();
            // Shows the muzzle animation for 250 ms after the last shot, at the screen point
            // captured when that shot was fired.
            if (TimeHelper.TotalGameTimeMs - this.shootTimeMs < 250)
            {
                shooting.ARenderCentered(shootPoint.X, shootPoint.Y, 1.0f, Color.White, 0, new Vector2(0.0f, 0.0f), SpriteEffects.None, 0.0f, BlendState.AlphaBlend);
            }
        }

        /// <summary>
        /// 添加命令
        /// </summary>
        /// <param name="newOrder">命令</param>
        public void AddOrder(Extend newOrder)
        {
            // Delegate.Combine appends, so on every Invoke the handlers run in the order they were
            // added.
            this.orders = (Extend)Delegate.Combine(this.orders, newOrder);
        }

        /// <summary>
        /// 空命令
        /// </summary>
        /// <param name="args"></param>
        protected void EmptyOrder(List<string> args)
        {
        }
    }
}
