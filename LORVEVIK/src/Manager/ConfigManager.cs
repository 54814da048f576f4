/*
 * Keeps the game's settings in one static Config value, stores it as XML in config.cf and pushes
 * it into the running game. Data flows from Reset defaults or the file into currentConfig.
 * UpdateConfig then copies display options to SPGame and the eight general key bindings to
 * ControlHelper, and SaveConfig writes currentConfig back. Loading, saving and applying each catch
 * their own exceptions and log them through LogHelper instead of rethrowing.
 */
using System;
using System.Xml.Serialization;

using LORVEVIK.Helper;

namespace LORVEVIK.Manager
{
    /// <summary>
    /// Settings written to the config file by XmlSerializer, which serializes these public fields.
    /// </summary>
    public struct Config
    {
        public int windowWidth;
        public int windowHeight;
        public bool fullScreen;
        public bool isFPSDisplay;
        /// <summary>
        /// Stored as an int. UpdateConfig casts it to FPSLocation, and Reset sets it to 1.
        /// </summary>
        public int FPSPos;
        public bool isSync;
        /// <summary>
        /// XmlSerializer writes enum fields by member name, so the file holds names such as Up or
        /// LeftShift rather than numbers.
        /// </summary>
        public Microsoft.Xna.Framework.Input.Keys up;        
        public Microsoft.Xna.Framework.Input.Keys down;
        public Microsoft.Xna.Framework.Input.Keys left;
        public Microsoft.Xna.Framework.Input.Keys right;
        public Microsoft.Xna.Framework.Input.Keys A;
        public Microsoft.Xna.Framework.Input.Keys B;
        public Microsoft.Xna.Framework.Input.Keys X;
        public Microsoft.Xna.Framework.Input.Keys Y;
        /// <summary>
        /// Saved and loaded with the rest of the struct, so values written to the file survive a
        /// round trip even though Reset leaves them alone.
        /// </summary>
        public Microsoft.Xna.Framework.Input.Keys player1Up;
        public Microsoft.Xna.Framework.Input.Keys player1Down;
        public Microsoft.Xna.Framework.Input.Keys player1Left;
        public Microsoft.Xna.Framework.Input.Keys player1Right;
        public Microsoft.Xna.Framework.Input.Keys player1A;
        public Microsoft.Xna.Framework.Input.Keys player1B;
        public Microsoft.Xna.Framework.Input.Keys player1X;
        public Microsoft.Xna.Framework.Input.Keys player1Y;
        public Microsoft.Xna.Framework.Input.Keys player2Up;
        public Microsoft.Xna.Framework.Input.Keys player2Down;
        public Microsoft.Xna.Framework.Input.Keys player2Left;
        public Microsoft.Xna.Framework.Input.Keys player2Right;
        public Microsoft.Xna.Framework.Input.Keys player2A;
        public Microsoft.Xna.Framework.Input.Keys player2B;
        public Microsoft.Xna.Framework.Input.Keys player2X;
        public Microsoft.Xna.Framework.Input.Keys player2Y;

        /// <summary>
        /// Sets defaults for display and for up through Y only. The player1 and player2 keys keep
        /// their default value.
        /// </summary>
        public void Reset()
        {
            // Config is a struct, so Reset must be called on the stored variable, as StartUp does
            // with currentConfig.Reset(). Calling it on a copy changes only the copy.
            windowWidth = 800;
            windowHeight = 600;
            fullScreen = false;
            isFPSDisplay = false;
            isSync = true;
            FPSPos = 1;
            up = Microsoft.Xna.Framework.Input.Keys.Up;
            down = Microsoft.Xna.Framework.Input.Keys.Down;
            left = Microsoft.Xna.Framework.Input.Keys.Left;
            right = Microsoft.Xna.Framework.Input.Keys.Right;
            A = Microsoft.Xna.Framework.Input.Keys.Z;
            // The B field defaults to the X key, while the X field defaults to LeftShift, so the
            // field names and key names do not line up.
            B = Microsoft.Xna.Framework.Input.Keys.X;
            X = Microsoft.Xna.Framework.Input.Keys.LeftShift;
            Y = Microsoft.Xna.Framework.Input.Keys.LeftControl;
        }
    }
    public sealed class ConfigManager
    {
        private ConfigManager()
        {

        }

        /// <summary>
        /// Built once for Config and shared by SaveConfig and LoadConfig, so both read and write
        /// the same XML layout.
        /// </summary>
        private static XmlSerializer serializer = new XmlSerializer(typeof(Config));

        /// <summary>
        /// The single shared copy of the settings. It is written by StartUp, LoadConfig and
        /// ApplyNewConfig, and read by UpdateConfig and SaveConfig.
        /// </summary>
        public static Config currentConfig;

        /// <summary>
        /// A relative path, so FileStream resolves it against the process working directory.
        /// </summary>
        public static string configFilename = "config.cf";

        /// <summary>
        /// Replaces the whole config and applies it, but it discards UpdateConfig's result and does
        /// not save, so the file keeps the old values until SaveConfig runs.
        /// </summary>
        public void ApplyNewConfig(Config newConfig)
        {
            currentConfig = newConfig;
            UpdateConfig();
        }
        public static bool UpdateConfig()
        {
            // Assignments run in order. If one throws, the ones before it stay applied, the rest
            // are skipped and the method returns false.
            try
            {
                SPGame.Width = currentConfig.windowWidth;
                SPGame.Height = currentConfig.windowHeight;
                SPGame.Graphics.IsFullScreen = currentConfig.fullScreen;
                SPGame.FPS.isDisplayed = currentConfig.isFPSDisplay;
                // The stored integer is cast to the FPSLocation enum.
                SPGame.FPS.location = (LORVEVIK.Component.FPSLocation)currentConfig.FPSPos;
                SPGame.Graphics.SynchronizeWithVerticalRetrace = currentConfig.isSync;
                ControlHelper.up = currentConfig.up;
                ControlHelper.down = currentConfig.down;
                ControlHelper.left = currentConfig.left;
                ControlHelper.right = currentConfig.right;
                ControlHelper.A = currentConfig.A;
                ControlHelper.B = currentConfig.B;
                ControlHelper.X = currentConfig.X;
                ControlHelper.Y = currentConfig.Y;
            }
            catch (Exception e)
            {
                LogHelper.Write("Error: " + e.ToString());
                return false;
            }
            return true;
        }

        public static void SaveConfig()
        {
            // Errors are logged and swallowed. The method returns nothing, so callers cannot tell
            // whether the file was written.
            try
            {
                // FileMode.Create replaces any existing file.
                using (System.IO.FileStream file = new System.IO.FileStream(configFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    serializer.Serialize(file, currentConfig);
                }
            }
            catch (Exception e)
            {
                LogHelper.Write("Error: Fail to save config file!");
                LogHelper.Write(e.ToString());
            }
        }
        public static void LoadConfig()
        {
            try
            {
                // FileMode.Open throws when the file does not exist, and that exception is caught
                // below like any parse error.
                using (System.IO.FileStream file = new System.IO.FileStream(configFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // A successful load replaces the whole struct. A failed load leaves
                    // currentConfig as it was, which is why StartUp calls Reset first.
                    currentConfig = (Config)serializer.Deserialize(file);
                }
            }
            catch (Exception e)
            {
                LogHelper.Write("Error: Fail to load config file! Config reseted!");
                LogHelper.Write(e.ToString());
            }
        }
        public static void StartUp()
        {
            // Order matters. Defaults first, then the file overrides them, then the result is
            // applied and written back, so a missing or unreadable file is recreated from what is
            // in use.
            currentConfig.Reset();
            LoadConfig();
            UpdateConfig();
            // Runs whether or not UpdateConfig succeeded, since its return value is ignored.
            SaveConfig();
        }
    }
}
