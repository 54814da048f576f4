using System;
using System.Collections.Generic;

using KScript;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.ScriptManager
{
    /// <summary>
    /// Runs one shooter script file (Content/Scripts/shooter/&lt;name&gt;.ks) for one Shooter.
    /// Script lines are queued on the shooter, which runs them once its bullet source is started;
    /// the handlers registered below act on them. Angles are in radians.
    /// </summary>
    public class ShooterScriptManager
    {
        /// <summary>
        /// Handlers compare these against args[0] after ToLower.
        /// </summary>
        protected const string WAIT = "wait";
        protected const string SHOOT = "shoot";
        protected const string SNIPE = "snipe";
        protected const string CHANGEBULLET = "changebullet";
        protected const string ADDLASER = "addlaser";
        protected const string SNIPELASER = "snipelaser";
        protected const string CHANGELASER = "changelaser";
        //脚本
        protected LORVEVIK.Helper.Script script;
        //子弹源
        protected Shooter currentShooter;

        public ShooterScriptManager(Shooter shooter, string filename)
        {
            currentShooter = shooter;
            //文件名初始化
            filename = "shooter/" + filename;
            //脚本初始化
            script = new LORVEVIK.Helper.Script(filename);
            script.AddExtension(new Extend(AddOrder));
            //脚本扩展
            currentShooter.AddOrder(new Extend(Wait));
            currentShooter.AddOrder(new Extend(Shoot));
            currentShooter.AddOrder(new Extend(Snipe));
            currentShooter.AddOrder(new Extend(ChangeBullet));
            currentShooter.AddOrder(new Extend(AddLaser));
            currentShooter.AddOrder(new Extend(SnipeLaser));
            currentShooter.AddOrder(new Extend(ChangeLaser));
        }

        //射击: speed, degree, speed change, degree change, bullet No, texture
        protected void Shoot(List<string> args)
        {
            if (args[0].ToLower() == SHOOT)
            {
                this.currentShooter.shoot(float.Parse(args[1]), float.Parse(args[2]), float.Parse(args[3]),
                    float.Parse(args[4]), int.Parse(args[5]), args[6]);
            }
        }

        //狙击: as shoot, the degree being an offset from the aim at the player
        protected void Snipe(List<string> args)
        {
            if (args[0].ToLower() == SNIPE)
            {
                this.currentShooter.snipe(float.Parse(args[1]), float.Parse(args[2]), float.Parse(args[3]),
                    float.Parse(args[4]), int.Parse(args[5]), args[6]);
            }
        }

        //改变子弹: speed, absolute (1) or relative, degree, speed change, degree change, bullet No
        protected void ChangeBullet(List<string> args)
        {
            if (args[0].ToLower() == CHANGEBULLET)
            {
                this.currentShooter.changeBullet(float.Parse(args[1]), int.Parse(args[2]), float.Parse(args[3]),
                    float.Parse(args[4]), float.Parse(args[5]), int.Parse(args[6]));
            }
        }

        //激光: degree, degree change, time, warning time, picture, laser No, scale
        protected void AddLaser(List<string> args)
        {
            if (args[0].ToLower() == ADDLASER)
            {
                this.currentShooter.addLaser(double.Parse(args[1]), double.Parse(args[2]), double.Parse(args[3]),
                    double.Parse(args[4]), args[5], int.Parse(args[6]), double.Parse(args[7]));
            }
        }

        //狙击激光: degree offset, time, warning time, picture, laser No, scale
        protected void SnipeLaser(List<string> args)
        {
            if (args[0].ToLower() == SNIPELASER)
            {
                this.currentShooter.snipeLaser(double.Parse(args[1]), double.Parse(args[2]), double.Parse(args[3]),
                    args[4], int.Parse(args[5]), double.Parse(args[6]));
            }
        }

        //改变激光: degree change, laser No
        protected void ChangeLaser(List<string> args)
        {
            if (args[0].ToLower() == CHANGELASER)
            {
                this.currentShooter.changeLaser(double.Parse(args[1]), int.Parse(args[2]));
            }
        }

        //等待
        protected void Wait(List<string> args)
        {
            if (args[0].ToLower() == WAIT)
            {
                double time = double.Parse(args[1]);
                // Holds the command until the shooter's WaitTimeMs reaches the given time.
                if (this.currentShooter.WaitTimeMs < time)
                {
                    this.currentShooter.continueScript = true;
                }
            }
        }

        //增加命令到队列中
        protected void AddOrder(List<string> args)
        {
            this.currentShooter.commandQueue.Enqueue(args);
        }

        //脚本执行
        public void Execute()
        {
            this.script.Run();
        }
    }
}
