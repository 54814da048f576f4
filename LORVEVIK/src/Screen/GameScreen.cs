/*
 * Base class for screens run by a ScreenManager, tracking a fade position between 1 (off) and 0
 * (fully on) and a ScreenState derived from it. Each Update takes the manager's input and
 * visibility flags: an exiting screen fades off and removes itself from the manager when done, a
 * screen that is not visible fades off to Hidden, and any other fades on to Active. ExitScreen
 * starts that exit, or removes the screen at once when TransitionOffTime is zero. LoadContent,
 * UnloadContent, HandleInput and Draw do nothing here and are meant to be overridden.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using LORVEVIK.Manager;
using LORVEVIK.Helper;

namespace LORVEVIK.Screen
{
    public abstract class GameScreen
    {
        bool isPopup;

        public bool IsPopup
        {
            get { return isPopup; }
            protected set { isPopup = value; }
        }

        private TimeSpan transitionOnTime = TimeSpan.Zero;

        public TimeSpan TransitionOnTime
        {
            get { return transitionOnTime; }
            protected set{ transitionOnTime = value; }
        }
        
        private TimeSpan transitionOffTime = TimeSpan.Zero;

        private float transitionPosition = 1;

        public float TransitionPosition
        {
            get { return transitionPosition; }
            protected set{ transitionPosition = value; }
        }

        public byte TransitionAlpha
        {
            get
            {
                // Maps the position to 0-255 opacity: p = 0.25 gives 255 - 63.75 = 191.25,
                // truncated to 191.
                return (byte)(255 - TransitionPosition * 255);
            }
        }

        ScreenState screenState;

        public ScreenState ScreenState
        {
            get { return screenState; }
            protected set { this.screenState = value; }
        }

        bool isExiting;

        public bool IsExiting
        {
            get { return isExiting; }
            protected internal set { this.isExiting = value; }
        }

        bool isInputValid;

        public bool IsActive
        {
            get
            {
                // True only when the last Update was given valid input and the screen is fading on
                // or fully on, so an exiting or hidden screen reports false.
                return isInputValid &&
                    (screenState == ScreenState.TransitionOn ||
                     screenState == ScreenState.Active);
            }
        }

        ScreenManager screenManager;

        public ScreenManager ScreenManager
        {
            get { return screenManager; }
            internal set{ this.screenManager = value;}
        }

        TimeHelper time;

        public TimeSpan TransitionOffTime
        {
            get { return transitionOffTime; }
            protected set{ transitionOffTime = value; }
        }


        public virtual void LoadContent()
        {

        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            // Stored for IsActive on every Update before the state is decided.
            this.isInputValid = isInputValid;

            // Exiting overrides visibility: the state is set to TransitionOff first, and
            // RemoveScreen runs once the position reaches 1.
            if (isExiting)
            {
                this.screenState = ScreenState.TransitionOff;
                if (!UpdateTransition(gameTime, transitionOffTime, 1))
                {

                    ScreenManager.RemoveScreen(this);
                }
            }
            else if (isVisible == false)
            {
                // UpdateTransition returns true while still moving, so the screen stays
                // TransitionOff until the position reaches 1 and only then becomes Hidden.
                if (UpdateTransition(gameTime, transitionOffTime, 1) == true)
                {
                    this.screenState = ScreenState.TransitionOff;
                }
                else
                {
                    this.screenState = ScreenState.Hidden;
                }
            }
            else
            {
                //in the middle of transitioning on,
                //so not yet active.
                
                if (UpdateTransition(gameTime, transitionOnTime, -1) == true)
                {
                    this.screenState = ScreenState.TransitionOn;
                }
                else
                {
                    this.screenState = ScreenState.Active;
                } 
            }
        }

        /// <summary>
        /// Updates the transition position of this screen.
        /// </summary>
        /// <param name="setTime" >转场需要的时间</param>
        /// <param name="direction">负值为渐显，正值为渐隐</param>
        private bool UpdateTransition(GameTime gameTime, TimeSpan setTime, int direction)
        {
            //How much should we move by?
            
            float tranPosChanged;
            // The step is elapsed ms from TimeHelper divided by the duration, e.g. 16 / 1000 =
            // 0.016 for a one-second fade; a zero duration gives 1 and ends the fade in one call.
            if (setTime == TimeSpan.Zero)
            {
                tranPosChanged = 1;
            }
            else
            {
                tranPosChanged =
                    (float)(TimeHelper.ElapsedGameTimeMs / setTime.TotalMilliseconds);
            }
            //Set the transitionPosition.
            transitionPosition += tranPosChanged * direction;

            //Did we reach the end of the transition?
            if (transitionPosition <= 0 || transitionPosition >= 1)
            {

                // Clamping at either end and returning false is what moves Update to Active,
                // Hidden or removal.
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }
            //Otherwise we are still busy transitioning
            return true;
        }

        public virtual void HandleInput()
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        /// <summary>
        /// With no off transition the screen is removed immediately; otherwise later Update calls
        /// run the fade and then remove it.
        /// </summary>
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
            {
                ScreenManager.RemoveScreen(this);
            }
            else
            {
                isExiting = true;
            }
            
        }
    }
}
