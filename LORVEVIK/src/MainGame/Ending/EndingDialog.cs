/*
 * Shows a speech box for an ending scene that slides up from below the screen while two character
 * portraits slide in from the left and right and fade in, then reverses when the scene stops
 * asking for a message. Update must run each frame before Draw: it reads the Ending's
 * IsMessageDisplay flag, moves a Hidden/TransitionOn/Active/TransitionOff state machine and steps
 * the shared transitionPosition, from which alpha is derived. Draw reuses that position to place
 * the box, portraits and names and to fade an optional full-screen CG over them. LoadContent must
 * have run before Draw, since the box textures are used without null checks.
 */
using System;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;

namespace LORVEVIK.MainGame.Ending
{
    public class EndingDialog
    {
        protected string leftRoleName;
        protected string rightRoleName;

        public string LeftRoleName
        {
            get { return leftRoleName; }
            set { leftRoleName = value; }
        }

        public string RightRoleName
        {
            get { return rightRoleName; }
            set { rightRoleName = value; }
        }

        protected string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Selects which side is lit and whose name is shown: Player1 and Player2 share the left
        /// layout, Boss uses the right one, and any other value draws only the message box and
        /// text.
        /// </summary>
        protected Speaker speaker;

        /// <summary>
        /// Starts Hidden; only Update changes it, and Draw skips all drawing while it stays Hidden.
        /// </summary>
        private DialogState state;

        #region TextBox

        TextureSP blank;
        TextureSP messageBox;
        TextureSP player1RoleCG;
        TextureSP player2RoleCG;
        TextureSP rightRoleCG;

        TextureSP name1Box;
        TextureSP name2Box;


        /// <summary>
        /// Optional full-screen image; when set, Draw fades it with the linear 1 -
        /// TransitionPosition rather than the squared curve used for the box and portraits.
        /// </summary>
        public TextureSP CG;

        public TextureSP Player1RoleCG
        {
            get { return player1RoleCG; }
            set { player1RoleCG = value; }
        }

        public TextureSP Player2RoleCG
        {
            get { return player2RoleCG; }
            set { player2RoleCG = value; }
        }

        public TextureSP RightRoleCG
        {
            get { return rightRoleCG; }
            set { rightRoleCG = value; }
        }
        #endregion


        public Speaker CurrentSpeaker
        {
            get { return speaker; }
            set { speaker = value; }
        }

        #region ScreenManager

        private TimeSpan transitionOnTime = TimeSpan.Zero;

        public TimeSpan TransitionOnTime
        {
            get { return transitionOnTime; }
            protected set { transitionOnTime = value; }
        }

        private TimeSpan transitionOffTime = TimeSpan.Zero;

        /// <summary>
        /// 1 means fully off screen and transparent, 0 fully shown; starting at 1 keeps the dialog
        /// hidden until a fade-in runs.
        /// </summary>
        private float transitionPosition = 1;

        public float TransitionPosition
        {
            get { return transitionPosition; }
            protected set { transitionPosition = value; }
        }

        public TimeSpan TransitionOffTime
        {
            get { return transitionOffTime; }
            protected set { transitionOffTime = value; }
        }
        #endregion

        /// <summary>
        /// Recomputed in Update as 1 - p², so it holds 0 until the first Update call; Draw uses
        /// whatever value the latest Update left.
        /// </summary>
        protected float alpha;
        protected Color alphaColor;

        /// <summary>
        /// Both fades take 0.6 s; at 16 ms per frame each step moves transitionPosition by about
        /// 0.027, so a full fade takes about 38 frames.
        /// </summary>
        public EndingDialog()
            : base()
        {
            transitionOnTime = TimeSpan.FromSeconds(0.6);
            transitionOffTime = TimeSpan.FromSeconds(0.6);

            state = DialogState.Hidden;
        }

        /// <summary>
        /// Creates the box and name-plate textures from the shared GlobalSprite; Draw dereferences
        /// messageBox and the current branch's name box unconditionally, so this must run first.
        /// The blank texture is drawn behind CG while fading in.
        /// </summary>
        public void LoadContent()
        {
            messageBox = new TextureSP(SPGame.GlobalSprite, "slg_mes");
            name1Box = new TextureSP(SPGame.GlobalSprite, "name1");
            name2Box = new TextureSP(SPGame.GlobalSprite, "name2");
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
        }

        public void Update(Ending ending)
        {
            // Squaring eases the fade: at p = 0.5 alpha is 1 - 0.25 = 0.75, so the dialog is
            // mostly opaque halfway through the transition.
            alpha = 1.0f - transitionPosition * transitionPosition;

            alphaColor = new Color(alpha, alpha, alpha, alpha);


            #region 状态

            // A flag change reverses any fade in progress from the current transitionPosition
            // rather than restarting it, because the position is not reset here.
            if (ending.IsMessageDisplay)
            {
                if (state == DialogState.Hidden || state == DialogState.TransitionOff)
                {
                    state = DialogState.TransitionOn;
                }
            }
            else if (!ending.IsMessageDisplay)
            {
                if (state == DialogState.Active || state == DialogState.TransitionOn)
                {
                    state = DialogState.TransitionOff;
                }
            }


            // The state switch above and this step happen in the same call, so a newly started
            // transition already moves one frame's worth in the frame it begins.
            if (state == DialogState.TransitionOn)
            {
                if (UpdateTransition(transitionOnTime, -1) == false)
                {
                    state = DialogState.Active;
                }
            }

            if (state == DialogState.TransitionOff)
            {
                if (UpdateTransition(transitionOffTime, +1) == false)
                {
                    state = DialogState.Hidden;
                }
            }

            #endregion

        }

        /// <summary>
        /// 更新 TransitionPosition
        /// </summary>
        /// <param name="setTime">全透明需要的时间</param>
        /// <param name="direction">渐变方向</param>
        /// <returns>是否仍在渐变中</returns>
        private bool UpdateTransition(TimeSpan setTime, int direction)
        {
            // Fraction of the full fade covered this frame: elapsed ms divided by the set
            // duration, e.g. 16 / 600 ≈ 0.027; a zero duration gives a step of 1, which finishes
            // any fade in one call.
            float tranPosChanged;
            if (setTime == TimeSpan.Zero)
            {
                tranPosChanged = 1.0f;
            }
            else
            {
                tranPosChanged = (float)(TimeHelper.ElapsedGameTimeMs / setTime.TotalMilliseconds);
            }

            transitionPosition += tranPosChanged * direction;

            // Reaching or passing either end clamps to exactly 0 or 1 and reports the fade as
            // finished, which is what lets Update settle on Active or Hidden.
            if (transitionPosition <= 0 || transitionPosition >= 1)
            {
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        public void Draw(Ending ending)
        {
            if (state == DialogState.Hidden)
                return;

            // Turns literal backslash-n sequences in the text into real line breaks and
            // backslash-t into a space; the converted text is stored back into message.
            if (this.message != null)
            {
                this.message = this.message.Replace("\\n", "\n");
                this.message = this.message.Replace("\\t", " ");
            }

            Vector2 leftRoleOffPos = new Vector2(-600, 0);
            Vector2 rightRoleOffPos = new Vector2(600, 0);
            //750
            Vector2 boxOffPos = new Vector2(ending.MessageBoxRect.X, 750);

            Vector2 boxShownPos = new Vector2(ending.MessageBoxRect.X, ending.MessageBoxRect.Y);

            // Interpolates the box between Y = 750 and MessageBoxRect.Y with the same 1 - p²
            // weight as alpha, keeping X at MessageBoxRect.X; for Y = 500 and p = 0.5: (500 - 750)
            // × 0.75 + 750 = 562.5.
            Vector2 boxPos = (boxShownPos - boxOffPos) * (1.0f - transitionPosition * transitionPosition) + boxOffPos;

            // Player1 and Player2 both highlight the left side: the left portrait is drawn white,
            // the right one gray, and leftRoleName sits 170 px right of the box's X.
            if (speaker == Speaker.Player1 || speaker == Speaker.Player2)
            {
                #region player1 position
                if (player1RoleCG != null)
                {
                    Vector2 player1Pos = new Vector2(0, 0);

                    // Slides the portrait from X = -600 to 0 on the same eased weight, so it
                    // arrives exactly when the fade completes.
                    Vector2 curRolePos = (player1Pos - leftRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + leftRoleOffPos;
                    player1RoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.White, alpha), 0.4999f);

                }
                #endregion

                #region player2 position
                if (rightRoleCG != null)
                {
                    Vector2 rightRolePos = new Vector2((0), 0);

                    // Mirrors the left portrait, sliding in from X = 600 to 0.
                    Vector2 curRolePos = (rightRolePos - rightRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + rightRoleOffPos;
                    rightRoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.Gray, alpha), 0.4990f);
                }
                #endregion

                // The name is drawn twice at the same point, purple at scale 1.1 and white at 1.0,
                // with slightly different layer depths.
                SPGame.GlobalSprite.WriteCentered(leftRoleName, new Vector2(ending.MessageBoxRect.X + 170, boxPos.Y + 488), ColorHelper.AlphaColor(Color.Purple, alpha), 1.1f, 0.49999f);
                SPGame.GlobalSprite.WriteCentered(leftRoleName, new Vector2(ending.MessageBoxRect.X + 170, boxPos.Y + 488), ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.4999999f);

                name1Box.RenderOnScreen((int)boxPos.X, (int)boxPos.Y,
                     alphaColor, 0.499999f);
            }



            else if (speaker == Speaker.Boss)
            {
                #region player1 position
                // For Boss the highlight is reversed: left portrait gray, right portrait white,
                // and rightRoleName is written in red 854 px right of the box's X.
                if (player1RoleCG != null)
                {
                    Vector2 player1Pos = new Vector2(0, 0);

                    Vector2 curRolePos = (player1Pos - leftRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + leftRoleOffPos;
                    player1RoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.Gray, alpha), 0.499f);

                }
                #endregion

                #region player2 position
                if (rightRoleCG != null)
                {
                    Vector2 rightRolePos = new Vector2((0), 0);

                    Vector2 curRolePos = (rightRolePos - rightRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + rightRoleOffPos;
                    rightRoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.White, alpha), 0.4999f);
                }
                #endregion



                SPGame.GlobalSprite.WriteCentered(rightRoleName, new Vector2(ending.MessageBoxRect.X + 854, boxPos.Y + 488), ColorHelper.AlphaColor(Color.Red, alpha), 1.1f, 0.49999f);
                SPGame.GlobalSprite.WriteCentered(rightRoleName, new Vector2(ending.MessageBoxRect.X + 854, boxPos.Y + 488), ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.4999999f);


                name2Box.RenderOnScreen((int)boxPos.X, (int)boxPos.Y, 0.499999f);
            }

            // The box texture is stretched to MessageBoxRect's width and height but placed at the
            // animated boxPos.
            messageBox.RenderOnScreen(new Rectangle((int)boxPos.X, (int)boxPos.Y, ending.MessageBoxRect.Width, ending.MessageBoxRect.Height),
                    0.499999f);
            #region messageBox 

            // The message is drawn twice: white at (200, 580) from the box's corner, and a
            // blue-violet copy 2 px lower and further right.
            SPGame.GlobalSprite.Write(message, new Vector2(boxPos.X + 200, boxPos.Y + 580),
                ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.5f);

            SPGame.GlobalSprite.Write(message, new Vector2(boxPos.X + 202, boxPos.Y + 582), ColorHelper.AlphaColor(Color.BlueViolet, alpha), 1.0f, 0.4999999f);
#endregion



            #region CG

            // Drawn after the dialog each frame; while fading in, the blank texture is placed at
            // depth 0.48 under the CG at 0.49.
            if (CG != null)
            {
                if (state == DialogState.TransitionOn)
                {
                    blank.RenderOnScreen(0, 0, 0.48f);
                }
                CG.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.White, 1 - TransitionPosition), 0.49f);

            }
            #endregion
        }
    }
}
