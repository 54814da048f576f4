/*
 * Splash screen that fades in and out over half a second each. While active it shows the logo for
 * about two seconds, then pushes the main menu screen; an A press pushes the menu sooner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using LORVEVIK.Graphics;

namespace LORVEVIK.Screen
{
    public class LogoScreen : GameScreen
    {
        AnimatedTexture plane;        //做个示范，以后不做飞机，所以放这
        TextureSP background;
        TextureSP blank;

        double countDownMs;
        public LogoScreen() : base()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            countDownMs = 2000;
        }
        public override void LoadContent()
        {
            background = new TextureSP(SPGame.GlobalSprite, "logoscreen");
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
        }

        public override void Update(GameTime gameTime, bool isInputValid,
                    bool isVisible)
        {
            base.Update(gameTime, isInputValid, isVisible);

            if (ScreenState == ScreenState.Active)
            {               

                // ElapsedGameTime.Milliseconds is the millisecond part of the frame's TimeSpan,
                // which equals the whole frame time when a frame is under one second.
                countDownMs -= gameTime.ElapsedGameTime.Milliseconds;

                if (ControlHelper.IsAJustPress || countDownMs < 0)
                {
                    // Resets the countdown so that the next frame, while this screen is still
                    // active, does not push a second menu straight away.
                    countDownMs = 2000;
                    ScreenManager.AddScreen(new MainMenuScreen());
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (this.ScreenState == ScreenState.TransitionOff)
            {
                blank.RenderOnScreen(0, 0);
            }
            // Logo alpha is 1 - TransitionPosition, e.g. 0.25 gives 75% opacity; the blank texture
            // is drawn underneath only while the screen transitions off.
            background.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.White, 1 - TransitionPosition));
            

            base.Draw(gameTime);
        }
    }
}
