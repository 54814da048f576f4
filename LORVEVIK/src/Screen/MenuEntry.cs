using System;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.Screen
{
    /// <summary>
    /// One entry of a MenuScreen: a line of text or an image. The selected entry is drawn in
    /// yellow, a disabled one in gray, and all of them fade with the screen's transition.
    /// </summary>
    public class MenuEntry
    {
        #region Fields

        private string text;
        private TextureSP texture;
        private EntryType type;
        private bool disabled;

        /// <summary>
        /// 0 when not selected, fading up to 1 while selected.
        /// </summary>
        private float selectionFade;

        #endregion

        #region Properties

        public string Text
        {
            get { return text; }
        }

        public TextureSP Texture
        {
            get { return texture; }
        }

        public EntryType Type
        {
            get { return type; }
        }

        public bool Disabled
        {
            get { return disabled; }
            set { disabled = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the entry is chosen, unless it is disabled.
        /// </summary>
        public event EventHandler<EventArgs> Selected;

        public void OnSelectEntry()
        {
            if (Selected != null && !disabled)
                Selected(this, EventArgs.Empty);
        }

        #endregion

        #region Initialization

        public MenuEntry(string text)
        {
            this.text = text;
            type = EntryType.Text;
        }

        public MenuEntry(TextureSP texture)
        {
            this.texture = texture;
            type = EntryType.Image;
        }

        #endregion

        #region Update and Draw

        public void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        /// <summary>
        /// position is the entry's top-left corner.
        /// </summary>
        public void Draw(MenuScreen screen, Vector2 position, bool isSelected, GameTime gameTime)
        {
            Color color = disabled ? Color.Gray : (isSelected ? Color.Yellow : Color.White);
            color = ColorHelper.AlphaColor(color, 1 - screen.TransitionPosition);

            if (type == EntryType.Text)
            {
                float scale = 1 + selectionFade * 0.1f;
                SPGame.GlobalSprite.Write(screen.ScreenManager.Font, text, position, color, scale, Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend);
            }
            else
            {
                texture.RenderOnScreen((int)position.X, (int)position.Y, color);
            }
        }

        public int GetHeight(MenuScreen screen)
        {
            if (type == EntryType.Text)
                return screen.ScreenManager.Font.LineSpacing;
            return texture.Height;
        }

        #endregion
    }
}
