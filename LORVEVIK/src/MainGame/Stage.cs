/*
 * Runs one scripted barrage battle and writes its outcome into static SLGStage fields. The
 * constructor stores the boss and player settings, raises both difficulty values to at least 10,
 * and builds the script manager, player and dialog box. LoadContent must run before Update does
 * anything, because preLoadOK gates it; it registers portrait textures, runs the player and boss
 * dialog scripts, and builds the boss and one enemy per companion from string command lists. Each
 * Update feeds the head of the command queue to the orders delegate, settles the result once the
 * battle ends, plays a win dialog once, and advances the gameplay objects only while no message is
 * shown. Draw paints the layers back to front, ending with the dialog box.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using KScript;

using LORVEVIK.Manager;
using LORVEVIK.Screen;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using System.Threading;
using LORVEVIK.MainGame.ScriptManager;
using LORVEVIK.MainGame.SLG;

namespace LORVEVIK.MainGame
{
    public class Stage
    {
        public GameScreen currentScreen;

        // message control thing
        protected StageScriptManager script;
        protected Queue<List<string>> commandQueue;
        protected Extend orders;            //命令函数委托，由此执行脚本命令
        public bool continueScript;         // whether conditinue next command or not

        protected int stageNum;
        protected Difficulty difficulty;
        public int bossCelerity;
        public int bossHP;
        public int bossDiff;
        public int bossMaxHP;
        protected List<string> bossCompanions;
        public Stage(GameScreen screen, Difficulty diff, string bossName, string barrageName, string playerName, int planeWeapon, int bossCelerity, int planeCelerity, int bossHP, int planeHP, int bossDiff, int planeDiff, List<string> bossCompanions, List<string> playerCompanions, int bossMP, int playerMP, int bossMaxHP, string bossAssetName, string playerAssetName, int weaponTime)
        {
            // Difficulties at or below 10 are clamped, so 7 becomes 10 while 12 is kept.
            if (bossDiff <= 10)
            {
                bossDiff = 10;
            }
            if (planeDiff <= 10)
            {
                planeDiff = 10;
            }
            difficulty = diff;
            SLGStage.enemyRemainMP = bossMP;
            continuedTime = weaponTime;
            // The companion names are copied into a new list, so later changes to the caller's
            // list do not reach this stage.
            this.bossCompanions = new List<string>(bossCompanions);
            bossChineseName = bossName;
            playerChineseName = playerName;
            // The bossName and playerName parameters are overwritten with the asset names before
            // being stored, while the display names were saved into the Chinese-name fields just
            // above.
            bossName = bossAssetName;
            playerName = playerAssetName;

            currentScreen = screen;
            this.bossName = bossName;
            this.barrageName = barrageName;
            this.playerName = playerName;
            this.bossCelerity = bossCelerity;
            this.bossHP = bossHP;
            this.bossDiff = bossDiff;
            this.bossMaxHP = bossMaxHP;

            // Starting from EmptyOrder keeps the delegate non-null, so Update can invoke it before
            // any handler has been added.
            orders = EmptyOrder;

            stageSprite = new SpriteManager(SPGame.StageContent);

            gameover = false;
            MessageBoxRect = new Rectangle(140, 600, 400, 100);
            dialogBox = new Dialog();

            stageTimeMs = 0;

            script = new StageScriptManager(this, "Test");
            variables = new Hashtable();
            player = new Player(this, playerName, planeWeapon, planeCelerity, planeHP, planeDiff, playerCompanions, playerMP);

            commandQueue = new Queue<List<string>>();
            stageBackGround = new TextureSP(SPGame.GlobalSprite, "StageBackGround");
        }
        protected Vector2 centerPosition = new Vector2(340, 385);
        protected float maxXPosition = 285;
        protected float maxYPosition = 347;
        protected string output;

        protected double stageTimeMs;
        protected double waitTimeMs;

        protected bool preLoadOK;

        protected Boss boss;
        public List<Barrage> barrages = new List<Barrage>();
        public List<Enemy> enemies = new List<Enemy>();
        protected SpriteManager stageSprite;
        public double continuedTime = 99.0;

        public static bool returnOK;

        public bool battleEnd = false;
        public bool ReloadScript = false;

        protected TextureSP gradation = new TextureSP(SPGame.GlobalSprite, "gradation");
        protected TextureSP blood = new TextureSP(SPGame.GlobalSprite, "blood");
        protected TextureSP stgContent = new TextureSP(SPGame.GlobalSprite, "stgcontent");
        protected string bossName;
        protected string barrageName;
        protected string playerName;

        protected bool gameover;

        protected Thread backgroundThread;
        protected Thread scriptThread;

        private AnimatedTexture loading;


        protected bool isMessageDisplay;
        protected bool isRoleNameDisplay;

        // All the dialogs are here

        protected Dialog dialogBox;
        protected Rectangle mesRect;
        protected Player player;

        public Hashtable variables;

        protected TextureSP stageBackGround;
        protected double backGroundY = 0;
        public double barrageTimeMs = 0;
        #region property
        public Player Player
        {
            get { return player; }
        }

        public Queue<List<string>> CommandQueue
        {
            get { return commandQueue; }
        }

        public bool IsMessageDisplay
        {
            get
            {
                return isMessageDisplay;
            }
            set
            {
                isMessageDisplay = value;
            }
        }
        public bool IsRoleNameDisplay
        {
            get
            {
                return isRoleNameDisplay;
            }
            set
            {
                isRoleNameDisplay = value;
            }
        }
        public Dialog DialogBox
        {
            get { return dialogBox; }
        }
        public Rectangle MessageBoxRect
        {
            get
            {
                return mesRect;
            }
            set
            {
                mesRect = value;
            }
        }




        public double StageTimeMs
        {
            get { return stageTimeMs; }
        }
        public double WaitTimeMs
        {
            get
            {
                return waitTimeMs;
            }
        }



        public Vector2 CenterPosition
        {
            get
            {
                return centerPosition;
            }
        }
        public  float MaxXPosition
        {
            get
            {
                return maxXPosition;
            }
        }
        public  float MaxYPosition
        {
            get
            {
                return maxYPosition;
            }
        }

        public Player CurrentPlayer
        {
            get { return player; }
        }
        public bool GameOver
        {
            get { return gameover; }
        }

        #endregion
        #region 游戏循环函数

        ~Stage()
        {
            loading.Remove();
        }

        public void LoadContent()
        {
            loading = new AnimatedTexture(SPGame.GlobalSprite, "loading", 2, 4, 20);
            player.LoadContent();
            dialogBox.LoadContent();
            // Hashtable.Add throws on a key that already exists, so a second call to LoadContent
            // on the same stage would fail here.
            variables.Add("greendamcg1", new TextureSP(SPGame.GlobalSprite, "smallRin1"));
            variables.Add("greendamcg2", new TextureSP(SPGame.GlobalSprite, "smallRin2"));
            variables.Add("greendamcg3", new TextureSP(SPGame.GlobalSprite, "smallRin3"));
            variables.Add("boss1cg1", new TextureSP(SPGame.GlobalSprite, "azusa1"));
            variables.Add("boss1cg2", new TextureSP(SPGame.GlobalSprite, "azusa2"));
            variables.Add("boss1cg3", new TextureSP(SPGame.GlobalSprite, "azusa3"));
            variables.Add("playercg", new TextureSP(SPGame.GlobalSprite, "stg_"+this.playerName+"_role"));
            variables.Add("bosscg", new TextureSP(SPGame.GlobalSprite, "stg_" + this.bossName + "_role"));

            // initiate script
            script.Reload("Dialog/Player_" + this.playerName);
            // The player's script runs first and the boss's second, each through the same script
            // manager after a Reload.
            script.Execute();
            script.Reload("Dialog/Boss_" + this.bossName);
            script.Execute();
            // initiate boss and enemy
            List<string> commands = new List<string>();
            commands.Add("setboss");
            commands.Add("0");
            commands.Add("200");
            commands.Add(bossCelerity.ToString());
            commands.Add(bossName);
            commands.Add(bossHP.ToString());
            commands.Add(bossMaxHP.ToString());
            commands.Add("1");
            // The barrage path is the difficulty name, a slash, then the barrage name.
            commands.Add(difficulty.ToString()+"/" +barrageName);
            // The boss reads its settings from the setboss list above, with its barrage path taken
            // from the last entry.
            boss = new Boss(this, commands);
            // Each companion gets number i+1, so the first enemy is 1; SetEnemy and ChangeEnemy
            // match enemies by that number.
            for (int i = 0; i < bossCompanions.Count; i++)
            {
                commands.Clear();
                commands.Add("setenemy");
                commands.Add("500");
                commands.Add((i + 1).ToString());
                commands.Add("1");
                commands.Add(difficulty.ToString()+"/Enemy" + bossCompanions[i]);
                enemies.Add(new Enemy(this, commands, bossCompanions[i]));
            }
            preLoadOK = true;
        }

        public void BackgroundLoadContent()
        {
        }

        public void UnloadContent()
        {
        }

        public void AddOrder(Extend newOrder)
        {
            // The delegates are combined, so every added handler receives each command along with
            // EmptyOrder.
            orders += newOrder;
        }

        protected void EmptyOrder(List<string> args)
        {
        }

        #endregion
        #region Script_Actions
        public void SetEnemy(double fullHp, int No)
        {
            // Every enemy whose No matches has all of its barrages started.
            for (int i = 0; i < enemies.Count; i++)
            {
                    if (enemies[i].No == No)
                    {
                        for (int j = 0; j < enemies[i].barrages.Count; j++)
                        {
                            enemies[i].barrages[j].isRunning = true;
                        }
                    }
            }
        }
        public void SetBoss(Vector2 position, double HP, string name)
        {
            foreach (Barrage barrage in boss.barrages)
            {
                barrage.isRunning = true;
            }
        }

        //改变敌人(怪物)的状态
        public void ChangeEnemy(double speed, double speedDelta, double degree, double degreeDelta, int No, int ifAbsolute)
        {
            // Each enemy gets the call together with the number and decides for itself whether it
            // applies.
            foreach (Enemy enemy in enemies)
            {
                enemy.Change(speed, speedDelta, degree, degreeDelta, No, ifAbsolute);
            }
        }
        #endregion
        #region Stage Update & Draw
        public string bossChineseName;
        public string playerChineseName;
        public void Update(GameTime gameTime)
        {
            if (!preLoadOK)
            {
                return;
            }
            if (commandQueue.Count > 0)
            {
                // The head command is only peeked at. A handler that sets continueScript keeps it
                // in the queue for the next frame; otherwise it is removed and waitTimeMs restarts
                // from 0, so waitTimeMs measures time since the last command finished.
                // continueScript is cleared every frame, so a handler has to set it again each
                // time.
                orders(commandQueue.Peek());
                if (!continueScript)
                {
                    commandQueue.Dequeue();
                    waitTimeMs = 0;
                }
                continueScript = false;                
            }
            // The battle ends when the boss's durability, the lives, the boss's HP or the plane's
            // HP reaches 0, or when the seconds left (continuedTime minus barrageTimeMs/1000) run
            // out. For example, with weaponTime 60 the battle ends after 60000 ms of barrage time.
            if (Boss.bossDurable <= 0 || Player.lives <= 0 || Boss.bossHP <= 0 || CurrentPlayer.planeHP <= 0 || continuedTime - barrageTimeMs / 1000 <= 0)
            {//游戏结束，情况结算
                if (!battleEnd)
                {
                    // A negative lives count is moved into planeHP: with lives at -4 and
                    // planeCelerity at 2, planeHP rises by 2 before lives is reset to 0.
                    if (Player.lives <= 0)
                    {
                        CurrentPlayer.planeHP += -(Player.lives / CurrentPlayer.planeCelerity);
                        Player.lives = 0;
                        SLGStage.playerWin = false;
                    }
                    if (Boss.bossDurable <= 0)
                    {
                        Boss.bossHP += 0 - Boss.bossDurable / Boss.bossFullDurable;
                        Boss.bossDurable = 0;
                        SLGStage.playerWin = true;
                    }
                    if (Boss.bossHP <= 0)
                    {
                        Boss.bossHP = 0;
                        SLGStage.playerWin = true;
                    }
                    // These checks run in order and the last one that matches sets playerWin. If
                    // the boss's HP and the plane's HP are both 0, the plane check runs last and
                    // the player loses.
                    if (player.planeHP <= 0)
                    {
                        player.planeHP = 0;
                        SLGStage.playerWin = false;
                    }
                    if (continuedTime - barrageTimeMs / 1000 <= 0)
                    {
                        SLGStage.isTimeOver = true;
                    }
                    else
                    {
                        SLGStage.isTimeOver = false;
                    }
                    // The remaining MP and HP of both sides are copied to SLGStage once, guarded
                    // by battleEnd, so the SLG side can read the result.
                    SLGStage.playerRemainMP = (int)player.MP;
                    SLGStage.enemyRemain = Boss.bossHP;
                    SLGStage.playerRemain = CurrentPlayer.planeHP;
                    battleEnd = true;
                }
            }
            if (battleEnd && !ReloadScript)
            {
                // A boss at 0 HP or 0 durability while the plane keeps HP, or a timeout, plays the
                // player's win dialogue. Every other ending plays the boss's.
                if ((Boss.bossHP <= 0 || Boss.bossDurable <= 0) && player.planeHP > 0 || continuedTime - barrageTimeMs/1000 <= 0)
                {
                    script.Reload("Dialog/Player_" + this.playerName + "_win");
                }
                else
                {
                    script.Reload("Dialog/Boss_" + this.bossName + "_win");
                }
                script.Execute();
                // The flag makes the win dialog load and run only once, even though battleEnd
                // stays true on every later frame.
                ReloadScript = true;
            }
            if (returnOK)
            {
                // returnOK is static and is not cleared here, so once it is set this runs on every
                // following frame.
                currentScreen.ExitScreen();
                Player.graceNum = 0;
                Player.powerNum = 0;
            }
            // The call waits at most 10 ms per frame and drops the reference once the thread has
            // finished.
            if (backgroundThread != null && backgroundThread.Join(10))
            {
                backgroundThread = null;
            }
            #region 计时

            // These two timers keep running while a message is shown. barrageTimeMs advances only
            // below the message check, so the battle's time limit pauses during dialog.
            stageTimeMs += TimeHelper.ElapsedGameTimeMs;
            waitTimeMs += TimeHelper.ElapsedGameTimeMs;
            #endregion

            DialogBox.Update(this);
            if (IsMessageDisplay)
            {
                return;
            }

            barrageTimeMs += TimeHelper.ElapsedGameTimeMs;
            player.Update();
            if (boss != null)
            {
                boss.Update(); 
            }
            for (int i = 0; i < barrages.Count; i++)
            {
                Barrage barrage = barrages[i];
                // The index steps back after a removal so the element that moves into slot i is
                // not skipped; the enemy loop below does the same.
                if (barrage.Update() == true)
                {
                    barrages.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < enemies.Count; i++)
            {
                Enemy enemy = enemies[i];
                if (enemy.Update() == true)
                {
                    enemies.RemoveAt(i);
                    i--;
                }
            }
            // The background scrolls 0.05 units per millisecond and wraps at the texture height.
            backGroundY += 0.05 * TimeHelper.ElapsedGameTimeMs;
            backGroundY %= stageBackGround.Height;
        }

        public void Draw(GameTime gameTime)
        {
            // Two copies drawn one texture height apart tile the scroll. With a height of 800 and
            // backGroundY at 300, they land at -500 and 300.
            stageBackGround.RenderOnScreen(new Point(0, (int)(backGroundY - stageBackGround.Height)));
            stageBackGround.RenderOnScreen(new Point(0, ((int)backGroundY)));
            gradation.RenderOnScreen(new Point(0, 0));
            string output;
            output = ((int)Boss.bossHP).ToString() + "/" + ((int)Boss.bossFullHP).ToString();
            output = ((int)Boss.bossDurable).ToString() + "/" + ((int)Boss.bossFullDurable).ToString();
            output = ((int)(continuedTime - barrageTimeMs/1000)).ToString();
            // Drawing order sets the layers: player, boss, barrages, the blood overlay and text,
            // enemies, the focus point, and the dialog on top.
            player.DrawFocus();
            player.Draw();
            if (boss != null)
            {
                boss.Draw(); 
            }
            foreach (Barrage barrage in barrages)
            {
                barrage.Draw();
            }
            blood.RenderOnScreen(new Point(0, 0));
            // The text shown is the remaining time in whole seconds, truncated, so 99 - 12345/1000
            // = 86.655 displays as 86.
            SPGame.GlobalSprite.WriteCentered(output, new Vector2(90, 74), Color.Yellow, 0.5f, 0);
            foreach (Enemy enemy in enemies)
            {
                enemy.Draw();
            }
            player.DrawFocusPoint();
            DialogBox.Draw(this);
        }
        #endregion
    }
}
