/*
 * Maps the game's abstract buttons to keyboard keys held in static fields, and answers input
 * queries by passing those keys to InputManager. ConfigManager.UpdateConfig writes the fields.
 * Each property reads its field at the moment it is called, so a rebinding changes the answer on
 * the very next query without any refresh step. Escape is the one key that bypasses the fields.
 */
namespace LORVEVIK.Helper
{
    using Microsoft.Xna.Framework.Input;
    using LORVEVIK.Manager;

    /// <summary>
    /// Static key bindings. ConfigManager.UpdateConfig copies only up through Y from the current
    /// config.
    /// </summary>
    public sealed class ControlHelper
    {
        /// <summary>
        /// A private constructor blocks instantiation from outside the class, so all access goes
        /// through the static members.
        /// </summary>
        private ControlHelper()
        {
        }

        /// <summary>
        /// Until UpdateConfig assigns them, these fields hold the Keys enum default, Keys.None.
        /// </summary>
        public static Keys up;
        public static Keys down;
        public static Keys left;
        public static Keys right;
        /// <summary>
        /// Bindings are not checked for duplicates, so if A and B hold the same key, IsAJustPress
        /// and IsBJustPress both return true on the same frame.
        /// </summary>
        public static Keys A;
        public static Keys B;
        public static Keys X;
        public static Keys Y;
        /// <summary>
        /// The player1 and player2 sets mirror the eight general bindings one to one, matching the
        /// same-named fields in Config.
        /// </summary>
        public static Keys player1Up;
        public static Keys player1Down;
        public static Keys player1Left;
        public static Keys player1Right;
        public static Keys player1A;
        public static Keys player1B;
        public static Keys player1X;
        public static Keys player1Y;
        public static Keys player2Up;
        public static Keys player2Down;
        public static Keys player2Left;
        public static Keys player2Right;
        public static Keys player2A;
        public static Keys player2B;
        public static Keys player2X;
        public static Keys player2Y;

        /// <summary>
        /// The JustPress properties fire only on the frame a key goes down. The Press properties
        /// stay true while the key is held.
        /// </summary>
        public static bool IsUpJustPress
        {
            get
            {
                // The key is read from the static field on every call rather than cached, so the
                // value in effect is whatever UpdateConfig last wrote.
                return InputManager.KeyboardKeyJustPressed(ControlHelper.up);
            }
        }

        public static bool IsDownJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.down);
            }
        }

        public static bool IsLeftJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.left);
            }
        }

        public static bool IsRightJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.right);
            }
        }

        public static bool IsAJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.A);
            }
        }

        public static bool IsBJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.B);
            }
        }

        public static bool IsXJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.X);
            }
        }

        public static bool IsYJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(ControlHelper.Y);
            }
        }

        /// <summary>
        /// Escape is fixed and does not read a configurable binding.
        /// </summary>
        public static bool IsEscJustPress
        {
            get
            {
                return InputManager.KeyboardKeyJustPressed(Keys.Escape);
            }
        }

        /// <summary>
        /// Uses the same binding as IsUpJustPress, so holding the up key makes both true on its
        /// first frame and only this one afterwards.
        /// </summary>
        public static bool IsUpPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.up);
            }
        }

        public static bool IsDownPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.down);
            }
        }

        public static bool IsLeftPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.left);
            }
        }

        public static bool IsRightPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.right);
            }
        }

        public static bool IsAPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.A);
            }
        }

        public static bool IsBPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.B);
            }
        }

        public static bool IsXPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.X);
            }
        }

        public static bool IsYPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(ControlHelper.Y);
            }
        }

        /// <summary>
        /// Escape is hard-coded here too, so rebinding any button to Escape makes that button and
        /// this property report the same presses.
        /// </summary>
        public static bool IsEscPress
        {
            get
            {
                return InputManager.KeyboardKeyPressed(Keys.Escape);
            }
        }
    }
}
