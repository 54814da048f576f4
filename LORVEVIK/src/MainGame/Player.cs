/*
 * Drives the player ship of a stage. Update runs once per frame: it adds to the live time, ticks
 * the power, respawn and invincibility timers, moves the companion chain, reads input through
 * HandleAction, advances the ship's bullets and handles bombs. Draw and the two focus methods
 * render the result afterwards. Positions are kept in stage coordinates centred on the stage with
 * Y pointing up, and are converted to screen coordinates by adding the stage centre and flipping
 * Y. Many values, among them position, lives, speed, god mode and the power gauge, are static, so
 * every Player instance shares them and outside code can read them. The constructor leaves the
 * ship Dead and LoadContent must run before Draw; StartNewPlayer then sets it to Starting, after
 * which Update flies it up from below the lower bound and switches it to Living.
 */
using System;
using System.Collections.Generic;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Manager;
using LORVEVIK.MainGame.Bullet;

namespace LORVEVIK.MainGame
{
    /// <summary>
    /// Player
    /// </summary>
    public class Player
    {
        // *** 以下参数方便外部访问
        public static bool IsHit = false;
        /// <summary>
        /// Invincibility flag; it starts true and Update clears it once godTimeMs counts down below
        /// zero.
        /// </summary>
        public static bool IsGod = true;

        /// <summary>
        /// When set, holding the shoot key also turns on accurate (slow) mode in HandleAction.
        /// </summary>
        public static bool IsAutoAccurateMode = false;
        public static int bombs = 3;
        public static int score = 0;

        public static float speed = 4.5f; //* 防止X轴与Y轴方向移动速度不同，不能除slack
        public static float accurate = 0.3f; //* 精确模式下的慢速
        /// <summary>
        /// KeepInRange clamps movement to [-280, 280] on X and [-340, 340] on Y in stage
        /// coordinates.
        /// </summary>
        public static float MaxXPosition = 280f; // 自机的 X 轴坐标的最大值
        public static float MaxYPosition = 340f; // 自机的 Y 轴坐标的最大值
        /// <summary>
        /// Starts at the bottom centre of the play area; stage Y grows upward, so -MaxYPosition is
        /// the lowest row.
        /// </summary>
        public static Vector2 position = new Vector2(0f, -MaxYPosition);

        // 射击时间控制
        static double lastShootTimeMs = -500;
        /// <summary>
        /// Used as a countdown: StartNewPlayer sets it to the respawn delay plus 2000, and Update
        /// subtracts elapsed time until it drops below zero, which ends IsGod.
        /// </summary>
        public static double godTimeMs = 2000; // 强制屏幕时间

        // 复活屏极时间控制（单位；毫秒）
        static double startPlayerTimeMs = 0;

        // 僚机
        public static int retinueType = 3;
        public static int graceNum = 0;

        // 火力槽
        public static double powerNum = 0;
        /// <summary>
        /// Full mark of the power gauge; Update caps powerNum at it, and reaching it while shooting
        /// starts the doubled-power period.
        /// </summary>
        public static double powerFullNum = 15;


        // 当前关卡信息（场景 `Stage` 相关）
        public Stage currentStage;
        /// <summary>
        /// Slow, precise movement; HandleAction recomputes it from input every Living frame, and it
        /// is forced on while Starting.
        /// </summary>
        public static bool IsAccurateMode;

        public PlayerState state;

        TimeSpan killPlayerTime = TimeSpan.Zero;
        public static int lives;
        public static float diagonalSpeed;

        public ShipBulletType bulletType;

        /// <summary>
        /// Milliseconds accumulated by Update since construction; the main shot timer and the
        /// companion shot timer compare against this value, not against total game time.
        /// </summary>
        double liveTimeMs;

        //* 主角纹理
        AnimatedTexture playerTex;
        AnimatedTexture focusTex;
        TextureSP focusPoint;
        
        protected string playerName;
        protected AnimatedTexture playerTexStatic; //自机静态图像
        protected AnimatedTexture playerTexLeft;   //向左移动图像
        protected AnimatedTexture playerTexRight;  //向右移动图像

        //僚机1纹理
        protected TextureSP retinueType1Tex = new TextureSP(SPGame.GlobalSprite, "retinue1");
        /// <summary>
        /// Companion count; the constructor overwrites it with the number of companion names, and
        /// the loops compare int indices against this double.
        /// </summary>
        public double retinueNum = 2;
        /// <summary>
        /// Link length of the type-3 companion chain: each doll is pulled until it is within this
        /// distance of the ship or of the doll ahead of it.
        /// </summary>
        protected double maxDistance = 30;
        /// <summary>
        /// Orbit angle in radians of the type-1 companions; Draw advances it and RetinueShoot fires
        /// from the same angle.
        /// </summary>
        protected double retinueType1Degree;
        protected double lastRetinueShootTimeMs;
        //僚机3纹理
        protected List<TextureSP> retinueType3Tex = new List<TextureSP>();
        /// <summary>
        /// Stage-coordinate position of each type-3 doll, indexed like retinueType3Tex and
        /// retinuesType.
        /// </summary>
        protected Vector2[] retinueType3Position;

        //僚机2纹理
        protected TextureSP retinueType2Tex = new TextureSP(SPGame.GlobalSprite, "retinue2");

        //炸弹
        public double bombBeginTimeMs = -3000;
        /// <summary>
        /// Bomb durations in milliseconds for Type1 and Type2 ships; HandleBomb keeps isbomb true
        /// while total game time is within this span of bombBeginTimeMs.
        /// </summary>
        protected double bombType1TimeMs = 3000;
        protected double bombType2TimeMs = 100;

        public PlayerType playerType;
        /// <summary>
        /// Bomb resource: Type1 and Type2 bombs cost 30 and the Type3 power boost costs 50; the
        /// constructor replaces this default with playerMP.
        /// </summary>
        public double MP = 100;

        /// <summary>
        /// True while a bomb window is open; HandleBomb sets it and Draw shows the bomb effect.
        /// </summary>
        public bool isbomb;

        protected TextureSP bomb1Tex = new TextureSP(SPGame.GlobalSprite, "guard");
        protected TextureSP bomb2Tex = new TextureSP(SPGame.GlobalSprite, "clear");

        //火力槽
        public bool isPowerRedouble;
        /// <summary>
        /// Set when the doubled-power period starts; Update ends the period 6000 ms later.
        /// </summary>
        public double powerRedoubleBeginTimeMs = -1000;
        /// <summary>
        /// Last time the gauge drained while shooting; -1000 lets the first drain happen at once.
        /// </summary>
        protected double lastDecTimeMs = -1000;

        //主角被击中
        public Vector2 hitPosition;
        /// <summary>
        /// Time and place of the last hit; Draw fades a static ship image at hitPosition for 400 ms
        /// after hitTimeMs.
        /// </summary>
        public double hitTimeMs = -100;
        public int planeHP;
        public int planeDiff;
        public int planeCelerity;

        /// <summary>
        /// Bullet type fired by each type-3 doll, filled in by the constructor from the companion
        /// names.
        /// </summary>
        protected List<ShipBulletType> retinuesType = new List<ShipBulletType>();
        /// <summary>
        /// 我饭机的子弹
        /// </summary>
        public List<ShipBullet> bullets = new List<ShipBullet>();

        //* 以下是计算属性

        /// <summary>
        /// 飞机绝对位置坐标
        /// </summary>
        public Vector2 AbsolutePosition
        {
            get
            {
                // Adds the stage centre and flips Y, because stage Y grows upward and screen Y
                // grows downward; for example, position (10, 20) with centre (300, 400) gives
                // (310, 380).
                return new Vector2(position.X + currentStage.CenterPosition.X,
                    position.Y * -1 + currentStage.CenterPosition.Y);
            }
        }


        //* 以下是自机子弹功能

        /// <summary>
        /// 添加一个飞机子弹，自定命中原点
        /// </summary>
        /// <param name="bulletType"></param>
        /// <param name="bulletPosition"></param>
        /// <param name="bulletRoute"></param>
        public void AddBullet(ShipBulletType bulletType, Vector2 bulletPosition,
            ShootingRoute bulletRoute)
        {
            // Each bullet stays in the list until its own Update reports it finished;
            // HandleShipBullets then removes it.
            bullets.Add(new ShipBullet(this, bulletType, bulletPosition, bulletRoute));
        }

        /// <summary>
        /// 飞机子弹各功能执行
        /// </summary>
        protected void HandleShipBullets()
        {
            for (int index = 0; index < bullets.Count; ++index)
            {
                ShipBullet item = bullets[index];

                // A true result means the bullet is done; stepping the index back after RemoveAt
                // keeps the next bullet, which has shifted into this slot, from being skipped.
                if (item.Update())
                {
                    bullets.RemoveAt(index);
                    --index;
                }
            }
        }

        /// <summary>
        /// 飞机子弹绘制全部
        /// </summary>
        protected void DrawShipBullets()
        {
            foreach (ShipBullet item in bullets)
            {
                item.Draw();
            }
        }

        /// <summary>
        /// Sets up stats, companions and the main weapon. lives comes from planeCelerity and MP
        /// from playerMP, and the static bombs and speed are reset for every new Player.
        /// </summary>
        public Player(Stage stage, string playerName, int planeWeapon, int planeCelerity, int planeHP, int planeDiff, List<string> playerCompanions, int playerMP)
        {
            currentStage = stage;
            MP = playerMP;
            lives = planeCelerity;
            this.planeHP = planeHP;
            this.planeDiff = planeDiff;
            this.planeCelerity = planeCelerity;
            bombs = 3;
            speed = 7.0f;
            // Per-axis step for diagonal moves: 7 × √2 / 2 ≈ 4.95 on each axis, so a diagonal step
            // covers √(4.95² + 4.95²) ≈ 7 units, the same as a straight one.
            diagonalSpeed = speed * (float)Math.Pow(2, 0.5) / 2.0f;
            // Dead hides the ship in Draw and blocks input in HandleAction until StartNewPlayer is
            // called.
            state = PlayerState.Dead;

            liveTimeMs = 0;
            lastShootTimeMs = 0;

            // 初始化其它成员
            killPlayerTime = TimeSpan.FromSeconds(1);

            retinueNum = playerCompanions.Count;
            // Only type-3 companions are built here; types 1 and 2 use fixed textures and fixed
            // offsets.
            if (retinueType == 3)
            {
                retinueType3Position = new Vector2[(int)retinueNum];
                for (int i = 0; i < retinueNum; i++)
                {
                    // Each doll reuses the static sprite of the character it names.
                    retinueType3Tex.Add(new TextureSP(SPGame.GlobalSprite, "stg_player_" + playerCompanions[i] + "_Static"));
                }
                for (int i = 0; i < retinueNum; i++)
                {
                    retinueType3Position[i].X = 0;
                    // Dolls start 50 below the lower bound, where a respawning ship also appears,
                    // and retinue3Update pulls them into line.
                    retinueType3Position[i].Y = -MaxYPosition - 50;
                    // Only these three names add a bullet type; RetinueShoot reads retinuesType
                    // with the same index as the doll positions.
                    switch (playerCompanions[i])
                    {
                        case "walpurgis":
                            retinuesType.Add(ShipBulletType.Bullet1);
                            break;
                        case "charlotte":
                            retinuesType.Add(ShipBulletType.Bullet2);
                            break;
                        case "holger":
                            retinuesType.Add(ShipBulletType.Bullet3);
                            break;
                    }
                }
            }

            this.playerName = playerName;
            // planeWeapon 1 or 2 picks the main shot and any other value leaves bulletType
            // unchanged; the character checks below override it for the three listed names.
            switch (planeWeapon)
            {
                case 1:
                    bulletType = ShipBulletType.Bullet1;
                    break;
                case 2:
                    bulletType = ShipBulletType.Bullet2;
                    break;
                default:
                    break;
            }
            if(playerName == "walpurgis")
            {
                bulletType = ShipBulletType.Bullet1;
            }
            if (playerName == "charlotte")
            {
                bulletType = ShipBulletType.Bullet2;
            }
            if (playerName == "holger")
            {
                bulletType = ShipBulletType.Bullet3;
            }
        }

        /// <summary>
        /// 加载纹理
        /// </summary>
        public void LoadContent()
        {
            // Must run before Draw: this creates every texture used for the ship and the focus
            // marker, with the ship sprites named after the character.
            string playerName = this.playerName;
            playerTex = new AnimatedTexture(SPGame.GlobalSprite, "shipanimated", 1, 4, 8);
            focusTex = new AnimatedTexture(SPGame.GlobalSprite, "focus2", 2, 4, 10);
            playerTexStatic = new AnimatedTexture(SPGame.GlobalSprite, "stg_player_" + playerName + "_Static", 1, 1, 1);
            playerTexLeft = new AnimatedTexture(SPGame.GlobalSprite, "stg_player_" + playerName + "_Left", 1, 1, 1);
            playerTexRight = new AnimatedTexture(SPGame.GlobalSprite, "stg_player_" + playerName + "_Right", 1, 1, 1);
            focusPoint = new TextureSP(SPGame.GlobalSprite, "focuspoint");
        }

        /// <summary>
        /// Releases the textures that LoadContent created when the object is finalized.
        /// </summary>
        ~Player()
        {
            playerTex.Remove();
            focusTex.Remove();
            playerTexStatic.Remove();
            playerTexLeft.Remove();
            playerTexRight.Remove();
        }

        /// <summary>
        /// 角色复活
        /// </summary>
        /// <param name="setStartTime"></param>
        public void StartNewPlayer(double setStartTime)
        {
            // Respawns only while lives remain; otherwise the call does nothing and the state
            // stays as it was.
            if (lives > 0)
            {
                // setStartTime acts as a countdown: Update subtracts elapsed time and switches to
                // Living once it drops below zero. With 1000, the ship rises for about 1000 ms and
                // stays invincible about 2000 ms longer.
                startPlayerTimeMs = setStartTime;
                // Places the ship 50 below the lower bound; KeepInRange is not applied while
                // Starting, so the ship flies in from outside the play area.
                position = new Vector2(0, -MaxYPosition - 50);
                state = PlayerState.Starting;
                IsGod = true;
                godTimeMs = setStartTime + 2000; // 强制屏幕时间定为 2 秒
            }
        }

        /// <summary>
        /// 约束我方飞机范围
        /// </summary>
        public void KeepInRange()
        {
            // Each axis is clamped separately, so a diagonal push into a wall keeps sliding along
            // it.
            if (position.X > MaxXPosition) { position.X = MaxXPosition; }
            if (position.X < -MaxXPosition) { position.X = -MaxXPosition; }
            if (position.Y > MaxYPosition) { position.Y = MaxYPosition; }
            if (position.Y < -MaxYPosition) { position.Y = -MaxYPosition; }
        }

        /// <summary>
        /// 射击行为，射击间隔受到 `ElapseGameTimeMs` 影响，两次射击之间必须大于等于 `100` 毫秒，否则无法产生弹幕
        /// </summary>
        public void Shoot()
        {
            // Each type fires a side-by-side pair every 100 ms of liveTimeMs. With lastShootTimeMs
            // at 180, a call at 250 does nothing, and a call at 280 fires and sets it to 280.
            // Since the constructor resets it to 0, the first shot comes once liveTimeMs reaches
            // 100.
            switch (bulletType)
            {
                case ShipBulletType.Bullet1:
                    if (liveTimeMs - lastShootTimeMs >= 100)
                    {
                        // Shots start 10 above the ship's centre and 10 to each side.
                        Vector2 shotOrigin = position + new Vector2(0.0f, 10.0f);
                        AddBullet(ShipBulletType.Bullet1, shotOrigin + new Vector2(10.0f, 0.0f), ShootingRoute.Straight);
                        AddBullet(ShipBulletType.Bullet1, shotOrigin + new Vector2(-10.0f, 0.0f), ShootingRoute.Straight);
                        lastShootTimeMs = liveTimeMs;
                        MusicManager.Play(MusicManager.Sounds.shoot);
                    }
                    break;
                case ShipBulletType.Bullet2:
                    if (liveTimeMs - lastShootTimeMs >= 100)
                    {
                        // Bullet2 uses a slightly tighter offset of 9.
                        Vector2 shotOrigin = position + new Vector2(0.0f, 9.0f);
                        AddBullet(ShipBulletType.Bullet2, shotOrigin + new Vector2(9.0f, 0.0f), ShootingRoute.Straight);
                        AddBullet(ShipBulletType.Bullet2, shotOrigin + new Vector2(-9.0f, 0.0f), ShootingRoute.Straight);
                        lastShootTimeMs = liveTimeMs;
                        MusicManager.Play(MusicManager.Sounds.shoot);
                    }
                    break;
                case ShipBulletType.Bullet3:
                    if (liveTimeMs - lastShootTimeMs >= 100)
                    {
                        Vector2 shotOrigin = position + new Vector2(0.0f, 10.0f);
                        AddBullet(ShipBulletType.Bullet3, shotOrigin + new Vector2(10.0f, 0.0f), ShootingRoute.Straight);
                        AddBullet(ShipBulletType.Bullet3, shotOrigin + new Vector2(-10.0f, 0.0f), ShootingRoute.Straight);
                        lastShootTimeMs = liveTimeMs;
                        MusicManager.Play(MusicManager.Sounds.shoot);
                    }
                    break;
            }
        }

        /// <summary>
        /// 僚机射击行为
        /// </summary>
        public void RetinueShoot()
        {
            // Companion shots share one 100 ms timer, separate from the main shot timer.
            switch(retinueType)
            {
                case 1://僚机为白金之星
                    //位置计算
                    double distance = 40;
                    if (liveTimeMs - lastRetinueShootTimeMs >= 100)
                    {
                        Vector2 retinuePosition;
                        // Spreads the companions evenly on a circle of radius 40: with 2
                        // companions the step is π, so they sit opposite each other.
                        double orbitLength = MathHelper.TwoPi / retinueNum;
                        for (int i = 0; i < retinueNum; i++)
                        {
                            // The same angles as Draw, with Y flipped from screen to stage
                            // coordinates, so the shots leave from the drawn companions.
                            retinuePosition = position + new Vector2((float)(distance * Math.Cos(this.retinueType1Degree + orbitLength * i)), (float)(-distance * Math.Sin(this.retinueType1Degree + orbitLength * i)) + 10);
                            AddBullet(ShipBulletType.RetinueBullet1, retinuePosition, ShootingRoute.Straight);
                        }
                        lastRetinueShootTimeMs = liveTimeMs;
                    }
                    break;
                case 2://僚机为幽灵
                    if (liveTimeMs - lastRetinueShootTimeMs >= 100)
                    {
                        Vector2 retinuePosition;
                        // Three fixed muzzles: one 40 above the ship, and two 25 to each side and
                        // 5 below.
                        retinuePosition = position + new Vector2(0.0f, 40.0f);
                        AddBullet(ShipBulletType.RetinueBullet2, retinuePosition, ShootingRoute.Straight);
                        retinuePosition = position + new Vector2(-25.0f, -5.0f);
                        AddBullet(ShipBulletType.RetinueBullet2, retinuePosition, ShootingRoute.Straight);
                        retinuePosition = position + new Vector2(25.0f, -5.0f);
                        AddBullet(ShipBulletType.RetinueBullet2, retinuePosition, ShootingRoute.Straight);
                        lastRetinueShootTimeMs = liveTimeMs;
                    }
                    break;
                case 3://僚机为人偶
                    if (liveTimeMs - lastRetinueShootTimeMs >= 100)
                    {
                        for (int i = 0; i < retinueNum; i++)
                        {
                            // Each doll fires its own bullet type from 20 above its current
                            // position, so the spread follows the chain.
                            AddBullet(retinuesType[i], new Vector2(retinueType3Position[i].X, retinueType3Position[i].Y + 20), ShootingRoute.Straight);
                        }

                        lastRetinueShootTimeMs = liveTimeMs;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 飞机移动左
        /// </summary>
        public void MoveLeft()
        {
            // Accurate mode scales the step by 0.3: 7 × 0.3 = 2.1 units per call instead of 7.
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.X -= speed * speedFactor;
        }

        /// <summary>
        /// 飞机移动右
        /// </summary>
        public void MoveRight()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.X += speed * speedFactor;
        }

        /// <summary>
        /// 飞机移动上
        /// </summary>
        public void MoveUp()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            // Stage Y grows upward, so moving up adds to Y.
            position.Y += speed * speedFactor;
        }

        /// <summary>
        /// 飞机移动下
        /// </summary>
        public void MoveDown()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.Y -= speed * speedFactor;
        }

        /// <summary>
        /// 飞机左上移动
        /// </summary>
        public void MoveLeftUp()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            // Uses diagonalSpeed so the combined step matches a straight move.
            position.X -= diagonalSpeed * speedFactor;
            position.Y += diagonalSpeed * speedFactor;
        }

        /// <summary>
        /// 飞机左下移动
        /// </summary>
        public void MoveLeftDown()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.X -= diagonalSpeed * speedFactor;
            position.Y -= diagonalSpeed * speedFactor;
        }

        /// <summary>
        /// 飞机右上移动
        /// </summary>
        public void MoveRightUp()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.X += diagonalSpeed * speedFactor;
            position.Y += diagonalSpeed * speedFactor;
        }

        /// <summary>
        /// 飞机右下移动
        /// </summary>
        public void MoveRightDown()
        {
            float speedFactor = 1;
            if (IsAccurateMode)
            {
                speedFactor = accurate;
            }
            position.X += diagonalSpeed * speedFactor;
            position.Y -= diagonalSpeed * speedFactor;
        }

        /// <summary>
        /// 按键反应
        /// </summary>
        public void HandleAction()
        {

            // Input is read only while Living and before the battle ends; Starting and Dead ships
            // ignore keys.
            if (state == PlayerState.Living && !currentStage.battleEnd)
            {
                if (ControlHelper.IsAPress)
                {
                    // While shooting, the gauge drains 0.1 every 100 ms of game time when it is
                    // between 0.1 and full; from 5.0, a second of shooting leaves about 4.0.
                    if (TimeHelper.TotalGameTimeMs - lastDecTimeMs > 100)
                    {
                        lastDecTimeMs = TimeHelper.TotalGameTimeMs;
                        if (powerNum < powerFullNum && powerNum > 0.1)
                        {
                            powerNum -= 0.1;
                        }
                    }
                    // A full gauge starts the doubled-power period the first time the player
                    // shoots with it; Update ends that period after 6000 ms and empties the gauge.
                    if (!isPowerRedouble && powerNum >= powerFullNum)
                    {
                        isPowerRedouble = true;
                        powerRedoubleBeginTimeMs = TimeHelper.TotalGameTimeMs;
                    }
                    Shoot();
                    RetinueShoot();
                }


                // Recomputed every frame, so releasing the key returns to normal speed at once.
                IsAccurateMode = ControlHelper.IsXPress || (IsAutoAccurateMode && ControlHelper.IsAPress);
                // Diagonal pairs are checked first so they use diagonalSpeed; in the else branch
                // each key applies on its own, so left and right pressed together cancel out.
                if (ControlHelper.IsLeftPress && ControlHelper.IsUpPress)
                {
                    MoveLeftUp();
                }
                else if (ControlHelper.IsLeftPress && ControlHelper.IsDownPress)
                {
                    MoveLeftDown();
                }
                else if (ControlHelper.IsRightPress && ControlHelper.IsUpPress)
                {
                    MoveRightUp();
                }
                else if (ControlHelper.IsRightPress && ControlHelper.IsDownPress)
                {
                    MoveRightDown();
                }
                else
                {
                    if (ControlHelper.IsLeftPress)
                    {
                        MoveLeft();
                    }
                    if (ControlHelper.IsRightPress)
                    {
                        MoveRight();
                    }
                    if (ControlHelper.IsUpPress)
                    {
                        MoveUp();
                    }
                    if (ControlHelper.IsDownPress)
                    {
                        MoveDown();
                    }
                }
                // Clamping after all moves keeps the ship inside the bounds whatever combination
                // was pressed.
                KeepInRange();
            }
            else
            {
                if (currentStage.battleEnd)
                {
                    // Freezes the focus animation once the battle is over.
                    focusTex.Pause();
                }
                return;
            }
        }

        /// <summary>
        /// The B press is checked only in the else branch, so a new bomb can start only after the
        /// previous window has closed; isbomb turns true on the call after the press.
        /// </summary>
        public void HandleBomb()
        {
            switch (playerType)
            {
                case PlayerType.Type1:
                    if (TimeHelper.TotalGameTimeMs <= bombBeginTimeMs + bombType1TimeMs)
                    {
                        isbomb = true;
                    }
                    else
                    {
                        isbomb = false;
                        if (ControlHelper.IsBJustPress && MP >= 30)
                        {
                            bombBeginTimeMs = TimeHelper.TotalGameTimeMs;
                            MP -= 30;
                        }
                    }
                    break;
                case PlayerType.Type2:
                    // Works like Type1, but the window lasts only 100 ms.
                    if (TimeHelper.TotalGameTimeMs <= bombBeginTimeMs + bombType2TimeMs)
                    {
                        isbomb = true;
                    }
                    else
                    {
                        isbomb = false;
                        if (ControlHelper.IsBJustPress && MP >= 30)
                        {
                            bombBeginTimeMs = TimeHelper.TotalGameTimeMs;
                            MP -= 30;
                        }
                    }
                    break;
                case PlayerType.Type3:
                    // Type3 spends 50 MP on the doubled-power period instead of a bomb, and cannot
                    // stack it while one is running.
                    if (MP >= 50 && ControlHelper.IsBJustPress && !isPowerRedouble)
                    {
                        isPowerRedouble = true;
                        MP -= 50;
                        powerRedoubleBeginTimeMs = TimeHelper.TotalGameTimeMs;
                    }
                    break;
            }
        }
        /// <summary>
        /// Makes the dolls trail as a chain. Doll 0 follows the ship and each later doll follows
        /// the one ahead, in that order, so each one sees positions already updated this frame. The
        /// offset to the target is measured once, and the doll steps a tenth of it until it is
        /// within maxDistance. A doll at (0, -100) behind a ship at (0, 0) moves 10 at a time and
        /// stops at -30, the first point not farther than 30 away; ten steps would reach the target
        /// itself.
        /// </summary>
        protected void retinue3Update()
        {
            // Update calls this only when retinueNum > 0, so index 0 exists.
            double distanceX = position.X - retinueType3Position[0].X;
            double distanceY = position.Y - retinueType3Position[0].Y;
            while (Math.Pow(position.X - retinueType3Position[0].X, 2) + Math.Pow(position.Y - retinueType3Position[0].Y, 2) > maxDistance * maxDistance)
            {
                retinueType3Position[0].X += (float)distanceX / 10;
                retinueType3Position[0].Y += (float)distanceY / 10;
            }
            for (int i = 1; i < retinueNum; i++)
            {
                distanceX = retinueType3Position[i - 1].X - retinueType3Position[i].X;
                distanceY = retinueType3Position[i - 1].Y - retinueType3Position[i].Y;
                while (Math.Pow(retinueType3Position[i-1].X - retinueType3Position[i].X, 2) + Math.Pow(retinueType3Position[i-1].Y - retinueType3Position[i].Y, 2) > maxDistance * maxDistance)
                {
                    retinueType3Position[i].X += (float)distanceX / 10;
                    retinueType3Position[i].Y += (float)distanceY / 10;
                }
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Update()
        {
            // 累计主角存活时间
            liveTimeMs += TimeHelper.ElapsedGameTimeMs;

            //防止火力槽过多（还有脚本控制的火力槽，这里应该不会产生影响）
            if (powerNum >= powerFullNum)
            {
                // Caps the gauge, so a full bar reads exactly powerFullNum.
                powerNum = powerFullNum;
            }
            // The doubled-power period lasts 6000 ms of total game time; after that, both the
            // period and the gauge reset.
            if (TimeHelper.TotalGameTimeMs - powerRedoubleBeginTimeMs > 6000 && isPowerRedouble)
            {
                isPowerRedouble = false;
                powerNum = 0;
            }

            if (retinueType == 3 && retinueNum > 0)
            {
                retinue3Update();
            }
            // During Starting the ship rises at accurate speed, 2.1 per frame at speed 7, until
            // the respawn countdown goes negative.
            if (state == PlayerState.Starting)
            {
                startPlayerTimeMs -= TimeHelper.ElapsedGameTimeMs;
                IsAccurateMode = true;
                MoveUp();
                if (startPlayerTimeMs < 0)
                {
                    state = PlayerState.Living;
                    // HandleAction runs right after this and, now that the state is Living, takes
                    // over movement in this same frame.
                    IsAccurateMode = false;
                }
            }
            if (IsGod)
            {
                // The invincibility countdown starts at respawn, so it also covers the rise.
                godTimeMs -= TimeHelper.ElapsedGameTimeMs;
                if (godTimeMs < 0)
                {
                    IsGod = false;
                }
            }
            HandleAction();
            HandleShipBullets();
            // Bombs are checked only while Living, so during Starting or Dead, isbomb keeps the
            // value it was last given.
            if (state == PlayerState.Living)
            {
                HandleBomb();
            }
        }

        /// <summary>
        /// 自机绘制
        /// </summary>
        public void Draw()
        {
            // Bullets are drawn first, so the ship and its companions appear above them.
            DrawShipBullets();
            if (isbomb)
            {
                switch (playerType)
                {
                    case PlayerType.Type1:
                        bomb1Tex.RenderCentered(this.AbsolutePosition);
                        break;
                    case PlayerType.Type2:
                        // The third argument grows with the time since the bomb began: 0 at the
                        // start, 10 after 100 ms.
                        bomb2Tex.RenderCentered(this.AbsolutePosition.X, this.AbsolutePosition.Y, (float)((TimeHelper.TotalGameTimeMs - bombBeginTimeMs) / 10));
                        break;
                }
            }
            // A Dead ship draws nothing more, though its bullets and any bomb effect above still
            // show.
            if (state == PlayerState.Dead) { return; }
            Color GodColor = Color.White;
            if (IsGod)
            {
                // While invincible the ship pulses: sin(TotalGameTime × 8) maps RGB to 0–255 and
                // alpha to 1–101 together, with a period of 2π/8 ≈ 0.79 units of TotalGameTime.
                GodColor =
                new Color((int)(0.5 * (1 + Math.Sin(TimeHelper.TotalGameTime * 8)) * 255),
                              (int)(0.5 * (1 + Math.Sin(TimeHelper.TotalGameTime * 8)) * 255),
                              (int)(0.5 * (1 + Math.Sin(TimeHelper.TotalGameTime * 8)) * 255),
                              (int)(0.5 * (1 + Math.Sin(TimeHelper.TotalGameTime * 8)) * 100 + 1));
            }
            // For 400 ms after a hit, a static ship image at hitPosition fades out: the last
            // argument falls from 1 to 0, for example 0.75 after 100 ms.
            if (TimeHelper.TotalGameTimeMs - hitTimeMs < 400)
            {
                playerTexStatic.RenderOnScreen(new Rectangle((int)(hitPosition.X + currentStage.CenterPosition.X - playerTexStatic.Width / 2), (int)(hitPosition.Y * -1 + currentStage.CenterPosition.Y - playerTexStatic.Height / 2), playerTexStatic.Width, playerTexStatic.Height), new Rectangle(0, 0, playerTexStatic.Width, playerTexStatic.Height), Color.White, (float)((400 - TimeHelper.TotalGameTimeMs + hitTimeMs) / 400));
            }
            // Left takes precedence when both left and right are held; after the battle ends the
            // static sprite is always used.
            if (ControlHelper.IsLeftPress && !currentStage.battleEnd)
            {
                playerTexLeft.ARenderCentered(this.AbsolutePosition, GodColor);
            }
            else if (ControlHelper.IsRightPress && !currentStage.battleEnd)
            {
                playerTexRight.ARenderCentered(this.AbsolutePosition, GodColor);
            }
            else
            {
                playerTexStatic.ARenderCentered(this.AbsolutePosition, GodColor);
            }
            switch (retinueType)
            {
                case 1://僚机为白金之星
                    // Uses the same circle as RetinueShoot but with +sin, because screen Y grows
                    // downward; each sprite is rotated by twice its orbit angle.
                    double distance = 40;
                    double orbitLength = MathHelper.TwoPi / retinueNum;
                    for (int i = 0; i < retinueNum; i++)
                    {
                        retinueType1Tex.RenderCenteredWithRotation(AbsolutePosition.X + (float)(distance * Math.Cos(this.retinueType1Degree + i * orbitLength)), this.AbsolutePosition.Y + (float)(distance * Math.Sin(this.retinueType1Degree + i * orbitLength)), 1, (float)(this.retinueType1Degree + orbitLength * i) * 2);
                    }
                    // The orbit advances 0.1 radian per Draw call, so its speed follows the draw
                    // rate, and RetinueShoot fires from the updated angle.
                    retinueType1Degree += 0.1;
                    break;
                case 2:
                    // Fixed screen offsets: one 50 above, and two 25 to the right and left and 25
                    // below.
                    retinueType2Tex.RenderCentered(AbsolutePosition.X, AbsolutePosition.Y - 50);
                    retinueType2Tex.RenderCentered(AbsolutePosition.X + 25, AbsolutePosition.Y + 25);
                    retinueType2Tex.RenderCentered(AbsolutePosition.X - 25, AbsolutePosition.Y + 25);
                    break;
                case 3:
                    for (int i = 0; i < retinueNum; i++)
                    {
                        // Converts each doll from stage to screen coordinates the same way as
                        // AbsolutePosition, passing 0.5 as the last argument.
                        retinueType3Tex[i].RenderCentered(retinueType3Position[i].X + currentStage.CenterPosition.X, -retinueType3Position[i].Y + currentStage.CenterPosition.Y, 0.5f);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The focus ring shows only in accurate mode while Living, tinted with AlphaColor of white
        /// at 0.6.
        /// </summary>
        public void DrawFocus()
        {
            if (IsAccurateMode && state == PlayerState.Living)
            {
                this.focusTex.ARenderCentered(this.AbsolutePosition, ColorHelper.AlphaColor(Color.White, 0.6f));
            }
        }

        /// <summary>
        /// Uses the same condition as DrawFocus, so the centre marker appears and disappears with
        /// the ring, but it can be drawn in a separate pass.
        /// </summary>
        public void DrawFocusPoint()
        {
            if (IsAccurateMode && state == PlayerState.Living)
            {
                focusPoint.RenderCentered(this.AbsolutePosition);
            }
        }
    }
}
