using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LORVEVIK.Manager
{
    /// <summary>
    /// Keyboard and mouse snapshots of this frame and the last one. It adds itself to the game's
    /// components, so it takes its snapshot before the screens update.
    /// </summary>
    public class InputManager : GameComponent
    {
        private static KeyboardState keyboardState, lastKeyboardState;
        private static MouseState mouseState, lastMouseState;

        public InputManager(Game game)
            : base(game)
        {
            game.Components.Add(this);
        }

        public override void Update(GameTime gameTime)
        {
            lastKeyboardState = keyboardState;
            lastMouseState = mouseState;
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();

            base.Update(gameTime);
        }

        /// <summary>
        /// True only on the frame the key goes down.
        /// </summary>
        public static bool KeyboardKeyJustPressed(Keys key)
        {
            return keyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key);
        }

        /// <summary>
        /// True while the key is held.
        /// </summary>
        public static bool KeyboardKeyPressed(Keys key)
        {
            return keyboardState.IsKeyDown(key);
        }

        public static bool MouseLeftButtonJustPressed
        {
            get
            {
                return mouseState.LeftButton == ButtonState.Pressed && lastMouseState.LeftButton == ButtonState.Released;
            }
        }
    }
}
