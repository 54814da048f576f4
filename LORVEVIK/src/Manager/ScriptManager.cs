/*
 * Runs a KScript story file and turns its commands into effects on a Stage. The runner's
 * extension, AddOrder, queues each command's argument list on the stage's CommandQueue. The
 * handlers registered with the stage each act only when the first argument is their own keyword.
 * Wait and WaitClick set continueScript, Mes and Role fill the dialog box, and GameStart hides the
 * dialog and starts the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using KScript;

using LORVEVIK.MainGame;
using LORVEVIK.Graphics;

namespace LORVEVIK.Manager {
    public class ScriptManager {// 就是指解释器,负责控制游戏剧情的播放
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

        protected KScriptRunner script;
        protected Stage currentStage;
        protected double waitClickBufferTimeMs = 200;

        /// <summary>
        /// The name is resolved under Content/Scripts with .txt appended, so "stage1" opens
        /// Content/Scripts/stage1.txt. A missing file throws before any handler is registered.
        /// </summary>
        public ScriptManager(Stage stage, string filename) {
            string parentPath = "Content/Scripts/";
            filename = parentPath + filename + ".txt";

            currentStage = stage;

            //load script
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            script = new KScriptRunner(fs);
            script.AddExtension(new Extend(AddOrder));
            currentStage.AddOrder(new Extend(Wait));
            currentStage.AddOrder(new Extend(WaitClick));
            currentStage.AddOrder(new Extend(Mes));
            currentStage.AddOrder(new Extend(Role));
            currentStage.AddOrder(new Extend(GameStart));
        }

        /// <summary>
        /// 重新读取文件,清除原来的变量
        /// </summary>
        /// <param name="filename">文件名</param>
        public void Reload(string filename) {
            // Uses the same path rule as the constructor; the stage handlers are not registered
            // again.
            string parentPath = "Content/Scripts/";
            filename = parentPath + filename + ".txt";

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            script.LoadFile(fs);
        }

        protected void AddOrder(List<string> args) {
            currentStage.CommandQueue.Enqueue(args);
        }

        protected void Wait(List<string> args) {
            if(args[0].ToLower() == WAIT) {//wait 15
                // The argument is compared with StageTimeMs. For example, wait 1500 sets
                // continueScript on each call until the stage time reaches 1500. A non-numeric
                // argument makes double.Parse throw.
                double time = double.Parse(args[1]);
                if(currentStage.StageTimeMs < time) {
                    currentStage.continueScript = true;
                }
            }
        }

        protected void WaitClick(List<string> args) {
            // continueScript is set on every call in which the left button was not just pressed,
            // so only the click frame leaves it unset.
            if(args[0].ToLower() == WAITCLICK && InputManager.MouseLeftButtonJustPressed == false) {
                currentStage.continueScript = true;
            }
        }

        protected void Mes(List<string> args) {
            if(args[0].ToLower() == MESSAGE) {//mes player1 ...
                currentStage.IsMessageDisplay = true;

                // A mes with no speaker, only the message or nothing, hides the name.
                if(args.Count <= 2) {
                    currentStage.IsRoleNameDisplay = false;
                } else {
                    currentStage.IsRoleNameDisplay = true;
                    // A speaker other than player1, player2 or boss still turns the name on, but
                    // leaves the previous speaker and names unchanged.
                    if(args[1].ToLower() == "player1") {
                        currentStage.DialogBox.LeftRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = Speaker.Player1;
                    } else if(args[1].ToLower() == "player2") {
                        currentStage.DialogBox.LeftRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = Speaker.Player2;
                    } else if(args[1].ToLower() == "boss") {
                        currentStage.DialogBox.RightRoleName = args[2];
                        currentStage.DialogBox.CurrentSpeaker = Speaker.Boss;
                    }
                }
                // The message is the last argument, so "mes hello" shows hello without a name, and
                // a bare "mes" shows an empty message.
                currentStage.DialogBox.Message = args.Count > 1 ? args[args.Count - 1] : "";
            }
        }

        protected void Role(List<string> args) {
            if(args[0].ToLower() == ROLE) {
                if(args.Count <= 0) {
                    return;
                }

                TextureSP CG;
                // 判断是否是局部变量        
                if(currentStage.variables.Contains(args[2])) {
                    CG = (TextureSP)currentStage.variables[args[2]];
                } else {
                    CG = new TextureSP(SPGame.GlobalSprite, args[2]);
                }

                if(args[1].ToLower() == "player1") {
                    currentStage.DialogBox.Player1RoleCG = CG;
                } else if(args[1].ToLower() == "player2") {
                    currentStage.DialogBox.Player2RoleCG = CG;
                } else if(args[1].ToLower() == "boss") {
                    currentStage.DialogBox.RightRoleCG = CG;
                }
            }
        }

        protected void GameStart(List<string> args) {
            if(args[0].ToLower() == GAME) {
                // Dialog.Update reads this false flag to slide the panel out.
                currentStage.IsMessageDisplay = false;
                currentStage.CurrentPlayer.StartNewPlayer(1000);
            }
        }

        public void Execute() {
            script.Run();
        }
    }
}
