/*
 * Loads a barrage script from "barrage/" plus the given file name and connects it to one Barrage.
 * Every command the script hands to the AddOrder extension is queued on the barrage rather than
 * acted on at once. Four handlers are registered on the barrage, and each reads a command's
 * argument list. A handler acts only when the first entry, lowercased, equals its keyword, and
 * parameters start at index 1. Execute runs the script, which fills the queue.
 */
using System;
using System.Collections.Generic;

using KScript;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.ScriptManager
{
    public class BarrageScriptManager
    {
        /// <summary>
        /// The keywords are compared with lowercased script text, so they must stay all lowercase.
        /// </summary>
        protected const string WAIT = "wait";
        protected const string BULLETSOURCE = "bulletsource";
        protected const string CHANGESHOOTER = "changeshooter";
        protected const string CHANGESHOOTERPOSITION = "changeshooterposition";
        //脚本
        protected LORVEVIK.Helper.Script script;
        //弹幕载体
        protected Barrage currentBarrage;

        public BarrageScriptManager(Barrage barrage, string filename)
        {
            currentBarrage = barrage;
            //文件名初始化
            filename = "barrage/" + filename;
            //脚本初始化
            script = new LORVEVIK.Helper.Script(filename);
            // The whole argument list goes into the barrage's commandQueue, keyword included,
            // which is why handlers read the keyword from args[0].
            script.AddExtension(new Extend(AddOrder));
            //脚本扩展
            currentBarrage.AddOrder(new Extend(bulletSource));
            currentBarrage.AddOrder(new Extend(Wait));
            currentBarrage.AddOrder(new Extend(changeShooter));
            currentBarrage.AddOrder(new Extend(ChangeShooterPosition));
        }

        //改变引擎位置
        protected void ChangeShooterPosition(List<string> args)
        {
            // Example: "ChangeShooterPosition 10 -20 1" matches after ToLower and gives x=10,
            // y=-20, no=1.
            if (args[0].ToLower() == CHANGESHOOTERPOSITION)
            {
                // Arguments are positional: x, y, then no. A missing one throws from the list
                // indexer, and malformed text throws from Parse.
                double x = double.Parse(args[1]);
                double y = double.Parse(args[2]);
                int no = int.Parse(args[3]);
                this.currentBarrage.ChangeShooterPosition(x, y, no);
            }
        }

        //改变引擎
        protected void changeShooter(List<string> args)
        {
            // Example: "changeshooter 3 1 90 2" gives spd=3, absolutely=1, degree=90, no=2.
            if (args[0].ToLower() == CHANGESHOOTER)
            {
                // Arguments are speed, absolute flag, degree and shooter number, in the order the
                // call below takes them.
                double spd = double.Parse(args[1]);
                int absolutely = int.Parse(args[2]);
                double degree = double.Parse(args[3]);
                int no = int.Parse(args[4]);
                this.currentBarrage.changeShooter(spd, absolutely, degree, no);
            }
        }

        //弹寄存器源
        protected void bulletSource(List<string> args)
        {
            // Claims the first shooter that is not running and marks it running, and the break
            // below limits each command to one shooter.
            if (args[0].ToLower() == BULLETSOURCE)
            {
                //检查当前弹寄存器是否空闲
                // With every shooter already running, nothing is claimed.
                for (int i = 0; i < this.currentBarrage.shooters.Count; i++)
                {
                    if (this.currentBarrage.shooters[i].isRunning == false)
                    {
                        this.currentBarrage.shooters[i].isRunning = true;

                        // Barrage number 0 is tied to the boss through Boss.bossDurable. Other
                        // numbers are tied to the stage enemy with the same No, the number Enemy
                        // gives each of its barrages. A defeated owner's shooter is removed
                        // instead of kept.
                        if (this.currentBarrage.No == 0 && Boss.bossDurable < 0)
                        {
                            this.currentBarrage.shooters.RemoveAt(i);
                        }
                        if (this.currentBarrage.No != 0)
                        {
                            for (int j = 0; j < this.currentBarrage.currentStage.enemies.Count; j++)
                                if (this.currentBarrage.currentStage.enemies[j].No
                                    == this.currentBarrage.No
                                    && this.currentBarrage.currentStage.enemies[j].enemyHP < 0)
                                {
                                    this.currentBarrage.shooters.RemoveAt(i);

                                }
                        }
                        break;
                    }
                }
            }
        }

        //等待
        protected void Wait(List<string> args)
        {
            if (args[0].ToLower() == WAIT)
            {
                // Example: "wait 500" with WaitTimeMs at 200 sets continueScript to true. At 600
                // nothing is set here, and this handler never clears the flag.
                double time = double.Parse(args[1]);
                if (this.currentBarrage.WaitTimeMs < time)
                {
                    this.currentBarrage.continueScript = true;
                }
            }
        }

        //增加命令到队列中
        protected void AddOrder(List<string> args)
        {
            // Enqueues arguments as given, with no keyword check, so unknown commands also reach
            // the queue.
            this.currentBarrage.commandQueue.Enqueue(args);
        }

        //脚本执行
        public void Execute()
        {
            // Running the script only feeds the queue through AddOrder; the handlers act when the
            // barrage applies the queued commands.
            this.script.Run();
        }

    
    }
}
