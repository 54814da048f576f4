/*
 * Slides a conversation panel, two portraits and the speaker's name in and out of view, and draws
 * the current message on it. Update reads the stage's IsMessageDisplay flag each frame to move
 * between Hidden, TransitionOn, Active and TransitionOff. While showing it steps
 * transitionPosition toward 0, and while hiding toward 1. Draw turns that single position into
 * eased screen positions for every element, so the box and portraits move together. Text and
 * portraits are set from outside through the public properties.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Graphics;

namespace LORVEVIK.MainGame {
    public class Dialog {
        public string LeftRoleName {
            get { return leftRoleName; }
            set { leftRoleName = value; }
        }

        public string RightRoleName {
            get { return rightRoleName; }
            set { rightRoleName = value; }
        }

        public string Message {
            get { return message; }
            set { message = value; }
        }

        public TextureSP Player1RoleCG {
            get { return player1RoleCG; }
            set { player1RoleCG = value; }
        }

        public TextureSP Player2RoleCG {
            get { return player2RoleCG; }
            set { player2RoleCG = value; }
        }

        public TextureSP RightRoleCG {
            get { return rightRoleCG; }
            set { rightRoleCG = value; }
        }

        /// <summary>
        /// Chooses the lit side and which name is drawn: Player1 or Player2 shows the left name and
        /// Boss the right name. Any other value draws neither names nor portraits, only the box and
        /// the message.
        /// </summary>
        public Speaker CurrentSpeaker {
            get { return speaker; }
            set { speaker = value; }
        }

        public TimeSpan TransitionOnTime {
            get { return transitionOnTime; }
            protected set { transitionOnTime = value; }
        }

        public float TransitionPosition {
            get { return transitionPosition; }
            protected set { transitionPosition = value; }
        }

        public TimeSpan TransitionOffTime {
            get { return transitionOffTime; }
            protected set { transitionOffTime = value; }
        }


        protected string leftRoleName;

        protected string rightRoleName;

        protected string message;

        protected Speaker speaker;

        private DialogState state;

        private TimeSpan transitionOnTime = TimeSpan.Zero;

        private TimeSpan transitionOffTime = TimeSpan.Zero;

        /// <summary>
        /// 1 means fully out of view and 0 fully in place. Starting at 1 matches the Hidden start
        /// state, so the first showing slides in from off screen.
        /// </summary>
        private float transitionPosition = 1;

        private TextureSP messageBox;

        private TextureSP player1RoleCG;
        private TextureSP player2RoleCG;
        private TextureSP rightRoleCG;

        public Dialog() {
            // These replace the zero defaults of the fields, so both slides last 0.6 s.
            transitionOnTime = TimeSpan.FromSeconds(0.6);
            transitionOffTime = TimeSpan.FromSeconds(0.6);

            state = DialogState.Hidden;
        }

        /// <summary>
        /// Must run before Draw first shows the dialog, because Draw renders messageBox without a
        /// null check.
        /// </summary>
        public void LoadContent() {
            messageBox = new TextureSP(SPGame.GlobalSprite, "messagebox");
        }

        /// <summary>
        /// The flag checks come before the transition steps, so a change of the flag both switches
        /// state and advances the slide in the same frame. Reversing mid-slide keeps
        /// transitionPosition, so the panel turns back from where it is instead of jumping.
        /// </summary>
        public void Update(Stage stage) {
            if(stage.IsMessageDisplay == true) {
                if(state == DialogState.Hidden || state == DialogState.TransitionOff) {
                    state = DialogState.TransitionOn;
                }
            }
            if(stage.IsMessageDisplay == false) {
                if(state == DialogState.Active || state == DialogState.TransitionOn) {
                    state = DialogState.TransitionOff;
                }
            }
            if(state == DialogState.TransitionOn) {
                // Direction -1 moves toward 0, the shown end; Active is entered once the position
                // is clamped at 0.
                if(UpdateTransition(transitionOnTime, -1) == false) {
                    state = DialogState.Active;
                }
            }

            if(state == DialogState.TransitionOff) {
                if(UpdateTransition(transitionOffTime, 1) == false) {
                    state = DialogState.Hidden;
                }
            }

        }

        /// <summary>
        /// Adds one frame's share of the transition, signed by direction, and returns true while
        /// the position is still strictly between 0 and 1. Reaching either end clamps the position
        /// and returns false, which Update treats as finished. A zero duration uses a step of 1, so
        /// the slide completes in a single call.
        /// </summary>
        private bool UpdateTransition(TimeSpan setTime, int direction) {
            float transitionDelta;
            if(setTime == TimeSpan.Zero) {
                transitionDelta = 1.0f;
            } else {
                // Example: 16 ms elapsed over a 600 ms transition gives transitionDelta of about
                // 0.027, so a full slide takes about 37 frames.
                transitionDelta = (float)(Helper.TimeHelper.ElapsedGameTimeMs / setTime.TotalMilliseconds);
            }

            transitionPosition += (transitionDelta * direction);

            if((transitionPosition <= 0) || (transitionPosition >= 1)) {
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        public void Draw(Stage stage) {
            if(state == DialogState.Hidden) {
                return;
            }

            if(message != null) {
                // Literal backslash-n in script text becomes a line break and backslash-t a space.
                // The field itself is rewritten, so later frames find nothing left to replace.
                message = message.Replace("\\n", "\n");
                message = message.Replace("\\t", " ");
            }

            Vector2 player1RoleCGInitPos = new Vector2(-200, 450);
            Vector2 player1RoleCGArrivePos = new Vector2(50, 450);

            Vector2 rightRoleCGInitPos = new Vector2(600, 450);

            Vector2 messageBoxInitPos = new Vector2(stage.MessageBoxRect.X, 750);
            Vector2 messageBoxArrivePos = new Vector2(stage.MessageBoxRect.X, stage.MessageBoxRect.Y);

            // The factor 1 - p² is 0 at p = 1 (box at y 750) and 1 at p = 0 (box at
            // MessageBoxRect). At p = 0.5 the factor is 0.75, so the box has covered three
            // quarters of the way. The motion is fastest when showing begins and slows as the box
            // lands.
            Vector2 messageBoxPos = (messageBoxArrivePos - messageBoxInitPos) * (1.0f - transitionPosition * transitionPosition) + messageBoxInitPos;

            // The speaking side is drawn in White and the other portrait in Gray, so the listener
            // appears dimmed.
            if(speaker == Speaker.Player1 || speaker == Speaker.Player2) {
                if(player1RoleCG != null) {
                    Vector2 curPlayer1RoleCGPos = (player1RoleCGArrivePos - player1RoleCGInitPos) * (1.0f - transitionPosition * transitionPosition) + player1RoleCGInitPos;
                    player1RoleCG.RenderOnScreen((int)curPlayer1RoleCGPos.X, (int)curPlayer1RoleCGPos.Y, Color.White);
                }
                if(rightRoleCG != null) {
                    // The target X is 650 minus the texture width, so the right portrait's right
                    // edge lands at x 650 whatever its size; it starts from x 600.
                    Vector2 curRightRoleCGPos = (new Vector2(650 - rightRoleCG.Width, 450) - rightRoleCGInitPos) * (1.0f - transitionPosition * transitionPosition) + rightRoleCGInitPos;
                    rightRoleCG.RenderOnScreen((int)curRightRoleCGPos.X, (int)curRightRoleCGPos.Y, Color.Gray);
                }
                
                // The name is written twice: first in green one pixel right and down, then in
                // orange on top, which leaves a one-pixel shadow. Its Y follows the box, so the
                // name slides with it, half a line spacing plus 10 pixels above the box.
                SPGame.GlobalSprite.Write(
                    LeftRoleName,
                    new Vector2(stage.MessageBoxRect.X + 1, messageBoxPos.Y - SPGame.GlobalSprite.Fonts[0].LineSpacing * 0.5f - 9),
                    Color.Green,
                    0.5f,
                    0
                    );
                SPGame.GlobalSprite.Write(
                    LeftRoleName, 
                    new Vector2(stage.MessageBoxRect.X, messageBoxPos.Y - SPGame.GlobalSprite.Fonts[0].LineSpacing * 0.5f - 10),
                    Color.Orange,
                    0.5f,
                    0
                    );
            } else if(speaker == Speaker.Boss)  {
                if(player1RoleCG != null) {
                    Vector2 curPlayer1RoleCGPos = (player1RoleCGArrivePos - player1RoleCGInitPos) * (1.0f - transitionPosition * transitionPosition) + player1RoleCGInitPos;
                    player1RoleCG.RenderOnScreen((int)curPlayer1RoleCGPos.X, (int)curPlayer1RoleCGPos.Y, Color.Gray);
                }
                if(rightRoleCG != null) {
                    Vector2 curRightRoleCGPos = (new Vector2(650 - rightRoleCG.Width, 450) - rightRoleCGInitPos) * (1.0f - transitionPosition * transitionPosition) + rightRoleCGInitPos;
                    rightRoleCG.RenderOnScreen((int)curRightRoleCGPos.X, (int)curRightRoleCGPos.Y, Color.White);
                }
               
                // X is the box's right edge minus half the measured name width, so the boss name
                // sits against the right side of the box.
                SPGame.GlobalSprite.Write(
                    RightRoleName,
                    new Vector2(stage.MessageBoxRect.X + stage.MessageBoxRect.Width - SPGame.GlobalSprite.Fonts[0].MeasureString(RightRoleName).X * 0.5f + 1, 
                    messageBoxPos.Y - SPGame.GlobalSprite.Fonts[0].LineSpacing * 0.5f - 9),
                    Color.Green,
                    0.5f,
                    0
                    );
                SPGame.GlobalSprite.Write(
                    RightRoleName,
                    new Vector2(stage.MessageBoxRect.X + stage.MessageBoxRect.Width - SPGame.GlobalSprite.Fonts[0].MeasureString(RightRoleName).X * 0.5f,
                    messageBoxPos.Y - SPGame.GlobalSprite.Fonts[0].LineSpacing * 0.5f - 10),
                    Color.Orange,
                    0.5f,
                    0
                    );
            }
            
            // 消息框
            messageBox.RenderOnScreen(
                new Rectangle(
                    (int)messageBoxPos.X, 
                    (int)messageBoxPos.Y, 
                    stage.MessageBoxRect.Width, 
                    stage.MessageBoxRect.Height
                )
            );

            // 消息
            SPGame.GlobalSprite.Write(
                message,
                new Vector2(messageBoxPos.X + 10, messageBoxPos.Y + 10),
                Color.White,
                0.5f,
                0
            );
        }
    }
}
