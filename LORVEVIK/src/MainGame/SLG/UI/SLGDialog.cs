/*
 * Shows the battle-stage speech box: the box slides up from below while the speakers' portraits
 * slide in from both sides and everything fades in, and it all reverses when the stage stops
 * displaying a message. Each Update, while a message is shown, it finds the unit whose name
 * matches the current speaker and passes that unit's position to the stage's SetBoxPosition, then
 * advances a Hidden/TransitionOn/Active/TransitionOff state machine and the shared
 * transitionPosition. Draw must come after Update, since it reads the alpha and position Update
 * leaves, and after LoadContent, whose textures it uses without null checks.
 */
using System;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;

namespace LORVEVIK.MainGame.SLG.UI
{
    public class SLGDialog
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
        /// Player1 maps to leftRoleName and Boss to rightRoleName when the box is positioned; in
        /// Draw, Player1 and Player2 share the left layout, and any other value draws only the box
        /// and text.
        /// </summary>
        protected Speaker speaker;

        /// <summary>
        /// Only Update changes it; Draw returns at once while it is Hidden.
        /// </summary>
        private DialogState state;

        #region TextBox

        TextureSP messageBox;
        TextureSP player1RoleCG;
        TextureSP player2RoleCG;
        TextureSP rightRoleCG;

        TextureSP name1Box;
        TextureSP name2Box;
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
        /// 1 is fully off screen and transparent, 0 fully shown; starting at 1 keeps the dialog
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
        /// Set in Update as 1 - p², so it is 0 until Update first runs.
        /// </summary>
        protected float alpha;
        protected Color alphaColor;

        /// <summary>
        /// 0.6 s each way: at 16 ms per frame the position moves about 0.027 per frame, roughly 38
        /// frames for a full fade.
        /// </summary>
        public SLGDialog()
            : base()
        {
            transitionOnTime = TimeSpan.FromSeconds(0.6);
            transitionOffTime = TimeSpan.FromSeconds(0.6);

            state = DialogState.Hidden;
        }

        /// <summary>
        /// Creates the textures Draw uses without null checks, so this must run before the first
        /// Draw.
        /// </summary>
        public void LoadContent()
        {
            messageBox = new TextureSP(SPGame.GlobalSprite, "slg_mes");
            name1Box = new TextureSP(SPGame.GlobalSprite, "name1");
            name2Box = new TextureSP(SPGame.GlobalSprite, "name2");
        }

        public void Update(SLGStage stage)
        {
            // Squared easing: at p = 0.5, alpha = 1 - 0.25 = 0.75.
            alpha = 1.0f - transitionPosition * transitionPosition;

            alphaColor = new Color(alpha, alpha, alpha, alpha);


            //获得玩家当前位置坐标
            if (stage.IsMessageDisplay == true)
            {
                // Player2 and any other speaker leave the name empty, so the search below can only
                // match a unit whose name is empty.
                string name = "";

                if (speaker == Speaker.Player1)
                {
                    name = leftRoleName;
                }
                else if (speaker == Speaker.Boss)
                {
                    name = rightRoleName;
                }
                // Players are searched before enemies and the first match in each list is used, so
                // a player sharing a name with an enemy wins; this lookup repeats every frame the
                // message is displayed.
                bool getPos = false;
                //玩家中查找
                foreach (SLGPlayer player in stage.Players)
                {
                    //名字相等
                    if (player.Name == name)
                    {
                        stage.SetBoxPosition(player.Position);
                        getPos = true;
                        break;
                    }
                }

                // With no match in either list, SetBoxPosition is not called this frame.
                if (getPos == false)
                {
                    foreach (SLGEnemy enemy in stage.Enemies)
                    {
                        if (enemy.Name == name)
                        {
                            stage.SetBoxPosition(enemy.Position);
                            getPos = true;
                            break;
                        }
                    }
                }
                
            }

            #region 状态

            // A flag change reverses a fade in progress from the current position, because
            // transitionPosition is not reset here.
            if (stage.IsMessageDisplay)
            {
                if (state == DialogState.Hidden || state == DialogState.TransitionOff)
                {
                    state = DialogState.TransitionOn;
                }
            }
            else if (!stage.IsMessageDisplay)
            {
                if (state == DialogState.Active || state == DialogState.TransitionOn)
                {
                    state = DialogState.TransitionOff;
                }
            }


            // This step runs in the same call as the switch above, so a new transition already
            // advances one frame when it begins.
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
            // Fraction of the fade covered this frame: elapsed ms divided by the duration, e.g. 16
            // / 600 ≈ 0.027; a zero duration gives 1 and completes the fade in one call.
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

            // Clamps to exactly 0 or 1 at either end and returns false, which is Update's signal
            // to settle on Active or Hidden.
            if (transitionPosition <= 0 || transitionPosition >= 1)
            {
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }

            return true;
        }

        public void Draw(SLGStage stage)
        {
            if (state == DialogState.Hidden)
                return;

            // Literal backslash-n becomes a line break and backslash-t a space; the converted text
            // replaces message.
            if (this.message != null)
            {
                this.message = this.message.Replace("\\n", "\n");
                this.message = this.message.Replace("\\t", " ");
            }

            Vector2 leftRoleOffPos = new Vector2(-600, 0);
            Vector2 rightRoleOffPos = new Vector2(600, 0);
            //750
            Vector2 boxOffPos = new Vector2(stage.MessageBoxRect.X, 750);

            Vector2 boxShownPos = new Vector2(stage.MessageBoxRect.X, stage.MessageBoxRect.Y);

            // Box Y moves from 750 to MessageBoxRect.Y with weight 1 - p², X stays at
            // MessageBoxRect.X; e.g. Y = 500, p = 0.5 gives (500 - 750) × 0.75 + 750 = 562.5.
            Vector2 boxPos = (boxShownPos - boxOffPos) * (1.0f - transitionPosition * transitionPosition) + boxOffPos;

            if (speaker == Speaker.Player1 || speaker == Speaker.Player2)
            {
                #region player1 position
                // Player1 and Player2 highlight the left side: white left portrait, gray right
                // portrait, and leftRoleName 170 px right of the box's X.
                if (player1RoleCG != null)
                {
                    Vector2 player1Pos = new Vector2(0, 0);

                    // The left portrait slides from X = -600 to 0 on the same curve; the right
                    // portrait below mirrors it from X = 600.
                    Vector2 curRolePos = (player1Pos - leftRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + leftRoleOffPos;
                    player1RoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.White, alpha), 0.4999f);

                }
                #endregion

                #region player2 position
                if (rightRoleCG != null)
                {
                    Vector2 rightRolePos = new Vector2((0), 0);
                    
                    Vector2 curRolePos = (rightRolePos - rightRoleOffPos) * (1.0f - transitionPosition * transitionPosition) + rightRoleOffPos;
                    rightRoleCG.RenderOnScreen((int)curRolePos.X, (int)curRolePos.Y,
                        ColorHelper.AlphaColor(Color.Gray, alpha), 0.4990f);
                }
                #endregion

            // Drawn twice at one point, purple at scale 1.1 and white at 1.0, at slightly
            // different layer depths.
            SPGame.GlobalSprite.WriteCentered(leftRoleName, new Vector2(stage.MessageBoxRect.X + 170, boxPos.Y + 488), ColorHelper.AlphaColor(Color.Purple, alpha), 1.1f, 0.49999f);
            SPGame.GlobalSprite.WriteCentered(leftRoleName, new Vector2(stage.MessageBoxRect.X + 170, boxPos.Y + 488), ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.4999999f);


                name1Box.RenderOnScreen((int)boxPos.X, (int)boxPos.Y,
                     alphaColor, 0.499999f);
            }



            else if (speaker == Speaker.Boss)
            {
                #region player1 position
                // Boss reverses the highlight: gray left portrait, white right portrait, and
                // rightRoleName in red 854 px right of the box's X.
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







                SPGame.GlobalSprite.WriteCentered(rightRoleName, new Vector2(stage.MessageBoxRect.X + 854, boxPos.Y + 488), ColorHelper.AlphaColor(Color.Red, alpha), 1.1f, 0.49999f);
                SPGame.GlobalSprite.WriteCentered(rightRoleName, new Vector2(stage.MessageBoxRect.X + 854, boxPos.Y + 488), ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.4999999f);


                name2Box.RenderOnScreen((int)boxPos.X, (int)boxPos.Y, 0.499999f);
            }

            // Stretched to MessageBoxRect's size but drawn at the animated boxPos.
            messageBox.RenderOnScreen(new Rectangle((int)boxPos.X, (int)boxPos.Y, stage.MessageBoxRect.Width, stage.MessageBoxRect.Height),
                    0.499999f);
            #region messageBox 

            // White text at (200, 580) from the box corner, followed by a blue-violet copy 2 px
            // further down and right.
            SPGame.GlobalSprite.Write(message, new Vector2(boxPos.X + 200, boxPos.Y + 580),
                ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.5f);

            SPGame.GlobalSprite.Write(message, new Vector2(boxPos.X + 202, boxPos.Y + 582), ColorHelper.AlphaColor(Color.BlueViolet, alpha), 1.0f, 0.4999999f);
#endregion
        }
    }
}
