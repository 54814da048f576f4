/*
 * Launches the game through GameHost after Start has deleted or written the config file, then
 * drives it with key taps and frame counts. The tests check the logo-to-title timing and music,
 * that config values reach the graphics device, the key binding and the FPS counter, and that a
 * missing or unreadable config falls back to defaults. They also check key edge detection,
 * title-menu wrapping around a disabled continue entry, exiting, and the difficulty menu.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using LORVEVIK.Manager;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    /// <summary>
    /// Start-up: window, config, logo, title menu, difficulty menu, exit, FPS counter.
    /// </summary>
    [Collection("Game")]
    public class StartTests
    {
        private static GameHost Start(string config = null)
        {
            return new GameHost(() =>
            {
                // With no config given, the file is deleted so the defaults path is taken.
                if (config == null) File.Delete(ConfigManager.configFilename);
                else File.WriteAllText(ConfigManager.configFilename, config);
            });
        }

        private static void ToTitle(GameHost host)
        {
            // Waits until the main menu is on top and has finished its transition to Active.
            host.Until(() => host.Screens.Last() is MainMenuScreen && host.Screens.Last().ScreenState == ScreenState.Active, 600);
        }

        private static int Selected(GameHost host)
        {
            // selectedEntry is private, so it is read by reflection.
            return GameHost.Field<int>(host.Top<MenuScreen>(), "selectedEntry");
        }

        [Fact]
        public void LaunchShowsLogoForTwoSecondsThenTitleMenuWithMusic()
        {
            using (GameHost host = Start())
            {
                Assert.Equal("颤抖吧 废怯少女！试玩版 v1.10", host.Get(() => host.Game.Window.Title));
                Assert.IsType<LogoScreen>(host.Screens.Last());
                host.Until(() => host.Screens.Last() is MainMenuScreen, 600);
                // 0.5 s fade-in, then 2 s shown.
                Assert.True(host.Get(() => TimeHelper.TotalGameTimeMs) >= 2500);
                ToTitle(host);
                host.Frames(1);
                // The title track is checked one frame after the menu becomes active.
                Assert.Equal(BGMManager.Tracks.RALROTOR_01, BGMManager.currentBGM);
            }
        }

        [Fact]
        public void AOnTheLogoSkipsToTheTitleMenu()
        {
            using (GameHost host = Start())
            {
                host.Frames(30);
                // Z is the default A key. One tap on the logo must put the title menu on top at
                // once.
                host.Tap(Keys.Z);
                Assert.IsType<MainMenuScreen>(host.Screens.Last());
            }
        }

        [Fact]
        public void ConfigFileIsReadAndApplied()
        {
            // Sets a 1024×768 window, FPS display in corner 2, vsync off, and A bound to Enter.
            using (GameHost host = Start("<?xml version=\"1.0\"?><Config><windowWidth>1024</windowWidth><windowHeight>768</windowHeight>"
                + "<isFPSDisplay>true</isFPSDisplay><FPSPos>2</FPSPos><isSync>false</isSync><A>Enter</A><B>Back</B></Config>"))
            {
                Assert.Equal(new Point(1024, 768), host.Get(() => new Point(SPGame.Graphics.PreferredBackBufferWidth, SPGame.Graphics.PreferredBackBufferHeight)));
                Assert.False(host.Get(() => SPGame.Graphics.SynchronizeWithVerticalRetrace));
                Assert.Equal(Keys.Enter, ControlHelper.A);

                // The FPS counter writes its text in the chosen corner (2 = left top).
                host.Frames(70);
                // Searches the global sprite list for any entry with a public text field starting
                // with the FPS label, then reads its position field.
                object text = host.Get(() => ((IList)GameHost.Field<object>(SPGame.GlobalSprite, "sprites")).Cast<object>()
                    .FirstOrDefault(s => s.GetType().GetField("text") != null && ((string)s.GetType().GetField("text").GetValue(s)).StartsWith("帧率：")));
                Assert.NotNull(text);
                Assert.Equal(Vector2.Zero, (Vector2)text.GetType().GetField("position").GetValue(text));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not xml")]
        public void MissingOrUnreadableConfigFallsBackToDefaultsAndIsRewritten(string config)
        {
            using (GameHost host = Start(config))
            {
                // With the defaults the window is 800×600, A is Z and the FPS counter is hidden.
                // The config file is written back with those defaults.
                Assert.Equal(new Point(800, 600), new Point(SPGame.Width, SPGame.Height));
                Assert.Equal(Keys.Z, ControlHelper.A);
                Assert.False(SPGame.FPS.isDisplayed);
                Assert.Contains("<windowWidth>800</windowWidth>", File.ReadAllText(ConfigManager.configFilename));
            }
        }

        [Fact]
        public void InputJustPressedOnlyOnTheFirstFrameHeldWhileDown()
        {
            using (GameHost host = Start())
            {
                host.Hold(Keys.Z);
                host.Frames(1);
                // On the first frame a key is both just pressed and pressed. From the second frame
                // on it is only pressed, until released.
                Assert.True(InputManager.KeyboardKeyJustPressed(Keys.Z) && InputManager.KeyboardKeyPressed(Keys.Z));
                host.Frames(1);
                Assert.False(InputManager.KeyboardKeyJustPressed(Keys.Z));
                Assert.True(InputManager.KeyboardKeyPressed(Keys.Z));
                host.Release(Keys.Z);
                host.Frames(1);
                Assert.False(InputManager.KeyboardKeyPressed(Keys.Z));
            }
        }

        [Fact]
        public void TitleMenuWrapsAndSkipsDisabledContinueUntilASaveExists()
        {
            using (GameHost host = Start())
            {
                ToTitle(host);
                MenuScreen menu = host.Top<MenuScreen>();
                // With no save the continue entry (0) is disabled, so selection starts at 1. Up
                // from 1 wraps to 2, and Down from 2 wraps past 0 back to 1.
                Assert.True(menu.MenuEntries[0].Disabled);
                Assert.Equal(1, Selected(host));
                host.Tap(Keys.Up);
                Assert.Equal(2, Selected(host));
                host.Tap(Keys.Down);
                Assert.Equal(1, Selected(host));

                Directory.CreateDirectory("Content/Data");
                // An empty file is enough: after one frame the entry is enabled and Up from 1
                // reaches 0.
                File.WriteAllText(SLGScreen.SaveFilename, "");
                host.Frames(1);
                Assert.False(menu.MenuEntries[0].Disabled);
                host.Tap(Keys.Up);
                Assert.Equal(0, Selected(host));
                // The save is removed so other tests start without it.
                File.Delete(SLGScreen.SaveFilename);
            }
        }

        [Fact]
        public void ExitEntryExitsTheGame()
        {
            using (GameHost host = Start())
            {
                ToTitle(host);
                host.Tap(Keys.Down);
                host.Tap(Keys.Z, 0);
                object platform = GameHost.Field<object>(host.Game, "Platform");
                // An exit counts as requested if either the game's _shouldExit flag or the
                // platform's _isExiting counter shows it.
                Assert.True(GameHost.Field<bool>(host.Game, "_shouldExit") || GameHost.Field<int>(platform, "_isExiting") > 0);
            }
        }

        [Fact]
        public void DifficultyMenuShowsFourImageEntriesAndBGoesBack()
        {
            using (GameHost host = Start())
            {
                ToTitle(host);
                host.Tap(Keys.Z);
                StartNewDifficulty difficulties = host.Top<StartNewDifficulty>();
                // The difficulty menu holds four image entries.
                Assert.Equal(4, difficulties.MenuEntries.Count(e => e.Type == EntryType.Image));
                host.Frames(40);
                // After 40 frames, X goes back to the title menu.
                host.Tap(Keys.X);
                host.Until(() => host.Screens.Last() is MainMenuScreen);
            }
        }
    }
}
