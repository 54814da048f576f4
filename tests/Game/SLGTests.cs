/*
 * Plays stage 1 of the strategy game on the real SPGame through GameHost. Slg opens an SLGScreen
 * over the title, plays the opening dialogue to the map, and turns cursor placement plus Z (A), X
 * (B) and arrow taps into unit and menu actions. Duels are never played: Result writes the static
 * fields a finished duel leaves behind, exits the duel screen, and waits for the stage to apply
 * them. Each SLGTests case builds a fresh Slg, so S, U, Walk and the other helpers work only after
 * Start (or a manual push of SLGScreen) has put a stage on the stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.SLG;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    /// <summary>
    /// Stage 1 played through SLGScreen on the real game: the title opens the screen, keys drive it.
    /// </summary>
    public sealed class Slg : IDisposable
    {
        /// <summary>
        /// The host all helpers share. Disposing Slg disposes it, which ends the game for the next
        /// test.
        /// </summary>
        public readonly GameHost H;

        /// <summary>
        /// Waits up to 400 frames for the title to be on top, then runs 70 more frames before any
        /// key is sent, since only the top screen's type is checked here, not its state.
        /// </summary>
        public Slg() { H = new GameHost(); H.Until(() => H.Screens.Last() is MainMenuScreen, 400); H.Frames(70); }

        /// <summary>
        /// Looked up again on each read, so after a retry replaces the stage (see the game-over
        /// test) it returns the new one. With no SLGScreen open, Top returns null and Field throws
        /// on it.
        /// </summary>
        public SLGStage S { get { return GameHost.Field<SLGStage>(H.Top<SLGScreen>(), "stage"); } }
        /// <summary>
        /// Reads a private member of the current stage on the game thread.
        /// </summary>
        public T F<T>(string name) { return H.Get(() => GameHost.Field<T>(S, name)); }
        public FrontObject Front { get { return H.Get(() => S.Front); } }
        /// <summary>
        /// Players are searched before enemies. First throws if no unit has that asset name.
        /// </summary>
        public SLGCharacter U(string asset) { return H.Get(() => S.Players.Concat<SLGCharacter>(S.Enemies).First(u => u.AssetName == asset)); }

        /// <summary>
        /// Opens stage 1 as the difficulty menu does and plays the opening to the map.
        /// </summary>
        public Slg Start(Difficulty d = Difficulty.Easy)
        {
            // Pushes the strategy screen onto the title's screen manager.
            H.Do(() => H.Top<MainMenuScreen>().ScreenManager.AddScreen(new SLGScreen(false, d)));
            ToMap();
            return this;
        }

        public void ToMap()
        {
            // Waits (up to the default 1200 frames) until the screen exists, its background load
            // has finished and the opening dialogue is in front. Then A is tapped line by line
            // until the map comes to the front.
            H.Until(() => H.Top<SLGScreen>() != null && !GameHost.Field<bool>(S, "backgroundLoading") && S.Front == FrontObject.Dialog);
            while (Front != FrontObject.Map) Key(Keys.Z);
        }

        /// <summary>
        /// One press, then frames enough for menus (150 ms) and the cursor to settle.
        /// </summary>
        public void Key(Keys k, int n = 1) { for (int i = 0; i < n; i++) H.Tap(k, 12); }

        /// <summary>
        /// Moves the cursor directly instead of by arrows; two frames let the cursor settle.
        /// </summary>
        public void At(int x, int y) { H.Do(() => S.SetBoxPosition(new Vector2(x, y))); H.Frames(2); }

        /// <summary>
        /// Selects the unit at (x, y) and walks it to (tx, ty) with 移动.
        /// </summary>
        public void Walk(int x, int y, int tx, int ty)
        {
            // A on the unit opens its menu; the second A takes the first entry, 移动, which shows
            // the move range.
            At(x, y);
            Key(Keys.Z);
            Key(Keys.Z);
            At(tx, ty);
            // A on the target cell starts the walk. The walk takes frames, so the wait below is
            // for the menu shown after moving.
            Key(Keys.Z);
            H.Until(() => S.Front == FrontObject.MovedMenu);
        }

        /// <summary>
        /// walpurgis walks to (4, 5) and aims 狂风 at madoka (6, 6): the battle confirm.
        /// </summary>
        public void AttackCharlotte()
        {
            // From the moved menu, A opens the attack weapon list. A second A takes the weapon,
            // the cursor goes to (6, 6), and A on it gives the confirm.
            Walk(2, 2, 4, 5);
            Key(Keys.Z);
            Key(Keys.Up);
            Key(Keys.Down);
            Key(Keys.Z);
            At(6, 6);
            Key(Keys.Z);
            Assert.Equal(FrontObject.AtkConfirmWin, Front);
        }

        /// <summary>
        /// The last duel screen pushed by Duel. Result exits it; it is null until Duel has run,
        /// hence the null check there.
        /// </summary>
        private GameScreen duel;

        /// <summary>
        /// A on the battle confirm pushes the duel.
        /// </summary>
        public GameScreen Duel()
        {
            Key(Keys.Z);
            // The duel is found by its type name on top of the stack.
            duel = H.Screens.Last(x => x.GetType().Name == "STGScreen");
            // Waits for the duel's background load, so it is complete before Result exits it.
            H.Until(() => !GameHost.Field<bool>(duel, "backgroundLoading"));
            return duel;
        }

        /// <summary>
        /// What Stage.Update leaves when a duel ends.
        /// </summary>
        public void Result(bool playerWin, int playerHP, int enemyHP, int playerMP = 20)
        {
            H.Do(() =>
            {
                // Clearing isTimeOver leaves playerWin as the outcome. The HP and MP values become
                // the units' new values: Result(true, 120, 111) leaves madoka at 111 health, and
                // walpurgis at the default 20 MP after the duel.
                SLGStage.playerWin = playerWin; SLGStage.isTimeOver = false;
                SLGStage.playerRemain = playerHP; SLGStage.enemyRemain = enemyHP; SLGStage.playerRemainMP = playerMP;
                // Set before the duel screen exits, so the stage finds the result when it takes
                // control again.
                Stage.returnOK = true;
                duel?.ExitScreen();
            });
            // Done once the stage has left both its battle-ending step and the battle itself. The
            // 300-frame limit covers a knock-back walk.
            H.Until(() => !GameHost.Field<bool>(S, "endingBattle") && !S.InBattle, 300);
        }

        public void Dispose() { H.Dispose(); }
    }

    [Collection("Game")]
    public class SLGTests
    {
        [Fact]
        public void NewGameLoadsStageScriptThenDialogueMissionAndBanner()
        {
            using (Slg g = new Slg())
            {
                // A on the title opens the difficulty menu. Down then A takes the second entry,
                // which the assertion below shows is Normal.
                g.Key(Keys.Z);
                g.H.Until(() => g.H.Screens.Last() is StartNewDifficulty);
                g.H.Frames(70);
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                g.H.Until(() => g.H.Top<SLGScreen>() != null);
                SLGStage s = g.S;
                // Right after the screen appears, the stage script is still loading in the
                // background.
                Assert.True(g.F<bool>("backgroundLoading"));
                g.H.Until(() => s.Front == FrontObject.Dialog);
                Assert.Equal(Difficulty.Normal, s.Difficulty);
                Assert.Equal(new[] { "walpurgis", "charlotte", "holger" }, s.Players.Select(p => p.AssetName));
                Assert.Equal(new[] { "madoka", "homura" }, s.Enemies.Select(p => p.AssetName));
                Assert.Equal(new[] { "walpurgis" }, s.KeyPlayers.Select(p => p.AssetName));
                // All five units carry two weapons each.
                Assert.Equal(new[] { 2, 2, 2, 2, 2 }, s.Players.Concat<SLGCharacter>(s.Enemies).Select(u => u.Weapons.Count));
                // Map is indexed [x, y]. The single barricade stands on (4, 3) and blocks that
                // cell (see the move-range checks in the last test).
                Assert.Equal(MapState.barricade, s.Map.Map[4, 3]);
                Assert.Single(g.F<List<SLGBarricade>>("barricades"));
                Assert.Equal("魔法少女们闯进我们的结界了。", s.DialogBox.Message);
                // Three more lines end the opening and show the stage banner. A on the banner
                // shows the phase number, which clears by itself within 400 frames.
                g.Key(Keys.Z, 3);
                Assert.Equal(FrontObject.StageStart, g.Front);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.PlayerPhaseNum, g.Front);
                g.H.Until(() => s.Front == FrontObject.Map, 400);
                Assert.Equal(1, s.PhaseNum);
                // A mes with only its text shows it without a name.
                g.H.Do(() => s.CommandQueue.Enqueue(new List<string> { "mes", "……" }));
                g.H.Frames(1);
                Assert.Equal("……", s.DialogBox.Message);
                Assert.False(s.IsRoleNameDisplay);
            }
        }

        [Fact]
        public void CursorRepeatsWhileHeldFasterWithXAndShowsTheUnitUnderIt()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                // The cursor starts on walpurgis at (2, 2) with the unit panel shown.
                Assert.Same(g.U("walpurgis"), g.H.Get(() => s.CurrentCharacter));
                Assert.True(g.F<SLGUI>("characterState").isDisplay);
                // Both timings cover the same three cells, (2, 2) to (2, 5) and back, measured in
                // game time.
                double start = g.H.Get(() => TimeHelper.TotalGameTimeMs);
                g.H.Hold(Keys.Down);
                g.H.Until(() => s.Map.BoxPosition == new Vector2(2, 5));
                g.H.Release(Keys.Down);
                double slow = g.H.Get(() => TimeHelper.TotalGameTimeMs) - start;
                g.H.Frames(20);
                Assert.Equal(new Vector2(2, 5), s.Map.BoxPosition);
                // No unit stands on (2, 5), so the unit panel is hidden there. The 20 idle frames
                // show that the cursor stopped when Down was released.
                Assert.False(g.F<SLGUI>("characterState").isDisplay);
                start = g.H.Get(() => TimeHelper.TotalGameTimeMs);
                g.H.Hold(Keys.LeftShift);
                g.H.Hold(Keys.Up);
                g.H.Until(() => s.Map.BoxPosition == new Vector2(2, 2));
                double fast = g.H.Get(() => TimeHelper.TotalGameTimeMs) - start;
                g.H.Release(Keys.Up);
                g.H.Release(Keys.LeftShift);
                // If the slow walk took 600 ms, the one with LeftShift held must take under 450
                // ms.
                Assert.True(fast < slow * 3 / 4, fast + " ms with X, " + slow + " ms without");
                g.At(0, 4);
                Assert.Equal(new Vector2(0, 4), s.Map.BoxPosition);
            }
        }

        [Fact]
        public void UnitMenuMovesUndoesAndOpensItemsPropertiesAndWait()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                SLGCharacter walpurgis = g.U("walpurgis");
                // A on walpurgis opens the unit menu and marks her selected.
                g.At(2, 2);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.NormalMenu, g.Front);
                Assert.Equal(ActState.selected, walpurgis.State);
                // 移动 shows the range; A on a cell in it walks there, B puts the unit back.
                g.Key(Keys.Z);
                Assert.Equal(ActState.moveReady, walpurgis.State);
                g.At(3, 4);
                g.Key(Keys.Z);
                g.H.Until(() => s.Front == FrontObject.MovedMenu);
                Assert.Equal(new Vector2(3, 4), walpurgis.Position);
                Assert.Equal(MapState.empty, s.Map.Map[2, 2]);
                // The first B walks the unit back to (2, 2) and frees (3, 4); a second B is needed
                // to reach the unit menu again.
                g.Key(Keys.X);
                Assert.Equal(new Vector2(2, 2), walpurgis.Position);
                Assert.Equal(MapState.empty, s.Map.Map[3, 4]);
                Assert.Same(walpurgis, g.H.Get(() => s.CurrentCharacter));
                g.Key(Keys.X);
                Assert.Equal(FrontObject.NormalMenu, g.Front);
                // 物品 opens the empty item list, B closes it; 属性 shows the unit, B goes back.
                g.Key(Keys.Down, 2);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.ItemList, g.Front);
                Assert.True(g.F<SLGUI>("itemMenu").isDisplay);
                g.Key(Keys.X);
                Assert.Equal(FrontObject.NormalMenu, g.Front);
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.Properties, g.Front);
                g.Key(Keys.X);
                Assert.Equal(FrontObject.NormalMenu, g.Front);
                // 待机 ends the unit's action; A on it then only shows its properties.
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                Assert.Equal(ActState.standby, walpurgis.State);
                // A on a unit that is on standby, or on an enemy such as madoka at (6, 6), only
                // opens the properties view.
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.Properties, g.Front);
                g.Key(Keys.X);
                g.At(6, 6);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.Properties, g.Front);
                g.Key(Keys.X);
                Assert.Equal(FrontObject.Map, g.Front);
            }
        }

        [Fact]
        public void AttackWithAssistPushesTheDuelAndTheResultKnocksTheLoserBack()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                SLGCharacter walpurgis = g.U("walpurgis"), madoka = g.U("madoka");
                // charlotte stands in walpurgis's assist cross at the target cell.
                g.Walk(2, 3, 4, 4);
                g.Key(Keys.Down, 2);
                g.Key(Keys.Z);
                g.Walk(2, 2, 4, 5);
                // A on the moved menu opens the attack weapon list; Down then A takes the second
                // weapon, 狂风.
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.AtkWeaponList, g.Front);
                Assert.Equal(new[] { WeaponState.Usable, WeaponState.Usable }, walpurgis.Weapons.Select(w => w.state));
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                Assert.True(walpurgis.SelectedWeapon.ReachableRange.ContainsKey(new Vector2(6, 6)));
                // homura is 4 cells away, out of 狂风's 2-3.
                g.At(6, 7);
                g.Key(Keys.Z);
                // A on a cell out of range gives no confirm, and walpurgis stays ready to attack.
                Assert.Equal(ActState.attackReady, walpurgis.State);
                g.At(6, 6);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.AtkConfirmWin, g.Front);
                Assert.Same(walpurgis, s.AttackingCharacter);
                Assert.Same(madoka, s.DefendingCharacter);
                Assert.Equal("madoka_bow", madoka.SelectedWeapon.AssetName);
                Assert.Equal(new[] { "charlotte" }, walpurgis.Companions.Select(c => c.AssetName));
                GameScreen duel = g.Duel();
                // The MP is read once the duel has been pushed; Result later sets it to 20.
                Assert.Equal(30, walpurgis.MP);
                Assert.Equal(new[] { "charlotte" }, g.F<List<string>>("atkCompanionNames"));
                // madoka's counter damage: 100 * 60 / 200 - walpurgis's defence 10.
                Assert.Equal(20, GameHost.Field<Stage>(duel, "stage").bossDiff);

                // walpurgis wins: madoka is pushed 2 cells (狂风's back-off) away from her.
                g.Result(true, 120, 111);
                g.H.Until(() => madoka.State == ActState.standby);
                Assert.Equal(111, madoka.Health);
                Assert.Equal(20, walpurgis.MP);
                Assert.Equal(ActState.standby, walpurgis.State);
                // madoka ends two cells further along x, from (6, 6) to (8, 6), and her old cell
                // is freed.
                Assert.Equal(new Vector2(8, 6), madoka.Position);
                Assert.Equal(MapState.empty, s.Map.Map[6, 6]);
                g.At(8, 6);
                Assert.Same(madoka, g.H.Get(() => s.CurrentCharacter));
            }
        }

        [Fact]
        public void MapMenuEndsTheTurnAndTheEnemyAttacksWithACounterTheDefenderCanChange()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                SLGCharacter madoka = g.U("madoka"), charlotte = g.U("charlotte"), holger = g.U("holger");
                // Known MP values make the recovery visible: madoka goes from 30 to 35 when the
                // enemy phase starts, and holger goes from 20 to 25 when round 2 begins.
                g.H.Do(() => { madoka.MP = 30; holger.MP = 20; });
                // A on an empty cell opens the map menu.
                g.At(5, 1);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.MainMenu, g.Front);
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.Mission, g.Front);
                g.Key(Keys.X);
                // The cursor is still on the second entry after B, so two Downs reach the exit
                // entry. Three Ups then reach the first entry, which ends the phase.
                g.Key(Keys.Down, 2);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.ExitConfirm, g.Front);
                g.Key(Keys.X);
                g.Key(Keys.Up, 3);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.EndPhaseConfirm, g.Front);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.EnemyPhaseNum, g.Front);
                Assert.Equal(StagePhase.EnemyPhase, s.Phase);
                Assert.Equal(35, madoka.MP);

                // madoka walks toward the nearest player, charlotte, and bites the weakest in
                // reach (charlotte); homura guards and never moves.
                g.H.Until(() => s.Front == FrontObject.DefConfirmWin, 900);
                Assert.Same(madoka, s.AttackingCharacter);
                Assert.NotEqual(new Vector2(6, 6), madoka.Position);
                Assert.Equal("madoka_bow", madoka.SelectedWeapon.AssetName);
                Assert.Same(charlotte, s.DefendingCharacter);
                Assert.Equal(ActState.counter, charlotte.State);
                Assert.Equal(charlotte.Position, s.Map.BoxPosition);
                // The strongest usable counter is preset; B lists charlotte's weapons and 糖果 is
                // taken instead.
                Assert.Equal("charlotte_bite", charlotte.SelectedWeapon.AssetName);
                g.Key(Keys.X);
                Assert.Equal(FrontObject.DefWeaponList, g.Front);
                g.Key(Keys.Down);
                g.Key(Keys.Z);
                Assert.Equal(FrontObject.DefConfirmWin, g.Front);
                Assert.Equal("charlotte_candy", charlotte.SelectedWeapon.AssetName);
                g.Duel();
                // The HP values passed in become the health of the player unit and the enemy unit
                // alike, whichever side attacked.
                g.Result(true, 60, 100);
                Assert.Equal(60, charlotte.Health);
                Assert.Equal(100, madoka.Health);

                // After homura the player phase of round 2 begins: weapons unlock, MP recovers.
                g.H.Until(() => s.Phase == StagePhase.PlayerPhase, 400);
                Assert.Equal(new Vector2(6, 7), g.U("homura").Position);
                Assert.Equal(2, s.PhaseNum);
                Assert.Equal(FrontObject.PlayerPhaseNum, g.Front);
                Assert.All(s.Players, p => Assert.Equal(ActState.ready, p.State));
                // holger's second weapon, locked for two rounds (see the last test), has one round
                // left once round 2 starts.
                Assert.Equal(1, GameHost.Field<int>(holger.Weapons[1], "unlockTime"));
                Assert.Equal(25, holger.MP);
            }
        }

        [Fact]
        public void GameOverRetriesOrQuitsAndWinnerGoesOnToTheEnding()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                g.AttackCharlotte();
                g.Duel();
                // Zero player HP kills walpurgis, and the stage ends in game over.
                g.Result(false, 0, 150);
                g.H.Until(() => s.Front == FrontObject.GameOver, 200);
                Assert.Equal(ActState.dead, g.U("walpurgis").State);
                Assert.True(s.EndOfStage);
                // A retries: a new stage is built and the opening is played again, with walpurgis
                // back at (2, 2).
                g.Key(Keys.Z);
                Assert.NotSame(s, g.S);
                g.ToMap();
                Assert.Equal(new Vector2(2, 2), g.U("walpurgis").Position);
                g.AttackCharlotte();
                g.Duel();
                g.Result(false, 0, 150);
                g.H.Until(() => g.S.Front == FrontObject.GameOver, 200);
                // B on game over leaves the strategy screen and returns to the title.
                g.Key(Keys.X);
                Assert.Null(g.H.Top<SLGScreen>());
                Assert.IsType<MainMenuScreen>(g.H.Screens.Last());

                // The same host opens stage 1 again from the title.
                g.Start();
                g.AttackCharlotte();
                g.Duel();
                // Zero enemy HP kills madoka, which wins the stage; B on the win screen changes
                // nothing.
                g.Result(true, 120, 0);
                g.H.Until(() => g.S.Front == FrontObject.GameWin, 200);
                Assert.Equal(ActState.dead, g.U("madoka").State);
                g.Key(Keys.X);
                Assert.Equal(FrontObject.GameWin, g.Front);
                // Stage 1 is the last: A goes on to the ending.
                g.Key(Keys.Z);
                Assert.IsType<EndingScreen>(g.H.Screens.Last());
                Assert.Null(g.H.Top<SLGScreen>());
            }
        }

        /// <summary>
        /// Weapon states by the unit's state, the AI's target, and knock-back stopping at the map
        /// edge or at a unit.
        /// </summary>
        [Fact]
        public void WeaponRulesTargetChoiceAndKnockBack()
        {
            using (Slg g = new Slg().Start())
            {
                SLGStage s = g.S;
                SLGCharacter madoka = g.U("madoka"), homura = g.U("homura"), charlotte = g.U("charlotte");
                // All calls run in one game-thread action with no frames between them, so each
                // result comes straight from the unit or weapon method.
                g.H.Do(() =>
                {
                    // 颜料 stays locked for two rounds.
                    SLGCharacter holger = s.Players[2];
                    Assert.True(holger.Weapons[1].Cold);
                    holger.UnlockWeapons();
                    Assert.Equal(WeaponState.Locked, holger.Weapons[1].state);
                    holger.UnlockWeapons();
                    Assert.False(holger.Weapons[1].Cold);

                    homura.MarkUsableWeapons();
                    Assert.Equal(new[] { WeaponState.OutOfRange, WeaponState.RestrictType }, homura.Weapons.Select(w => w.state));
                    madoka.SetActState(ActState.moved);
                    madoka.MarkUsableWeapons();
                    Assert.Equal(WeaponState.RestrictType, madoka.Weapons[1].state);
                    // A counter on a unit that has moved keeps the type restriction on madoka's
                    // second weapon.
                    madoka.Counter(new Vector2(-1, 0));
                    Assert.Equal(WeaponState.RestrictType, madoka.Weapons[1].state);
                    madoka.SetActState(ActState.ready);
                    madoka.MP = 5;
                    madoka.MarkUsableWeapons();
                    Assert.Equal(new[] { WeaponState.OutOfRange, WeaponState.MpNotEnough }, madoka.Weapons.Select(w => w.state));
                    // The stronger 魔法箭 is short of MP, so the best weapon is the bow.
                    ((SLGEnemy)madoka).ResetBestWeapon();
                    Assert.Equal("madoka_bow", GameHost.Field<SLGWeapon>(madoka, "bestWeapon").AssetName);

                    // Of the players within 1-3 cells of (2, 5) the weakest is chosen.
                    madoka.PickUpWeapon(madoka.Weapons[0]);
                    // The weapon's reach is placed at (2, 5). holger, cut to 10 health, is passed
                    // over, so the pick is walpurgis on (2, 2), three cells away, at 50.
                    madoka.Weapons[0].ResetPosition(new Vector2(2, 5));
                    s.Players[2].Health = 10;
                    s.Players[0].Health = 50;
                    Assert.Equal(new Vector2(2, 2), ((SLGEnemy)madoka).TargetLockOn(s.Players));

                    // Move range: barricade and enemy cells block, player cells can be crossed.
                    Hashtable range = GameHost.Field<Hashtable>(madoka, "moveRange");
                    // select fills the unit's move range, which the next lines read.
                    madoka.select();
                    Assert.False(range.ContainsKey(new Vector2(6, 7)));
                    Assert.True(range.ContainsKey(new Vector2(5, 8)));
                    s.Players[0].select();
                    range = GameHost.Field<Hashtable>(s.Players[0], "moveRange");
                    Assert.False(range.ContainsKey(new Vector2(4, 3)));
                    Assert.True(range.ContainsKey(new Vector2(2, 3)));
                    Assert.True(range.ContainsKey(new Vector2(4, 4)));

                    homura.Counter(new Vector2(-1, 0));
                    // The counter direction is (-1, 0), and homura at (6, 7) is pushed the other
                    // way along x. She stops at (9, 7) after three of the five cells, and the map
                    // already marks that cell as hers.
                    homura.BackOffTo(5);
                    Assert.Equal(new Vector2(9, 7), homura.DesPos);
                    Assert.Equal(MapState.enemy, s.Map.Map[9, 7]);
                    charlotte.Counter(new Vector2(0, 1));
                    // charlotte at (2, 3) would be pushed toward (2, 2), where walpurgis stands,
                    // so she stays on (2, 3).
                    charlotte.BackOffTo(2);
                    Assert.Equal(new Vector2(2, 3), charlotte.DesPos);
                });
            }
        }
    }
}
