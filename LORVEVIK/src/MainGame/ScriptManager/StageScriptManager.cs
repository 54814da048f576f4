/*
 * Binds stage script commands to stage actions. The Script loaded from the file gets one
 * extension, AddOrder, which queues every parsed command's argument list onto the stage's
 * CommandQueue. Each other handler is registered with the stage and acts only when its lowercased
 * first argument equals the handler's keyword. Wait, WaitClick and WaitingForEnd set the stage's
 * continueScript flag while their condition holds. The rest set dialogue, boss, enemy, barrage or
 * exit state. Execute runs the script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVEVIK.Manager;
using KScript;
using Microsoft.Xna.Framework;
using LORVEVIK.Helper;
using LORVEVIK.Graphics;

namespace LORVEVIK.MainGame.ScriptManager
{
    public class StageScriptManager
    {
        /// <summary>
        /// Handlers compare args[0].ToLower() against these, so each keyword must stay lowercase to
        /// match.
        /// </summary>
        protected const string MESSAGE = "mes";
        protected const string ROLE = "role";
        protected const string WAIT = "wait";
        protected const string WAITCLICK = "waitclick";
        protected const string SELECT = "select";
        protected const string GAME = "game";
        protected const string SOURCE = "source";
        protected const string SPREADSTART = "spreadstart";
        protected const string RANDOMSTART = "randomstart";
        protected const string CIRCLESTART = "circlestart";
        protected const string BULLETSOURCE = "bulletsource";
        protected const string TEST = "test";
        protected const string BARRAGE = "barrage";
        protected const string SETBOSS = "setboss";
        protected const string SETENEMY = "setenemy";
        protected const string CHANGEENEMY = "changeenemy";
        protected const string WAITINGFOREND = "waitingforend";
        protected const string EXIT = "exit";

        protected LORVEVIK.Helper.Script script;
        protected Stage currentStage;

        protected double waitClickBufferTimeMs = 200.0;

        public StageScriptManager(Stage stage, string filename)
        {
            currentStage = stage;
            script = new LORVEVIK.Helper.Script(filename);
            // AddOrder is the script's only extension, so every command reaches the stage queue
            // before any handler sees it.
            script.AddExtension(new Extend(AddOrder));
            currentStage.AddOrder(new Extend(Wait));
            currentStage.AddOrder(new Extend(WaitClick));
            currentStage.AddOrder(new Extend(Mes));
            currentStage.AddOrder(new Extend(Role));
            currentStage.AddOrder(new Extend(GameStart));
            currentStage.AddOrder(new Extend(barrage));
            currentStage.AddOrder(new Extend(SetBoss));
            currentStage.AddOrder(new Extend(SetEnemy));
            currentStage.AddOrder(new Extend(ChangeEnemy));
            currentStage.AddOrder(new Extend(WaitingForEnd));
            currentStage.AddOrder(new Extend(Exit));
        }

        public void Reload(string filename)
        {
            script.Reload(filename);
        }

        protected void Exit(List<string> args)
        {
            // Sets the static Stage.returnOK flag. Nothing else happens here.
            if (args[0].ToLower() == EXIT)
                Stage.returnOK = true;
        }

        protected void WaitingForEnd(List<string> args)
        {
            // Sets continueScript on each call while the stage's battle has not ended.
            if (args[0].ToLower() == WAITINGFOREND && !currentStage.battleEnd)
            {
                currentStage.continueScript = true;
            }
        }

        protected void ChangeEnemy(List<string> args)
        {
            if (args[0].ToLower() == CHANGEENEMY)
            {
                // Arguments 1 to 6 are left, right, top, end, time and count, passed straight to
                // ChangeEnemy. A missing or non-numeric argument throws from the indexer or Parse.
                double left = double.Parse(args[1]);
                double right = double.Parse(args[2]);
                double top = double.Parse(args[3]);
                double end = double.Parse(args[4]);
                int time = int.Parse(args[5]);
                int count = int.Parse(args[6]);
                currentStage.ChangeEnemy(left,right,top,end,time,count);
            }
        }

        protected void SetEnemy(List<string> args)
        {
            if (args[0].ToLower() == SETENEMY)
            {
                // Argument 1 is the speed and argument 2 is the appear count.
                double speed = double.Parse(args[1]);
                int appearCount = int.Parse(args[2]);
                currentStage.SetEnemy(speed, appearCount);
            }
        }

        protected void SetBoss(List<string> args)
        {
            if (args[0].ToLower() == SETBOSS)
            {
                // Arguments 1 to 4 are x, y, endurance and boss name. Unlike the Boss constructor,
                // this path reads no HP or barrages.
                Vector2 initPos = new Vector2(float.Parse(args[1]), float.Parse(args[2]));
                double durable = double.Parse(args[3]);
                string bossName = args[4];

                currentStage.SetBoss(initPos, durable, bossName);
            }
        }

        protected void barrage(List<string> args)
        {
            if (args[0].ToLower() == BARRAGE)
            {
                // Starts the first barrage not yet running. If every barrage is already running,
                // nothing starts.
                for (int i = 0; i < currentStage.barrages.Count; i++)
                {
                    if (currentStage.barrages[i].isRunning == false)
                    {
                        currentStage.barrages[i].isRunning = true;
                        break;
                    }
                }
            }
        }

        protected void AddOrder(List<string> args)
        {
            // Queues the whole argument list, keyword included, without checking it.
            currentStage.CommandQueue.Enqueue(args);
        }

        protected void Wait(List<string> args)
        {
            if (args[0].ToLower() == WAIT)
            {
                double time = double.Parse(args[1]);
                // Sets continueScript while the stage's WaitTimeMs is below args[1]. For example,
                // "wait 500" sets it at 300 ms but not at 600 ms.
                if (currentStage.WaitTimeMs < time)
                    currentStage.continueScript = true;
            }
        }

        protected void WaitClick(List<string> args)
        {
            // Sets continueScript while neither a left mouse click nor the A control was just
            // pressed.
            if (args[0].ToLower() == WAITCLICK && InputManager.MouseLeftButtonJustPressed == false && ControlHelper.IsAJustPress == false)
                currentStage.continueScript = true;
        }

        protected void Mes(List<string> args)
        {
            if (args[0].ToLower() == MESSAGE)
            {
                currentStage.IsMessageDisplay = true;

                // With a speaker, arguments are speaker kind, name, message. Player speakers set
                // the left name and "boss" sets the right one. Without a speaker, only the message.
                if (args.Count > 2)
                {
                    currentStage.IsRoleNameDisplay = true;
                    if (args[1].ToLower() == "player1")
                    {
                        currentStage.DialogBox.LeftRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = LORVEVIK.MainGame.Speaker.Player1;
                    }
                    else if (args[1].ToLower() == "player2")
                    {
                        currentStage.DialogBox.LeftRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = LORVEVIK.MainGame.Speaker.Player2;
                    }
                    else if (args[1].ToLower() == "boss")
                    {
                        currentStage.DialogBox.RightRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = LORVEVIK.MainGame.Speaker.Boss;
                    }
                }
                else
                    currentStage.IsRoleNameDisplay = false;

                // The message is the last argument, and a bare mes shows none.
                currentStage.DialogBox.Message = args.Count > 1 ? args[args.Count - 1] : "";
            }
        }

        protected void Role(List<string> args)
        {
            if (args[0].ToLower() == ROLE)
            {
                if (args.Count <= 0)
                    return;

                TextureSP roleTex;

                // args[2] names either a TextureSP held in the stage variables or a content asset
                // that is loaded fresh.
                if (currentStage.variables.Contains(args[2]))
                    roleTex = (TextureSP)currentStage.variables[args[2]];
                else
                    roleTex = new TextureSP(SPGame.GlobalSprite, args[2]);

                // args[1] picks the portrait slot. An unrecognised speaker loads the texture but
                // changes no slot.
                if (args[1].ToLower() == "player1")
                {
                    currentStage.DialogBox.Player1RoleCG = roleTex;
                }
                else if (args[1].ToLower() == "player2")
                {
                    currentStage.DialogBox.Player2RoleCG = roleTex;
                }
                else if (args[1].ToLower() == "boss")
                {
                    currentStage.DialogBox.RightRoleCG = roleTex;
                }
            }
        }

        protected void GameStart(List<string> args)
        {
            if (args[0].ToLower() == GAME)
            {
                // Hides the dialogue and then starts the player, passing 1000 to StartNewPlayer.
                currentStage.IsMessageDisplay = false;
                currentStage.CurrentPlayer.StartNewPlayer(1000);
            }
        }

        public void Execute()
        {
            script.Run();
        }
    }
}
