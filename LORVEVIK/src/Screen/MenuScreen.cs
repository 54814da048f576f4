using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.Screen
{
    /// <summary>
    /// Vertical menu: up and down move the selection with wrap-around, A confirms and B cancels.
    /// </summary>
    public class MenuScreen : GameScreen
    {
        #region Fields
        protected int selectedEntry = 0;

        protected string menuTitle;
        #endregion //Fields

        #region Properties

        public IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }
        protected List<MenuEntry> menuEntries = new List<MenuEntry>();

        #endregion //Properties

        #region Initialization

        public MenuScreen(string menuTitle) 
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(1);
            TransitionOffTime = TimeSpan.FromSeconds(1);
        }
        

        public override void LoadContent()
        {
            base.LoadContent();
        }
        #endregion

        #region Handle Input

        public override void HandleInput()
        {
            // Move to the previous menu entry?
            if (ControlHelper.IsUpJustPress)
            {
                selectedEntry--;

                if (selectedEntry < 0)
                {
                    selectedEntry = menuEntries.Count - 1;
                }

                // At most one disabled entry is skipped per press.
                if (menuEntries[selectedEntry].Disabled)
                    selectedEntry--;
                //戴上箍
                if (selectedEntry < 0)
                {
                    selectedEntry = menuEntries.Count - 1;
                }
            }

            // Move to the next menu entry?
            if (ControlHelper.IsDownJustPress)
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                {
                    selectedEntry = 0;
                }

                // Skipping may step past the end, so wrap again.
                if (menuEntries[selectedEntry].Disabled)
                    selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                {
                    selectedEntry = 0;
                }
            }

            // Accept or cancel the menu?
            if (ControlHelper.IsAJustPress)
            {
                // A is checked first, so pressing A and B together only confirms.
                OnSelectEntry(selectedEntry);
            }

            else if (ControlHelper.IsBJustPress)
            {
                OnCancel();
            }
        }

        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex)
        {
            menuEntries[selectedEntry].OnSelectEntry();
        }
        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel()
        {
            ExitScreen();
        }
        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, EventArgs e)
        {
            OnCancel();
        }
        #endregion //Handle Input

        #region Update and Draw

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            base.Update(gameTime, isInputValid, isVisible);

            // Update each nested MenuEntry object.
            for (int i = 0; i < menuEntries.Count; i++)
            {
                // Entries are highlighted only while the screen is active, so the highlight drops
                // during fade-off or when input is not valid.
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }


        }

        public override void Draw(GameTime gameTime)
        {
            if (menuEntries.Count > 0)
            {
                SpriteFont font = ScreenManager.Font;
                // Start at Y = 600 minus the first entry's height; each X value is generated per entry.
                Vector2 position = new Vector2(60, 600 - menuEntries[0].GetHeight(this));

                // transitionOffset value controls how the menu should behave when coming on or going off the screen.

                float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

                // Pushes the menu down by up to 512 pixels while off screen. For example, position
                // 0.5 gives 0.25 × 512 = 128 pixels.
                position.Y += transitionOffset * 512;

                // Draw each menu entry in turn.
                for (int i = menuEntries.Count-1; i>=0; i--)
                {
                    

                    MenuEntry menuEntry = menuEntries[i];

                    bool isSelected = IsActive && (i == selectedEntry);
                    if (menuEntry.Type == EntryType.Text)
                    {
                        // Text entries are right-aligned to X 300 and image entries to X 400.
                        position.X = 300 - font.MeasureString(menuEntry.Text).X;
                    }

                    if (menuEntry.Type == EntryType.Image)
                    {
                        position.X = 400-menuEntry.Texture.Width;
                    }

                        menuEntry.Draw(this, position, isSelected, gameTime);

                        // Move to the next menu entry position.
                        position.Y -= (menuEntry.GetHeight(this)+30);
                    
                }

            }
        }

        #endregion //Update and Draw
    }
}
