/*
 * A screen that hosts an Ending built for a chosen difficulty and passes LoadContent, Update and
 * Draw on to it after its own work. It appears at once and fades out over half a second. Each
 * frame it fills the screen with a blank texture, and then the base screen and the ending draw on
 * top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Graphics;
using LORVEVIK.Manager;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.Ending;

namespace LORVEVIK.Screen
{
    /// <summary>
    /// Ending screen.
    /// </summary>
    public class EndingScreen : GameScreen
    {
        private Ending ending;

        #region Texture and content

        private AnimatedTexture plane;
        private TextureSP background;
        private TextureSP blank;
        private TextureSP backCG;

        #endregion

        #region III. INITIALIZE

        /// <summary>
        /// Constructor.
        /// </summary>
        public EndingScreen(Difficulty difficulty)
        {
            // Zero fade-in, so the screen shows at once; closing takes 0.5 s.
            TransitionOnTime = TimeSpan.FromSeconds(0.0);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            ending = new Ending(this,difficulty);
        }

        /// <summary>
        /// Load textures.
        /// </summary>
        public override void LoadContent()
        {
            background = new TextureSP(SPGame.GlobalSprite, "background");
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
            // The ending's own textures load after this screen's.
            ending.LoadContent();
        }

        #endregion

        #region IV. UPDATE
        /// <summary>
        /// Update.
        /// </summary>
        public override void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            base.Update(gameTime, isInputValid, isVisible);
            ending.Update();
        }

        #endregion

        #region V. DRAW

        /// <summary>
        /// Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Drawn first as a white backdrop, so the base screen and the ending render over it.
            blank.RenderOnScreen(0, 0, Color.White);
            base.Draw(gameTime);
            ending.Draw();
        }
        #endregion
    }
}
