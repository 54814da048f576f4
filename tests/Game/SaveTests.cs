/*
 * Plays a Hard stage through the Slg helper, interrupt-saves it from the main menu, and continues
 * it from the title. It then checks that the resumed stage matches the saved one. Units are
 * compared by position, health, MP and state, weapons by state and unlock time, and two map cells
 * are checked. The test also checks that the orders and foreOrders delegates hold no duplicate
 * handler, and that play can go on with another unit.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.SLG;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    [Collection("Game")]
    public class SaveTests
    {
        /// <summary>
        /// 中断保存 writes the stage and returns to the title; 继续游戏 resumes it as it was, in the
        /// difficulty it was played on, with every script handler registered once.
        /// </summary>
        [Fact]
        public void InterruptSaveThenContinueResumesTheStage()
        {
            using (Slg g = new Slg())
            {
                g.Start(Difficulty.Hard);
                SLGStage s = g.S;
                SLGCharacter walpurgis = g.U("walpurgis"), holger = g.U("holger");
                // walpurgis walks two cells and waits; holger took a hit.
                g.Key(Keys.Z);
                g.Key(Keys.Z);
                g.At(3, 3);
                g.Key(Keys.Z);
                g.H.Until(() => s.Front == FrontObject.MovedMenu);
                // Two entries down from the top of the moved menu is the wait entry.
                g.Key(Keys.Down, 2);
                g.Key(Keys.Z);
                // Health and MP are set directly so the save has changed values to carry.
                g.H.Do(() => { holger.Health = 70; holger.MP = 12; });
                // Clicking the empty cell (5,1) opens the main menu. Its third entry leads to the
                // interrupt confirm.
                g.At(5, 1);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.MainMenu, g.Front);
                g.Key(Keys.Down, 2);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.InterruptConfirm, g.Front);
                g.Key(Keys.Z);
                // Confirming closes the stage screen and writes the save file, which enables the
                // title's first entry.
                Assert.Null(g.H.Top<SLGScreen>());
                Assert.True(File.Exists(SLGScreen.SaveFilename));
                g.H.Frames(2);
                MainMenuScreen title = g.H.Top<MainMenuScreen>();
                Assert.False(title.MenuEntries[0].Disabled);

                // Up from the default entry selects continue.
                g.Key(Keys.Up);
                g.Key(Keys.Z);
                // Waits for a new stage screen that has finished loading in the background.
                g.H.Until(() => g.H.Top<SLGScreen>() != null && !GameHost.Field<bool>(g.S, "backgroundLoading"));
                SLGStage r = g.S;
                Assert.NotSame(s, r);
                Assert.Equal(FrontObject.Map, r.Front);
                Assert.Equal(Difficulty.Hard, r.Difficulty);
                Assert.Equal(1, r.StageNum);
                Assert.Equal(s.PhaseNum, r.PhaseNum);
                SLGCharacter[] before = s.Players.Concat<SLGCharacter>(s.Enemies).ToArray(), after = r.Players.Concat<SLGCharacter>(r.Enemies).ToArray();
                Assert.Equal(before.Select(u => (u.Position, u.Health, u.MP, u.State)), after.Select(u => (u.Position, u.Health, u.MP, u.State)));
                Assert.Equal(ActState.standby, after[0].State);
                Assert.Equal(new Vector2(3, 3), after[0].Position);
                Assert.Equal(before.SelectMany(u => u.Weapons).Select(w => (w.state, GameHost.Field<int>(w, "unlockTime"))),
                    after.SelectMany(u => u.Weapons).Select(w => (w.state, GameHost.Field<int>(w, "unlockTime"))));
                // The cells next to the waiting unit show a barricade at [4,3] and the unit itself
                // at [3,3].
                Assert.Equal(MapState.barricade, r.Map.Map[4, 3]);
                Assert.Equal(MapState.player, r.Map.Map[3, 3]);
                foreach (string d in new[] { "orders", "foreOrders" })
                {
                    // Each method may appear only once in an invocation list; a count mismatch
                    // means resuming subscribed a handler twice.
                    Delegate[] handlers = GameHost.Field<Delegate>(r, d).GetInvocationList();
                    Assert.Equal(handlers.Length, handlers.Select(h => h.Method).Distinct().Count());
                }

                // Played on: charlotte is selected and walks.
                g.At(2, 3);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.NormalMenu, g.Front);
                g.Key(Keys.Z);
                g.At(1, 5);
                g.Key(Keys.Z);
                g.H.Until(() => r.Front == FrontObject.MovedMenu);
                Assert.Equal(new Vector2(1, 5), g.U("charlotte").Position);
            }
        }
    }
}
