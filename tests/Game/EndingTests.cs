using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.Ending;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    [Collection("Game")]
    public class EndingTests
    {
        /// <summary>
        /// J29 as SLGScreen opens it after the last stage: the ending script's dialogue on A, the
        /// CG, the staff roll (faster while A is held), then the title again.
        /// </summary>
        [Fact]
        public void EndingDialogueCgAndStaffRollLeadBackToTitle()
        {
            using (GameHost host = new GameHost())
            {
                host.Until(() => host.Screens.Last() is MainMenuScreen && host.Screens.Last().ScreenState == ScreenState.Active, 400);
                EndingScreen screen = host.Get(() => new EndingScreen(Difficulty.Easy));
                host.Do(() => host.Screens.Last().ScreenManager.AddScreen(screen));
                Ending ending = GameHost.Field<Ending>(screen, "ending");
                EndingDialog dialog = GameHost.Field<EndingDialog>(ending, "dialogBox");
                Staff staff = GameHost.Field<Staff>(ending, "staff");

                // waitclick holds the first line until A.
                host.Frames(60);
                Assert.True(ending.IsMessageDisplay);
                Assert.Contains("鹿目圆", dialog.Message);
                Assert.Equal("瓦尔普吉斯之夜", dialog.LeftRoleName);
                Assert.NotNull(dialog.Player1RoleCG);
                Assert.NotNull(dialog.RightRoleCG);

                host.Tap(Keys.Z, 10);
                Assert.Equal(Speaker.Boss, dialog.CurrentSpeaker);
                Assert.Equal("夏洛特", dialog.RightRoleName);
                host.Tap(Keys.Z, 10);
                Assert.Equal(Speaker.Player1, dialog.CurrentSpeaker);
                Assert.Equal("霍尔格", dialog.LeftRoleName);
                string line = dialog.Message;
                Assert.Null(dialog.CG);

                // The CG comes at once; wait(600) holds the next line for 600 ms.
                host.Tap(Keys.Z, 3);
                Assert.NotNull(dialog.CG);
                Assert.Equal(line, dialog.Message);
                host.Frames(40);
                Assert.Equal("颤抖吧，废怯少女们！", dialog.Message);

                host.Tap(Keys.Z, 1);
                Assert.True(staff.IsStaffDisplay);
                Assert.False(ending.IsMessageDisplay);
                // With A held the roll is over in about 1360 frames (6800 at normal speed); the
                // screen then exits and the title is back.
                host.Hold(Keys.Z);
                host.Until(() => !host.Screens.Contains(screen), 1500);
                host.Release(Keys.Z);
                Assert.IsType<MainMenuScreen>(host.Screens.Last());
                host.Until(() => host.Screens.Last().ScreenState == ScreenState.Active, 60);
            }
        }

        /// <summary>
        /// The roll stands still and never ends until shown. Shown, it moves 5 per frame while A
        /// is held and 1 otherwise, and it ends only once the last of the 20 entries (300 apart,
        /// from Y 800) is above -300; then it stays ended.
        /// </summary>
        [Fact]
        public void StaffRollSpeedsUpOnAAndEndsOnlyAfterLastEntryPasses()
        {
            using (GameHost host = new GameHost())
            {
                Staff staff = host.Get(() => new Staff());
                host.Do(() =>
                {
                    staff.LoadContent();
                    Assert.False(staff.Update());
                    Assert.Equal(800f, GameHost.Field<Vector2>(staff, "position").Y);
                    staff.IsStaffDisplay = true;
                });
                host.Hold(Keys.Z);
                host.Frames(1);
                host.Do(() => staff.Update());
                Assert.Equal(795f, GameHost.Field<Vector2>(staff, "position").Y);
                host.Release(Keys.Z);
                host.Frames(1);
                host.Do(() =>
                {
                    // At Y 400 the first two entries show: the black credits lie over the light back.
                    for (int i = 0; i < 395; i++)
                        staff.Update();
                    GraphicsDevice device = host.Game.GraphicsDevice;
                    device.Clear(Color.Black);
                    staff.Draw();
                    SPGame.GlobalSprite.Draw();
                    Color[] pixels = new Color[device.PresentationParameters.BackBufferWidth * device.PresentationParameters.BackBufferHeight];
                    device.GetBackBufferData(pixels);
                    Assert.InRange(pixels.Count(c => c.R < 80), 100, pixels.Length / 10);
                    for (int i = 0; i < 6400; i++)
                        Assert.False(staff.Update());
                    Assert.True(staff.Update());
                    Assert.True(staff.Update());
                });
            }
        }
    }
}
