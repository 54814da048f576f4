/*
 * Shows a two-sided battle confirmation panel for an SLG stage. Update reads stage.Front to decide
 * which side goes on the left: the defender for DefConfirmWin and the attacker for AtkConfirmWin,
 * each with its selected weapon. Draw returns early while the menu is hidden. Otherwise it places
 * the title, names, portraits, weapon names, HP and MP bars with their numbers, and levels at
 * fixed offsets from exactPosition, fading most of them with the base menu's alpha. LoadContent
 * has to run before Draw, because Draw uses the textures it creates.
 */
using Microsoft.Xna.Framework;
using LORVEVIK;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.MainGame.SLG;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.SLG.UI
{
    internal class ConfirmMenu : Menu
    {
        #region Reference points

        /// <summary>
        /// Anchor for the text, portraits and bars in Draw, set to (171, 147) by the constructor;
        /// the two background layers are drawn at (0, 0) and do not follow it.
        /// </summary>
        protected Vector2 exactPosition;

        #endregion

        #region Texture

        protected TextureSP menuBackground;
        protected TextureSP vsContent;
        protected TextureSP stateHP;
        protected TextureSP stateMP;

        #endregion

        #region Character and weapon

        /// <summary>
        /// Update replaces these with the stage's characters; until then, Draw uses the blank
        /// instances made in the constructor.
        /// </summary>
        protected SLGCharacter leftCharacter;
        protected SLGCharacter rightCharacter;
        protected SLGWeapon leftWeapon;
        protected SLGWeapon rightWeapon;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfirmMenu()
        {
            maxContent = 0;
            position = Vector2.Zero;
            exactPosition = new Vector2(171, 147);
            leftCharacter = new SLGCharacter();
            rightCharacter = new SLGCharacter();
            leftWeapon = new SLGWeapon();
            rightWeapon = new SLGWeapon();
            ConstructMenu();
        }

        public void ConstructMenu()
        {
        }

        /// <summary>
        /// Load contents.
        /// </summary>
        public void LoadContent()
        {
            menuBackground = new TextureSP(SPGame.GlobalSprite, "vsbackground");
            vsContent = new TextureSP(SPGame.GlobalSprite, "vscontent");
            stateHP = new TextureSP(SPGame.GlobalSprite, "statehp");
            stateMP = new TextureSP(SPGame.GlobalSprite, "statemp");
        }

        /// <summary>
        /// Update.
        /// </summary>
        public void Update(SLGStage stage)
        {
            base.Update(stage);
            // If Front is neither confirm window, the previous pair is kept.
            if (stage.Front == FrontObject.DefConfirmWin)
            {
                leftCharacter = stage.DefendingCharacter;
                rightCharacter = stage.AttackingCharacter;
                // Draw shows weapon names only when both of these are non-null.
                leftWeapon = leftCharacter.SelectedWeapon;
                rightWeapon = rightCharacter.SelectedWeapon;
            }
            if (stage.Front == FrontObject.AtkConfirmWin)
            {
                leftCharacter = stage.AttackingCharacter;
                rightCharacter = stage.DefendingCharacter;
                leftWeapon = leftCharacter.SelectedWeapon;
                rightWeapon = rightCharacter.SelectedWeapon;
            }
        }

        #region Draw functions
        /// <summary>
        /// Draw.
        /// </summary>
        public void Draw(SLGStage stage)
        {
            // Base Draw runs even while the menu is hidden; only the panel itself is skipped.
            base.Draw(stage);
            if (state == UIState.Hidden)
            {
                return;
            }
            
            // Layer depths are values just under 0.5 that differ in their count of 9s; how they
            // stack depends on the sprite batch's sort mode.
            menuBackground.RenderOnScreen(0, 0, alphaColor, 0.499f);
            vsContent.RenderOnScreen(0, 0, alphaColor, 0.4999999f);
            //Confirm
            SPGame.GlobalSprite.Write(
                "战斗确认",
                exactPosition + new Vector2(-2, -92),
                ColorHelper.AlphaColor(Color.White, alpha),
                1.5f,
                0.499999f);
            // The same title 2 units right and down in brown, so the white copy shows as an offset
            // edge.
            SPGame.GlobalSprite.Write(
                "战斗确认",
                exactPosition + new Vector2(0, -90),
                ColorHelper.AlphaColor(Color.Brown, alpha),
                1.5f,
                0.49999f);
            //Character name.
            SPGame.GlobalSprite.WriteCentered(
                leftCharacter.Name.ToString(),
                exactPosition + new Vector2(277, 47),
                ColorHelper.AlphaColor(Color.SaddleBrown, alpha),
                1.0f,
                0.4999999f);
            // The saddle-brown copy sits 3 units up and left of this yellow one and gives it an
            // edge; the right name below follows the same pattern.
            SPGame.GlobalSprite.WriteCentered(
                leftCharacter.Name.ToString(),
                exactPosition + new Vector2(280, 50),
                ColorHelper.AlphaColor(Color.Yellow, alpha),
                1.0f,
                0.499999f);
            SPGame.GlobalSprite.WriteCentered(
                rightCharacter.Name.ToString(),
                exactPosition + new Vector2(402, 167),
                ColorHelper.AlphaColor(Color.SaddleBrown, alpha),
                1.0f,
                0.4999999f);
            SPGame.GlobalSprite.WriteCentered(
                rightCharacter.Name.ToString(),
                exactPosition + new Vector2(405, 170),
                ColorHelper.AlphaColor(Color.Yellow, alpha),
                1.0f,
                0.499999f);
            //Character.
            leftCharacter.HeadLTex.RenderOnScreen((int)exactPosition.X + 5,
                                                  (int)exactPosition.Y + 5,
                                                  alphaColor,
                                                  0.4999f);
            // Portraits: the left one at +5 across, the right one at +477; both use HeadLTex.
            rightCharacter.HeadLTex.RenderOnScreen((int)exactPosition.X + 477,
                                                  (int)exactPosition.Y + 5,
                                                  alphaColor,
                                                  0.4999f);
            if (leftWeapon != null && rightWeapon != null)
            {
                //Weapon
                SPGame.GlobalSprite.WriteCentered(
                    leftWeapon.Name,
                    exactPosition + new Vector2(140, 240),
                    ColorHelper.AlphaColor(Color.SaddleBrown, alpha),
                    1.0f,
                    0.49999f);
                SPGame.GlobalSprite.WriteCentered(
                    rightWeapon.Name,
                    exactPosition + new Vector2(540, 240),
                    ColorHelper.AlphaColor(Color.SaddleBrown, alpha),
                    1.0f,
                    0.49999f);
            }

            //Character state
            SPGame.GlobalSprite.Write(leftCharacter.Health.ToString() + " / " + leftCharacter.MaxHealth,
                                      exactPosition + new Vector2(110, 298),
                                      ColorHelper.AlphaColor(Color.White, alpha),
                                      .4f,
                                      0.49999f);
            // Bar width is Health / MaxHealth of the texture width, and the source rectangle is
            // cut to the same width, so the bar is cropped rather than squeezed. Example: Health
            // 30 of 60 on a 200-pixel texture draws the left 100 pixels.
            stateHP.RenderOnScreen(new Rectangle((int)exactPosition.X + 67, (int)exactPosition.Y + 303,
                 (int)(leftCharacter.Health / (float)leftCharacter.MaxHealth * stateHP.Width), stateHP.Height),
                new Rectangle(0, 0, (int)(leftCharacter.Health / (float)leftCharacter.MaxHealth * stateHP.Width),
                              stateHP.Height),
                 0.4999f);
            SPGame.GlobalSprite.Write(rightCharacter.Health.ToString() + " / " + rightCharacter.MaxHealth,
                                      exactPosition + new Vector2(500, 298),
                                      ColorHelper.AlphaColor(Color.White, alpha),
                                      .4f,
                                      0.49999f);
            // Right-side HP bar, 390 units right of the left one.
            stateHP.RenderOnScreen(new Rectangle((int)exactPosition.X + 457, (int)exactPosition.Y + 303,
                 (int)(rightCharacter.Health / (float)rightCharacter.MaxHealth * stateHP.Width), stateHP.Height),
                new Rectangle(0, 0, (int)(rightCharacter.Health / (float)rightCharacter.MaxHealth * stateHP.Width),
                              stateHP.Height),
                 0.4999f);

            SPGame.GlobalSprite.Write(leftCharacter.MP.ToString() + " / " + leftCharacter.MaxMP,
                                      exactPosition + new Vector2(110, 340),
                                      ColorHelper.AlphaColor(Color.White, alpha),
                                      .4f,
                                      0.49999f);
            // The MP bars use the same cropping with MP / MaxMP, 43 units below the HP bars.
            stateMP.RenderOnScreen(new Rectangle((int)exactPosition.X + 67, (int)exactPosition.Y + 346,
                 (int)(leftCharacter.MP / (float)leftCharacter.MaxMP * stateMP.Width), stateMP.Height),
                new Rectangle(0, 0, (int)(leftCharacter.MP / (float)leftCharacter.MaxMP * stateMP.Width),
                              stateMP.Height),
                 0.4999f);
            SPGame.GlobalSprite.Write(rightCharacter.MP.ToString() + " / " + rightCharacter.MaxMP,
                                      exactPosition + new Vector2(500, 340),
                                      ColorHelper.AlphaColor(Color.White, alpha),
                                      .4f,
                                      0.49999f);
            stateMP.RenderOnScreen(new Rectangle((int)exactPosition.X + 457, (int)exactPosition.Y + 346,
                 (int)(rightCharacter.MP / (float)rightCharacter.MaxMP * stateMP.Width), stateMP.Height),
                new Rectangle(0, 0, (int)(rightCharacter.MP / (float)rightCharacter.MaxMP * stateMP.Width),
                              stateMP.Height),
                 0.4999f);

            //Level.
            SPGame.GlobalSprite.WriteCentered(leftCharacter.Level.ToString(),
                                              exactPosition + new Vector2(433, 50),
                                              Color.Yellow,
                                              1.0f,
                                              0.4999f);
            // The levels use plain yellow without the alpha fade, unlike the text above; the left
            // character's level is at x +433 and the right character's at +313.
            SPGame.GlobalSprite.WriteCentered(rightCharacter.Level.ToString(),
                                              exactPosition + new Vector2(313, 168),
                                              Color.Yellow,
                                              1.0f,
                                              0.4999f);
        }
        #endregion
    }
}
