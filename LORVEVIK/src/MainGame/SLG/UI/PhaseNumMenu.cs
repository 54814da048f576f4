/*
 * Shows a turn banner for the SLG stage. LoadContent loads the stagenum background, Update passes
 * straight to the base menu, and Draw runs the base draw and then, unless the menu is hidden,
 * tints the background and writes the side label and turn number for the current phase. Player
 * phase uses light blue and sky blue, and enemy phase uses light pink and orange-red. Every colour
 * goes through alpha from the base menu, so the banner fades with the menu transition. LoadContent
 * has to run before Draw reaches a phase branch, because menuBackground is null until then.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// 回合显示菜单
    /// </summary>
    class PhaseNumMenu : Menu
    {
        List<SLGWeapon> weaponList;

        /// <summary>
        /// Anchor for both labels: the side label is centred near (517, 382) and the turn number
        /// starts near (362, 252).
        /// </summary>
        protected Vector2 exactPosition;

        protected TextureSP menuBackground;                     //菜单的背景
        protected TextureSP contentBackground;              //菜单正常项的贴图
        protected TextureSP  midLine;
        public PhaseNumMenu()
            : base()
        {
            // Has no selectable entries. Fades in over 0.4 s and out over 1 s.
            maxContent = 0;
            // position stays at the origin, and the labels are placed from exactPosition instead.
            position = Vector2.Zero;
            exactPosition = new Vector2(367, 322);
            
            TransitionOffTime = TimeSpan.FromSeconds(1);
            TransitionOnTime = TimeSpan.FromSeconds(.4);

            ConstructMenu();
        }

        public void ConstructMenu()
        {
        }

        public void LoadContent()
        {
            // Only the background is loaded. contentBackground and midLine stay null, and Draw
            // does not use them.
            menuBackground = new TextureSP(SPGame.GlobalSprite, "stagenum");
        }

        public void Update(SLGStage stage)
        {
            base.Update(stage);            
        }

        public  void Draw(SLGStage stage)
        {
            base.Draw(stage);

            // base.Draw has already run at this point, so it is called even while the menu is
            // hidden.
            if (state == UIState.Hidden)
            {
                return;
            }
            // Other phases draw nothing apart from the base menu.
            if (stage.Phase == StagePhase.PlayerPhase)
            {
                menuBackground.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.LightBlue, alpha), 0.499999f);
                // Each label is drawn twice, 2 pixels apart. The white copy sits at a slightly
                // greater depth to act as a shadow behind the coloured text.
                SPGame.GlobalSprite.WriteCentered("己方回合",
                                    exactPosition + new Vector2(148, 58),
                                    ColorHelper.AlphaColor(Color.White, alpha), 1.0f, 0.5f);
                SPGame.GlobalSprite.WriteCentered("己方回合",
                                    exactPosition + new Vector2(150, 60),
                                    ColorHelper.AlphaColor(Color.SkyBlue, alpha), 1.0f, 0.4999999f);
                // PhaseNum is joined into the text, so turn 3 reads 第 3 回合.
                SPGame.GlobalSprite.Write("第 " + stage.PhaseNum + " 回合",
                                    exactPosition + new Vector2(-7, -72),
                                    ColorHelper.AlphaColor(Color.White, alpha), 1.2f, 0.5f);
                SPGame.GlobalSprite.Write("第 " + stage.PhaseNum + " 回合",
                                    exactPosition + new Vector2(-5, -70),
                                    ColorHelper.AlphaColor(Color.SkyBlue, alpha), 1.2f, 0.4999999f);
            }
            // This is a separate if rather than else-if, but Phase holds one value, so at most one
            // of the two branches draws.
            if (stage.Phase == StagePhase.EnemyPhase)
            {
                menuBackground.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.LightPink, alpha), 0.499999f);
                // The enemy label uses scale 1.2, while the own-turn label uses 1.0.
                SPGame.GlobalSprite.WriteCentered("敌方回合",
                                    exactPosition + new Vector2(148, 58),
                                    ColorHelper.AlphaColor(Color.White, alpha), 1.2f, 0.5f);
                SPGame.GlobalSprite.WriteCentered("敌方回合",
                                    exactPosition + new Vector2(150, 60),
                                    ColorHelper.AlphaColor(Color.OrangeRed, alpha), 1.2f, 0.4999999f);
                SPGame.GlobalSprite.Write("第 " + stage.PhaseNum + " 回合",
                                    exactPosition + new Vector2(-7, -72),
                                    ColorHelper.AlphaColor(Color.White, alpha), 1.2f, 0.5f);
                SPGame.GlobalSprite.Write("第 " + stage.PhaseNum + " 回合",
                                    exactPosition + new Vector2(-5, -70),
                                    ColorHelper.AlphaColor(Color.OrangeRed, alpha), 1.2f, 0.4999999f);
            }
        }
    }
}
