/*
 * Backdrop screen that appears instantly and fades out over half a second. It loads a background
 * texture and a blank one but draws only the blank one, at the top-left in plain white, before
 * letting the base class draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.Screen
{
    public class BackgroundScreen : GameScreen
    {
        AnimatedTexture plane;        //做个示范，以后不做飞机，所以放这
        
        TextureSP background;
        TextureSP blank;

        public BackgroundScreen()
            :base()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0f);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        public override void LoadContent()
        {
            background = new TextureSP(SPGame.GlobalSprite, "background");
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
        }
        public override void Draw(GameTime gameTime)
        {
            blank.RenderOnScreen(0, 0, Color.White);

            base.Draw(gameTime);

        }
    }
}
