/*
 * Runs one barrage: a queue of script commands and the shooters that carry them out, tied to the
 * boss or to one enemy. The constructor lets BarrageScriptManager run, takes every "bulletsource"
 * entry from the resulting commandQueue and turns it into a Shooter, then puts the whole queue
 * back for later replay. Once isRunning is true, Update hands the head command to every handler
 * chained into orders, and each handler can hold that command in place by setting continueScript.
 * Update also steps the shooters and returns true once the barrage is Dead, which happens after
 * the shooter list has become empty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LORVEVIK.Helper;
using KScript;
using LORVEVIK.MainGame.ScriptManager;

namespace LORVEVIK.MainGame
{
    public class Barrage
    {
        #region 属性
        public Stage currentStage;
        public BarrageState barrageState;
        //指向当前火箭状态函数
        protected Extend orders;
        //存储Order的Queue
        public Queue<List<string>> commandQueue;
        //脚本管理器
        protected BarrageScriptManager script;
        public List<Shooter> shooters;
        public string barrageName;

        //break,continue和office的闭包
        public bool continueScript;

        //需要一个状态量表示火箭是否已经准备好运行
        public bool isRunning;
        //记录火箭发出的时候的时间,记录火箭等待的时间
        protected double bornTimeMs;
        /// <summary>
        /// Reset to 0 whenever a command is dequeued and increased by the elapsed game time on each
        /// Update, so it measures how long the current head command has been waiting.
        /// </summary>
        protected double waitTimeMs;

        public double WaitTimeMs
        {
            get { return waitTimeMs; }
        }

        //记录火箭是关联于哪个对象的
        //0--boss,1-n小兵
        public int No;
        /// <summary>
        /// Used only when No is not 0, as the source of the position that replaces the (500, 500)
        /// pair.
        /// </summary>
        public Enemy currentEnemy;

        /// <summary>
        /// Fixed values, exposed only through the read-only properties below; nothing in this class
        /// changes them.
        /// </summary>
        protected Vector2 centerPosition = new Vector2(340, 385);
        protected float maxXPosition = 285;
        protected float maxYPosition = 347;

        /*记录下所有的属性值，供别的部分调用
        */
        public Vector2 CenterPosition
        {
            get { return centerPosition; }
        }
        public float MaxXPosition
        {
            get { return maxXPosition; }
        }
        public float MaxYPosition
        {
            get { return maxYPosition; }
        }
        #endregion
        #region 构造方法
        //带参数的构造方法
        public Barrage(Stage stage, string name, int no, Enemy enemy)
        {
            currentStage = stage;
            currentEnemy = enemy;
            bornTimeMs = TimeHelper.TotalGameTimeMs;
            // EmptyOrder seeds the delegate, so orders can be invoked before any AddOrder call;
            // later handlers are appended with +=.
            orders = EmptyOrder;
            barrageName = name;
            script = new BarrageScriptManager(this, name);
            commandQueue = new Queue<List<string>>();
            shooters = new List<Shooter>();
            //记录关联的对象
            No = no;
            script.Execute();

            // The copy keeps the full command list, bulletsource entries included, because the
            // loop below empties commandQueue.
            Queue<List<string>> queueCopy= new Queue<List<string>>(commandQueue);
            
            while (commandQueue.Count > 0)
            {
                List<string> head = commandQueue.Dequeue();
              
                // The match ignores case. Entry layout: name, x, y, speed, degree, shooter name,
                // type; e.g. ["BulletSource","500","500","2","90","a","1"] adds shooter "a" at the
                // boss or enemy position.
                if (head[0].ToLower() == "bulletsource")
                {
                    double x = double.Parse(head[1]);
                    double y = double.Parse(head[2]);
                    double speed = double.Parse(head[3]);
                    double degree = double.Parse(head[4]);
                    int type = int.Parse(head[6]);
                    addShooter(x, y, head[5], speed, degree, type);
                }
            }

            // Update therefore replays every command, including the bulletsource entries already
            // turned into shooters.
            commandQueue = queueCopy;
            
            Boss.barrageBegin = true;
        }
        #endregion

        #region Barrage的帮助类:比如射击对象的管理,更新火箭状态
        //主要在脚本管理器里面调用
        //改变火箭的位置的函数.
        //enemy must be inside of the stage.so the enemywith noillegal position is so criticial.
        public void ChangeShooterPosition(double x, double y, int no)
        {
            // The (500, 500) pair becomes the boss position when No is 0, or currentEnemy's
            // position when that is set; otherwise the coordinates pass through unchanged to every
            // shooter.
            if (x == 500 && y == 500)
            {
                if (No == 0)
                {
                    x = Boss.bossPosition.X;
                    y = Boss.bossPosition.Y;
                }
                else if (currentEnemy != null)
                {
                    x = currentEnemy.enemyPosition.X;
                    y = currentEnemy.enemyPosition.Y;
                }
            }
            foreach (Shooter sht in shooters)
            {
                sht.ChangePosition(x, y, no);
            }
        }
        public void changeShooter(double speed, int absolutely, double degree, int no)
        {
            // absolutely > 0 with degree -1 calls changeSnipe, which takes no angle. Any other
            // degree calls changeAbsolutely, and absolutely <= 0 calls changeRelative. Example:
            // (3, 1, -1, 2) calls changeSnipe(3, 2) on every shooter.
            if (absolutely > 0)
            {
                if (degree == -1)
                {
                    foreach (Shooter sht in shooters)
                    {
                        sht.changeSnipe(speed, no);
                    }
                }
                else
                {
                    foreach (Shooter sht in shooters)
                    {
                        sht.changeAbsolutely(speed, degree, no);
                    }
                }
            }
            else
            {
                foreach (Shooter sht in shooters)
                {
                    sht.changeRelative(speed, degree, no);
                }
            }
        }
        //在火箭的射击对象里面添加一个子弹发射源.
        public void addShooter(double x, double y, string name, double speed, double degree, int no)
        {
            // Same (500, 500) substitution as in ChangeShooterPosition.
            if (x == 500 && y == 500)
            {
                if (No == 0)
                {
                    x = Boss.bossPosition.X;
                    y = Boss.bossPosition.Y;
                }
                else if (currentEnemy != null)
                {
                    x = currentEnemy.enemyPosition.X;
                    y = currentEnemy.enemyPosition.Y;
                }
            }
            Shooter newShooter = new Shooter(this, (float)x, (float)y, name, (float)speed, (float)degree, no);
            //直接启动
            newShooter.shooterState = BulletSourceState.Living;
            shooters.Add(newShooter);
        }
        //处理火箭发射源的移动方法
        protected void HandleShooters()
        {
            for (int i = 0; i < shooters.Count; i++)
            {
                Shooter currentShooter = shooters[i];
                if (currentShooter.Update())
                {
                    shooters.RemoveAt(i);
                    // Stepping the index back keeps the element that shifted into slot i from
                    // being skipped after RemoveAt.
                    i--;
                }
            }
        }
        //火箭所拥有的Update方法
        public bool Update()
        {
            //如果没有准备好,那就不运行了
            if (isRunning == false)
            {
                return false;
            }

            // Every command that no handler holds is consumed in the same frame, and the next head
            // is then processed. A held command stays at the head for the next Update and blocks
            // those behind it; the flag is cleared so each frame starts unheld.
            while (commandQueue.Count > 0)
            {
                orders(commandQueue.Peek());
                if (!continueScript)
                {
                    commandQueue.Dequeue();
                    waitTimeMs = 0;
                }
                else
                {
                    continueScript = false;
                    break;
                }
                //shooter的暂停影响在这里并没有实际体现,waitTIme停止变化,但是dequeue进行了
                continueScript = false;
            }
            // Added after the command loop, so a command dequeued this frame starts at zero
            // without this frame's time.
            waitTimeMs += TimeHelper.ElapsedGameTimeMs;

            HandleShooters();

            // Dead is checked before it is set below, so the frame in which the last shooter is
            // removed returns false and the following Update returns true.
            if (barrageState == BarrageState.Dead)
                return true;

            if (shooters.Count == 0)
            {
                barrageState = BarrageState.Dead;
            }

            return false;
        }
        #region Do Nothing
        public void Draw()
        {
            // Nothing is drawn until the barrage has been started.
            if (isRunning == false)
                return;

            foreach (Shooter sht in shooters)
                sht.Draw();
        }

        /// <summary>
        /// 添加新命令！
        /// </summary>
        /// <param name="newOrder">要添加的对应函数</param>
        public void AddOrder(Extend newOrder)
        {
            orders += newOrder;
        }

        //空函数
        protected void EmptyOrder(List<string> args)
        {
        }
        #endregion
        #endregion
    }
}
