/*
 * Plays the ending by turning a script into a queue of commands and running them frame by frame.
 * LoadContent runs the script, which hands every command to AddOrder, so the queue is filled
 * before the first Update. Each Update passes the head command to all six handlers at once; a
 * handler acts only when the first argument names it. The wait handlers set continueScript to hold
 * the head, and waitTimeMs counts the time since the head last changed. The dialogue box and the
 * staff roll update and draw every frame whether or not a command runs.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using KScript;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.Manager;
using LORVEVIK.Screen;

namespace LORVEVIK.MainGame.Ending
{
    /// <summary>
    /// The ending scene: runs the ending script (Content/Scripts/Ending/&lt;Difficulty&gt;.ks) one
    /// command per frame through the ending dialogue, then the staff roll. When the roll is over
    /// the ending screen exits.
    /// </summary>
    public class Ending
    {
        protected const string MESSAGE = "mes";
        protected const string ROLE = "role";
        protected const string CG = "cg";
        protected const string WAIT = "wait";
        protected const string WAITCLICK = "waitclick";
        protected const string STAFF = "staff";

        protected EndingScreen currentScreen;
        protected Difficulty difficulty;

        protected LORVEVIK.Helper.Script script;
        /// <summary>
        /// Each entry is one command's argument list, and args[0] is its name; the head is the
        /// command being run.
        /// </summary>
        protected Queue<List<string>> commandQueue;
        /// <summary>
        /// A multicast delegate, so every handler sees every command; a name no handler matches
        /// does nothing and is dropped on the next Update.
        /// </summary>
        protected Extend orders;
        /// <summary>
        /// A handler sets this to keep the current command at the head of the queue.
        /// </summary>
        protected bool continueScript;
        /// <summary>
        /// Milliseconds since the head command became head. At about 16.7 ms a frame, "wait 1500"
        /// holds for about 90 frames.
        /// </summary>
        protected double waitTimeMs;

        protected EndingDialog dialogBox;
        protected Staff staff;
        protected bool isMessageDisplay;
        protected Rectangle mesRect;

        public bool IsMessageDisplay
        {
            get { return isMessageDisplay; }
        }

        public Rectangle MessageBoxRect
        {
            get { return mesRect; }
        }

        public Ending(EndingScreen screen, Difficulty difficulty)
        {
            currentScreen = screen;
            this.difficulty = difficulty;
            commandQueue = new Queue<List<string>>();
            // The whole 1024×768 screen.
            mesRect = new Rectangle(0, 0, 1024, 768);
            dialogBox = new EndingDialog();
            staff = new Staff();

            orders = new Extend(Wait);
            orders += new Extend(WaitClick);
            orders += new Extend(Mes);
            orders += new Extend(Role);
            orders += new Extend(ShowCG);
            orders += new Extend(StaffRoll);
        }

        public void LoadContent()
        {
            dialogBox.LoadContent();
            staff.LoadContent();

            script = new LORVEVIK.Helper.Script("Ending/" + difficulty.ToString());
            // The extension must be registered before Run, or the commands never reach the queue.
            script.AddExtension(new Extend(AddOrder));
            script.Run();
        }

        #region Script_Actions

        protected void AddOrder(List<string> args)
        {
            commandQueue.Enqueue(args);
        }

        protected void Wait(List<string> args)
        {
            // Holds the command until waitTimeMs reaches the time in args[1].
            if (args[0].ToLower() == WAIT && waitTimeMs < double.Parse(args[1]))
                continueScript = true;
        }

        protected void WaitClick(List<string> args)
        {
            // Holds the command until the frame on which the left button or A goes down; a held
            // button does not count again.
            if (args[0].ToLower() == WAITCLICK && !InputManager.MouseLeftButtonJustPressed && !ControlHelper.IsAJustPress)
                continueScript = true;
        }

        /// <summary>
        /// mes(speaker kind, name, text): "player1"/"player2" speak on the left, "boss" on the right.
        /// </summary>
        protected void Mes(List<string> args)
        {
            if (args[0].ToLower() == MESSAGE)
            {
                isMessageDisplay = true;
                // The speaker kind ignores case: "boss" goes right, and any other kind goes left
                // as Player2 for "player2" and Player1 otherwise.
                if (args[1].ToLower() == "boss")
                {
                    dialogBox.RightRoleName = args[2];
                    dialogBox.CurrentSpeaker = Speaker.Boss;
                }
                else
                {
                    dialogBox.LeftRoleName = args[2];
                    dialogBox.CurrentSpeaker = args[1].ToLower() == "player2" ? Speaker.Player2 : Speaker.Player1;
                }
                dialogBox.Message = args[3];
            }
        }

        protected void Role(List<string> args)
        {
            if (args[0].ToLower() == ROLE)
            {
                // The texture is made before the slot is checked, so an unknown kind leaves the
                // dialogue unchanged.
                TextureSP roleTex = new TextureSP(SPGame.GlobalSprite, args[2]);
                if (args[1].ToLower() == "player1")
                    dialogBox.Player1RoleCG = roleTex;
                else if (args[1].ToLower() == "player2")
                    dialogBox.Player2RoleCG = roleTex;
                else if (args[1].ToLower() == "boss")
                    dialogBox.RightRoleCG = roleTex;
            }
        }

        /// <summary>
        /// cg(picture) shows a full-screen picture with the dialogue.
        /// </summary>
        protected void ShowCG(List<string> args)
        {
            if (args[0].ToLower() == CG)
                dialogBox.CG = new TextureSP(SPGame.GlobalSprite, args[1]);
        }

        /// <summary>
        /// staff hides the dialogue and starts the staff roll.
        /// </summary>
        protected void StaffRoll(List<string> args)
        {
            if (args[0].ToLower() == STAFF)
            {
                isMessageDisplay = false;
                staff.IsStaffDisplay = true;
            }
        }

        #endregion

        public void Update()
        {
            if (commandQueue.Count > 0)
            {
                // At most one command runs per frame, so a script of n plain commands takes n
                // frames.
                orders(commandQueue.Peek());
                if (!continueScript)
                {
                    // Removing the head and resetting the timer here means the next command's wait
                    // counts from this frame.
                    commandQueue.Dequeue();
                    waitTimeMs = 0;
                }
                // Cleared so the next frame's handlers decide afresh whether to hold.
                continueScript = false;
            }
            // The time is added after the check, so the head's first check already sees one
            // frame's time.
            waitTimeMs += TimeHelper.ElapsedGameTimeMs;

            dialogBox.Update(this);
            // Update returns true once the last entry has rolled past the top.
            if (staff.Update())
                currentScreen.ExitScreen();
        }

        /// <summary>
        /// The staff roll is drawn after the dialogue.
        /// </summary>
        public void Draw()
        {
            dialogBox.Draw(this);
            staff.Draw();
        }
    }
}
