/*
 * Offers four difficulty entries, and picking one closes this menu and pushes an SLGScreen made
 * with false and that MainGame.Difficulty value. The constructor creates the entries from named
 * images in the global sprite, wires each Selected event to a handler, and lists them in
 * MenuEntries. LoadContent loads the background texture that Draw relies on, so it has to run
 * before any Draw.
 */
using Microsoft.Xna.Framework;
using LORVEVIK.Helper;
using LORVEVIK.Graphics;
using System;

namespace LORVEVIK.Screen
{
    public class StartNewDifficulty : MenuScreen
    {
        protected Manager.ScreenManager screenManager;
        protected TextureSP background, blank;

        public StartNewDifficulty() : base("Main")
        {
            // These image names are resolved in LORVEVIK.SPGame.GlobalSprite and must be present
            // there.
            MenuEntry easyEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "easyentry"));
            MenuEntry normalEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "normalentry"));
            MenuEntry hardEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "hardentry"));
            MenuEntry lunaticEntry = new MenuEntry(new TextureSP(LORVEVIK.SPGame.GlobalSprite, "lunaticentry"));

            easyEntry.Selected += EasySelected;
            normalEntry.Selected += NormalSelected;
            hardEntry.Selected += HardSelected;
            lunaticEntry.Selected += LunaticSelected;

            // Insertion order, easy to lunatic, is the order of the entries in MenuEntries.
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
            // OnCancel is called before AddScreen, so this menu begins leaving before the new
            // screen joins the ScreenManager.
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
            // Alpha follows the transition: TransitionPosition 0 gives 1, and 0.5 gives 0.5. The
            // base draw comes after, so its output lands over the background.
            background.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.White, 1 - TransitionPosition));
            base.Draw(gameTime);
        }
    }
}
