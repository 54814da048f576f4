using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    [Collection("Game")]
    public class StartTests
    {
        [Fact]
        public void LaunchShowsLogoThenTitleMenu()
        {
            using (GameHost host = new GameHost())
            {
                Assert.Equal("颤抖吧 废怯少女！试玩版 v1.10", host.Get(() => host.Game.Window.Title));
                Assert.IsType<LogoScreen>(host.Screens.Last());
                host.Until(() => host.Screens.Last() is MainMenuScreen, 400);
            }
        }
    }
}
