/*
 * Shows four difficulty choices and, when one is picked, leaves this menu and opens an SLGScreen
 * built with false and the matching MainGame.Difficulty. The constructor builds the entries from
 * named images in the shared global sprite and hooks each Selected event to its handler.
 * LoadContent fetches the background that Draw uses, so it must run before the first Draw.
 */
using System;
using Microsoft.Xna.Framework;
using LORVEVIK.Helper;
using LORVEVIK.Graphics;

namespace LORVEVIK.Screen
{
    public class ChallengeNewDifficulty : MenuScreen
    {
        protected Manager.ScreenManager screenManager;
        protected TextureSP background, blank;

        public ChallengeNewDifficulty()
            : base("Main")
        {

            // Each name must exist in LORVEVIK.SPGame.GlobalSprite, since every entry's image is
            // looked up there.
            MenuEntry easyEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "easyentry"));
            MenuEntry normalEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "normalentry"));
            MenuEntry hardEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "hardentry"));
            MenuEntry lunaticEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "lunaticentry"));


            easyEntry.Selected += EasySelected;
            normalEntry.Selected += NormalSelected;
            hardEntry.Selected += HardSelected;
            lunaticEntry.Selected += LunaticSelected;

            // Entries are added easy through lunatic, which sets their order in MenuEntries.
            MenuEntries.Add(easyEntry);
            MenuEntries.Add(normalEntry);
            MenuEntries.Add(hardEntry);


            MenuEntries.Add(lunaticEntry);
        }

        public override void LoadContent()
        {
            base.LoadContent();
            blank = new TextureSP(LORVEVIK.SPGame.GlobalSprite, "blank");
            background = new TextureSP(LORVEVIK.SPGame.GlobalSprite, "background");
        }

        protected void EasySelected(object sender, EventArgs e)
        {
            // OnCancel runs first, so this menu's exit starts before the game screen is added to
            // the ScreenManager.
            OnCancel();
            ScreenManager.AddScreen(new SLGScreen(false, MainGame.Difficulty.Easy));
        }

        protected void NormalSelected(object sender, EventArgs e)
        {
            OnCancel();
            ScreenManager.AddScreen(new SLGScreen(false, MainGame.Difficulty.Normal));
        }

        protected void HardSelected(object sender, EventArgs e)
        {
            OnCancel();
            ScreenManager.AddScreen(new SLGScreen(false, MainGame.Difficulty.Hard));
        }

        protected void LunaticSelected(object sender, EventArgs e)
        {
            OnCancel();
            ScreenManager.AddScreen(new SLGScreen(false, MainGame.Difficulty.Lunatic));
        }

        public override void Draw(GameTime gameTime)
        {
            // The alpha factor is 1 - TransitionPosition, so at 0 it is 1 and at 0.25 it is 0.75.
            // Drawing the background before base.Draw keeps it beneath whatever the base draws.
            background.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.White, 1 - TransitionPosition));
            base.Draw(gameTime);
        }
    }
}
