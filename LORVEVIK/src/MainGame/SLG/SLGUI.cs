using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG
{
    /// <summary>
    /// Base for strategy-mode menus that fade in and out. TransitionPosition runs from 1, fully
    /// off, to 0, fully on.
    /// </summary>
    [Serializable]
    public abstract class SLGUI
    {
        /// <summary>
        /// Gets the amount of time the menu screen takes to transition on when it is activated.
        /// </summary>
        /// <value>The transition on time.</value>
        public TimeSpan TransitionOnTime
        {
            get { return transitionOnTime; }
            protected set { transitionOnTime = value; }
        }


        /// <summary>
        /// Gets the current position of the menu screen transition,
        /// 1 is fully off and 0 is fully on.
        /// </summary>
        /// <value>The transition position.</value>
        public float TransitionPosition
        {
            get { return transitionPosition; }
            protected set { transitionPosition = value; }
        }

        /// <summary>
        /// Gets the amount of time the menu screen takes to transition off when it
        /// is deactivated.
        /// </summary>
        /// <value>The time of the transition off.</value>
        public TimeSpan TransitionOffTime
        {
            get
            {
                return transitionOffTime;
            }
            protected set
            {
                transitionOffTime = value;
            }
        }

        protected TimeSpan transitionOnTime = TimeSpan.Zero;
        protected TimeSpan transitionOffTime = TimeSpan.Zero;
        protected float transitionPosition = 1.0f;

        /// <summary>
        /// Builds a new base SLGUI class
        /// </summary>
        public SLGUI()
        {
            transitionOnTime = TimeSpan.FromSeconds(0.2f);
            transitionOffTime = TimeSpan.FromSeconds(0.2f);
            state = UIState.Hidden;
        }

        public void LoadContent()
        {
        }

        #region Update and Draw

        protected UIState state;

        public bool isDisplay;
        protected float alpha;
        protected Color alphaColor;


        public void Update(SLGStage stage)
        {
            // Uses a squared curve: at position 0.5, alpha is 0.75, so fading in is fast at first.
            this.alpha = 1f - transitionPosition * transitionPosition;

            // All four channels are scaled for premultiplied alpha.
            alphaColor = new Color(alpha, alpha, alpha, alpha);

            // A menu can reverse direction in the middle of a fade without jumping, because
            // transitionPosition carries on from where it was.
            if (isDisplay )
            {
                if (this.state == UIState.Hidden || this.state == UIState.TransitionOff)
                    this.state = UIState.TransitionOn;
            }

            if (!isDisplay)
                if ((this.state == UIState.Active || this.state == UIState.TransitionOn))
                    this.state = UIState.TransitionOff;

            if (this.state == UIState.TransitionOn && !UpdateTransition(transitionOnTime, -1))
                    this.state = UIState.Active;
            
            if (this.state == UIState.TransitionOff && !UpdateTransition(transitionOffTime, 1))
                    this.state = UIState.Hidden;
        }

        private bool UpdateTransition(TimeSpan setTime, int direction)
        {
            float transitionDelta;

            // A zero duration finishes the fade in one step.
            if (setTime == TimeSpan.Zero)
                transitionDelta = 1;
            else
                transitionDelta = (float)(TimeHelper.ElapsedGameTimeMs / setTime.TotalMilliseconds);

            transitionPosition += transitionDelta * direction;

            // Returns false once an end is reached, and the position is clamped to 0 to 1.
            if ((transitionPosition <= 0) || (transitionPosition >= 1))
            {
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                
                return false;
            }

            return true;
        }

        public void Draw(SLGStage stage)
        {
            if (this.state == UIState.Hidden)
                return;
        }
        #endregion
    }
}
