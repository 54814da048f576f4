/*
 * Drives the bullet-hell duel screen end to end through a GameHost harness, reading and writing
 * game state only inside host.Get, host.Do and host.Until. Duel builds an STGScreen by reflection
 * and pushes it on top of the current screen, and Fight clicks Z through the opening dialogue
 * until the ship is Living. Each test then steers keys or changes state directly and checks the
 * result. Much of what is checked is static (Player.position, Player.lives, Boss.bossHP, the
 * SLGStage results), so Duel resets the counters it relies on, and the "Game" xUnit collection
 * keeps these tests from running in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KScript;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.Bullet;
using LORVEVIK.MainGame.SLG;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    /// <summary>
    /// The STG duel as SLGStage pushes it (STGScreen → Stage), with the shipped duel scripts.
    /// </summary>
    [Collection("Game")]
    public class STGTests
    {
        /// <summary>
        /// Boss HP 100, ship HP 90, ship lives (WillPow) 3, enemy damage 30, player damage 40,
        /// boss MP 50, player MP 60, as SLGStage.PlayerAKeyAct passes them.
        /// </summary>
        private static GameScreen Duel(GameHost host, string boss, string weapon, string player, List<string> bossCompanions = null, List<string> playerCompanions = null, int durable = 100000)
        {
            return host.Get(() =>
            {
                // These statics outlive a duel. Later asserts expect graceNum to count up from 0
                // and powerNum to be 0 once a duel closes.
                Stage.returnOK = false;
                Player.powerNum = 0;
                Player.graceNum = 0;
                // The same blank sprite serves as both head images.
                TextureSP head = new TextureSP(SPGame.GlobalSprite, "blank");
                // STGScreen is looked up by its full name and built through Activator, so the
                // argument list must match a constructor in count, order and types. A mismatch
                // only fails at run time. The boss and player ids are passed once with their
                // "B"/"P" prefixes and again bare near the end. durable defaults to 100000, which
                // a later test uses as the mark for the first hit on the boss.
                GameScreen s = (GameScreen)Activator.CreateInstance(typeof(SPGame).Assembly.GetType("LORVEVIK.Screen.STGScreen"),
                    Difficulty.Easy, "B" + boss, weapon, "P" + player, 2, durable, 3, 100, 90, 30, 40, bossCompanions ?? new List<string>(),
                    playerCompanions ?? new List<string>(), 50, 60, head, head, 100, 100, 80, 80, boss, player, 30);
                // The duel is added to the manager of the last screen, so it sits on top of
                // whatever was showing.
                host.Screens.Last().ScreenManager.AddScreen(s);
                return s;
            });
        }

        private static Stage StageOf(GameScreen s) { return GameHost.Field<Stage>(s, "stage"); }

        /// <summary>
        /// Returns the first word of the next queued command, or null when the queue is empty.
        /// "waitclick" at the head means the dialogue is parked until a key is pressed.
        /// </summary>
        private static string Head(Stage st) { return st.CommandQueue.Count > 0 ? st.CommandQueue.Peek()[0] : null; }

        /// <summary>
        /// Clicks through the pre-duel dialogue until the ship has flown in.
        /// </summary>
        private static Stage Fight(GameHost host, GameScreen s)
        {
            Stage st = StageOf(s);
            // The ship reads Dead for the whole pre-duel dialogue. Each pass waits until either
            // the ship leaves that state or the script parks on waitclick, and taps Z only in the
            // second case.
            while (host.Get(() => st.Player.state == PlayerState.Dead))
            {
                host.Until(() => st.Player.state != PlayerState.Dead || Head(st) == "waitclick");
                if (host.Get(() => Head(st) == "waitclick")) host.Tap(Keys.Z);
            }
            // Leaving Dead is not yet Living: the ship still flies in first.
            host.Until(() => st.Player.state == PlayerState.Living);
            return st;
        }

        private static Boss BossOf(Stage st) { return GameHost.Field<Boss>(st, "boss"); }

        private static IEnumerable<AdvancedBullet> Bullets(IEnumerable<Barrage> barrages) { return barrages.SelectMany(b => b.shooters).SelectMany(s => s.advancedBullets); }

        [Fact]
        public void DuelLoadsThenDialogueFreezesItUntilGame()
        {
            using (GameHost host = new GameHost())
            {
                GameScreen s = Duel(host, "madoka", "madoka_bow", "walpurgis");
                Stage st = StageOf(s);
                // Loading has started in the background right after the screen is created.
                Assert.True(GameHost.Field<bool>(s, "backgroundLoading"));
                host.Until(() => st.IsMessageDisplay);
                Assert.Equal("瓦尔普吉斯之夜", st.DialogBox.LeftRoleName);
                Assert.Equal(Speaker.Player1, st.DialogBox.CurrentSpeaker);
                Assert.NotNull(st.DialogBox.Player1RoleCG);
                // Thirty idle frames must not move the script past waitclick.
                host.Frames(30);
                Assert.Equal("waitclick", host.Get(() => Head(st)));
                host.Tap(Keys.Z);
                host.Until(() => st.DialogBox.CurrentSpeaker == Speaker.Boss);
                Assert.Equal("鹿目圆", st.DialogBox.RightRoleName);
                // The barrage clock must stay put while the boss speaks, and the first barrage
                // must not have started.
                double time = st.barrageTimeMs;
                host.Frames(30);
                Assert.Equal(time, st.barrageTimeMs);
                Assert.Equal(PlayerState.Dead, st.Player.state);
                Assert.False(BossOf(st).barrages[0].isRunning);
                host.Tap(Keys.Z);
                host.Until(() => st.Player.state == PlayerState.Living);
                Assert.False(st.IsMessageDisplay);
                Assert.True(BossOf(st).barrages[0].isRunning);
                Assert.True(st.barrageTimeMs > 0);
                // A mes with only its text shows it without a name.
                host.Do(() => GameHost.Field<Extend>(st, "orders")(new List<string> { "mes", "……" }));
                Assert.Equal("……", st.DialogBox.Message);
                Assert.False(st.IsRoleNameDisplay);
            }
        }

        [Fact]
        public void ShipFliesFocusesShootsAndBombs()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                // Steps are per Update; the fixed step is 1000/60 ms of game time.
                Func<Keys[], float> step = keys =>
                {
                    float x = host.Get(() => Player.position.X);
                    double t = host.Get(() => TimeHelper.TotalGameTimeMs);
                    foreach (Keys k in keys) host.Hold(k);
                    host.Frames(6);
                    foreach (Keys k in keys) host.Release(k);
                    return host.Get(() => (float)((Player.position.X - x) / ((TimeHelper.TotalGameTimeMs - t) * 60 / 1000)));
                };
                // Normal speed is 7 per step. Focused speed (Shift held) is 2.1. Both are checked
                // to one decimal place.
                Assert.Equal(-7f, step(new[] { Keys.Left }), 1);
                Assert.Equal(2.1f, step(new[] { Keys.LeftShift, Keys.Right }), 1);
                host.Hold(Keys.LeftShift);
                host.Frames(1);
                Assert.True(Player.IsAccurateMode);
                host.Release(Keys.LeftShift);

                // Shots hit the boss within 20 units: the ship keeps under it.
                host.Hold(Keys.Z);
                host.Until(() => st.Player.bullets.Count > 0);
                // Each check also snaps the ship under the boss. The wait ends once bossDurable
                // drops below the 100000 that Duel passed in.
                host.Until(() => { Player.position.X = Boss.bossPosition.X; return Boss.bossDurable < 100000; });
                Assert.True(Boss.bossHP < 100);
                host.Release(Keys.Z);

                // The bomb takes MP from 60 to 30. A second X while the bomb is running costs
                // nothing.
                host.Tap(Keys.X);
                Assert.True(st.Player.isbomb);
                Assert.Equal(30, st.Player.MP);
                host.Tap(Keys.X);
                Assert.Equal(30, st.Player.MP);
                // The bomb must end by itself within the given bound.
                host.Until(() => !st.Player.isbomb, 400);
            }
        }

        [Fact]
        public void BossMovesAndFiresBulletsAimedShotsAndBeams()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                List<Barrage> barrages = BossOf(st).barrages;
                Vector2 start = host.Get(() => Boss.bossPosition);
                // Both bullet kinds of the first barrage must appear: the pink rounds and the red
                // aimed diamonds.
                host.Until(() => Bullets(barrages).Any(b => GameHost.Field<string>(b, "Texture") == "QBPinkRound"));
                host.Until(() => Bullets(barrages).Any(b => GameHost.Field<string>(b, "Texture") == "QBRedDiamond"));
                // An aimed shot heads for where the ship stood, within the 0.2 rad fan.
                host.Do(() =>
                {
                    AdvancedBullet aimed = Bullets(barrages).First(b => GameHost.Field<string>(b, "Texture") == "QBRedDiamond");
                    Vector2 p = GameHost.Field<Vector2>(aimed, "position");
                    // The allowed range of ±0.3 is wider than the 0.2 rad fan.
                    Assert.InRange(GameHost.Field<double>(aimed, "degree") - Math.Atan2(Player.position.Y - p.Y, Player.position.X - p.X), -0.3, 0.3);
                });
                host.Until(() => barrages.SelectMany(b => b.shooters).Any(s => s.lasers.Count > 0), 600);
                host.Until(() => Boss.bossPosition != start, 600);
                // However the boss moves, it stays between Y 100 and 297.
                Assert.InRange(Boss.bossPosition.Y, 100, 297);
                // With every source running, one more bulletsource starts nothing; so does a
                // barrage command with no barrage left to start.
                host.Until(() => barrages[0].commandQueue.Count == 0);
                int sources = host.Get(() => barrages[0].shooters.Count);
                host.Do(() => barrages[0].commandQueue.Enqueue(new List<string> { "bulletsource" }));
                host.Frames(1);
                // After one frame, the count of running shooters still equals the earlier total,
                // so the extra bulletsource command added none.
                Assert.Equal(sources, host.Get(() => barrages[0].shooters.Count(x => x.isRunning)));
                // Only checks that a barrage order with nothing left to start can run.
                host.Do(() => GameHost.Field<Extend>(st, "orders")(new List<string> { "barrage" }));
            }
        }

        [Fact]
        public void HitCostsALifeAndHPThenRespawnsInvulnerable()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                // Waits up to the bound for the boss fire to land its first hit.
                host.Until(() => Player.lives < 3, 1200);
                Assert.Equal(2, Player.lives);
                // The 30 enemy damage is spread over the 3 lives, so one hit costs 10: 90 becomes
                // 80.
                Assert.Equal(90 - 30 / 3, st.Player.planeHP);
                Assert.True(Player.IsGod);
                Assert.Equal(PlayerState.Starting, st.Player.state);
                // After a hit the ship restarts invulnerable from above the top edge (Y below
                // -MaxYPosition) in the Starting state.
                Assert.True(Player.position.Y < -Player.MaxYPosition);
            }
        }

        /// <summary>
        /// Each row is an action that forces one ending, the expected playerWin (null means not
        /// checked), the expected isTimeOver, and whose dialogue should play. The time-over row
        /// sets barrageTimeMs to 30000.
        /// </summary>
        public static IEnumerable<object[]> Ends()
        {
            // How the duel ends, whether the player won, and whose win dialogue plays.
            yield return new object[] { (Action<Stage>)(st => Boss.bossDurable = 0), true, false, Speaker.Player1 };
            yield return new object[] { (Action<Stage>)(st => Boss.bossHP = 0), true, false, Speaker.Player1 };
            yield return new object[] { (Action<Stage>)(st => Player.lives = 0), false, false, Speaker.Boss };
            yield return new object[] { (Action<Stage>)(st => st.Player.planeHP = 0), false, false, Speaker.Boss };
            yield return new object[] { (Action<Stage>)(st => st.barrageTimeMs = 30000), null, true, Speaker.Player1 };
        }

        [Theory]
        [MemberData(nameof(Ends))]
        public void EachEndPlaysItsWinDialogueAndHandsTheResultBack(Action<Stage> end, bool? playerWin, bool timeOver, Speaker winner)
        {
            using (GameHost host = new GameHost())
            {
                // Uses a different pairing than the other tests so the win lines come from the
                // homura/charlotte scripts.
                GameScreen s = Duel(host, "homura", "homura_shield", "charlotte");
                Stage st = Fight(host, s);
                host.Do(() => end(st));
                host.Until(() => st.battleEnd && st.IsMessageDisplay);
                if (playerWin.HasValue) Assert.Equal(playerWin.Value, SLGStage.playerWin);
                Assert.Equal(timeOver, SLGStage.isTimeOver);
                // The remaining HP and MP values are copied back to the SLGStage statics.
                // enemyRemainMP is expected to still be the 50 passed in Duel.
                Assert.Equal(Boss.bossHP, SLGStage.enemyRemain);
                Assert.Equal(st.Player.planeHP, SLGStage.playerRemain);
                Assert.Equal((int)st.Player.MP, SLGStage.playerRemainMP);
                Assert.Equal(50, SLGStage.enemyRemainMP);
                Assert.Equal(winner, st.DialogBox.CurrentSpeaker);
                // The boss-win and player-win cases each expect their own fixed line.
                Assert.Equal(winner == Speaker.Boss ? "……又前进了一步。" : "……（它张开了大嘴）", st.DialogBox.Message);
                host.Until(() => Head(st) == "waitclick");
                // returnOK stays false until the last waitclick is answered. After that the duel
                // screen is removed and powerNum is back at 0.
                Assert.False(Stage.returnOK);
                host.Tap(Keys.Z);
                host.Until(() => Stage.returnOK);
                host.Until(() => !host.Screens.Contains(s), 200);
                Assert.Equal(0, Player.powerNum);
            }
        }

        [Fact]
        public void AttackersCompanionsJoinAsOptionsOrMinions()
        {
            using (GameHost host = new GameHost())
            {
                // The player's companions become ship options. Together with the ship, they must
                // fire all three bullet types.
                Stage st = Fight(host, Duel(host, "homura", "homura_gun", "holger", null, new List<string> { "walpurgis", "charlotte" }));
                host.Hold(Keys.Z);
                // holger fires Bullet3; the walpurgis and charlotte options fire Bullet1 and Bullet2.
                host.Until(() => new[] { ShipBulletType.Bullet1, ShipBulletType.Bullet2, ShipBulletType.Bullet3 }
                    .All(t => st.Player.bullets.Any(x => GameHost.Field<ShipBulletType>(x, "bulletType") == t)));
            }
            using (GameHost host = new GameHost())
            {
                // A companion of the boss becomes the single extra enemy.
                Stage st = Fight(host, Duel(host, "homura", "homura_gun", "holger", new List<string> { "madoka" }));
                Enemy minion = st.enemies.Single();
                // The minion's barrage name is built from the difficulty and "Enemy" plus the
                // companion id.
                Assert.Equal("Easy/Enemymadoka", minion.barrages[0].barrageName);
                Assert.True(minion.barrages[0].isRunning);
                Vector2 start = minion.enemyPosition;
                host.Until(() => Bullets(minion.barrages).Any());
                // By the time the minion has fired, it has also moved from its start.
                Assert.NotEqual(start, minion.enemyPosition);
                // Sent left (degree pi) into the left edge, the minion turns back.
                host.Do(() => { st.ChangeEnemy(2, 0, Math.PI, 0, (int)minion.No, 1); minion.enemyPosition.X = -st.MaxXPosition + 5; });
                host.Frames(10);
                // Ten frames later its X must be larger, so it has moved away from the edge.
                Assert.True(minion.enemyPosition.X > -st.MaxXPosition + 5);
            }
        }

        /// <summary>
        /// Puts a bullet beside the ship and runs its hit test once.
        /// </summary>
        private static bool Shot(Stage st, string texture, Vector2 offset, double degree = 0)
        {
            // Any existing shooter works as the owner of the test bullet.
            Shooter source = BossOf(st).barrages[0].shooters[0];
            // The bullet starts at the ship position plus offset, heading in degree. The bool
            // returned by one Update is passed back to the caller.
            return new AdvancedBullet(source, Player.position + offset, 0, (float)degree, 0, 0, 9, texture).Update();
        }

        [Fact]
        public void BulletsHitOrGrazeByShapeOnlyWhenVulnerable()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                host.Do(() =>
                {
                    // Drops invulnerability and moves the last-hit and bomb-start times 5 s into
                    // the past, so neither the post-hit window nor a bomb blocks the next hit.
                    Action vulnerable = () => { Player.IsGod = false; st.Player.hitTimeMs = -5000; st.Player.bombBeginTimeMs = -5000; st.Player.isbomb = false; };
                    vulnerable();
                    int lives = Player.lives;
                    // A round bullet 20 away grazes (power and graze count up) but does not hit.
                    Shot(st, "QBBlueRound", new Vector2(20, 0));
                    Assert.Equal(1, Player.graceNum);
                    Assert.Equal(1, Player.powerNum);
                    Assert.Equal(lives, Player.lives);
                    // An ellipse is long along its heading only.
                    Shot(st, "ellipseB", new Vector2(0, 8), 0);
                    Assert.Equal(lives, Player.lives);
                    // Set to 9 so the drop on a hit can be seen: it is expected to land at 3.
                    Player.powerNum = 9;
                    Shot(st, "QBRedDiamond", new Vector2(0, 2), 0.3);
                    Assert.Equal(lives - 1, Player.lives);
                    Assert.Equal(3, Player.powerNum);
                    Assert.True(Player.IsGod);
                    // Invulnerable, then within a second of the last hit: no hit.
                    Shot(st, "QBBlueRound", Vector2.Zero);
                    Player.IsGod = false;
                    Shot(st, "QBBlueRound", Vector2.Zero);
                    Assert.Equal(lives - 1, Player.lives);
                    // Disposing one sprite leaves the texture it shares through the content
                    // manager to the others.
                    new TextureSP(SPGame.GlobalSprite, "QBPinkRound").Dispose();
                    Assert.False(new TextureSP(SPGame.GlobalSprite, "QBPinkRound").XnaTexture.IsDisposed);
                    // A texture with no hit shape never touches the ship.
                    vulnerable();
                    // The "laser" texture hits nothing even when it sits right on the ship.
                    Shot(st, "laser", Vector2.Zero);
                    Assert.Equal(lives - 1, Player.lives);
                    Shot(st, "ellipseB", new Vector2(8, 0), 0);
                    Assert.Equal(lives - 2, Player.lives);
                    // A diamond flying straight along X (heading 0) hits as well.
                    vulnerable();
                    // Repeats the diamond hit at heading 0 with a 4-unit offset along X.
                    Shot(st, "QBRedDiamond", new Vector2(4, 0), 0);
                    Assert.Equal(lives - 3, Player.lives);
                    // A bomb clears bullets near the ship instead.
                    vulnerable();
                    st.Player.isbomb = true;
                    // With isbomb set, Update on an overlapping bullet returns true and no life is
                    // lost.
                    Assert.True(Shot(st, "QBBlueRound", Vector2.Zero));
                    Assert.Equal(lives - 3, Player.lives);
                });
            }
        }

        [Fact]
        public void BeamHitsOnlyAfterItsWarningLine()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                host.Do(() =>
                {
                    Player.IsGod = false;
                    st.Player.hitTimeMs = -5000;
                    Shooter source = BossOf(st).barrages[0].shooters[0];
                    // Builds a beam from the shooter's position, aimed at the ship shifted aside
                    // in X, with the given warning value. It returns the beam's first Update.
                    Func<float, double, bool> beam = (aside, warning) =>
                    {
                        Vector2 o = source.sourcePosition;
                        double deg = Math.Atan2(Player.position.Y - o.Y, Player.position.X + aside - o.X);
                        return new Laser(source, o, deg, 0, 1000, warning, "Beam", 9, 1).Update();
                    };
                    int lives = Player.lives;
                    // With warning 1000 the beam is still only a warning line and cannot hit.
                    beam(0, 1000);
                    Assert.Equal(lives, Player.lives);
                    // With the warning over, a beam aimed 20 to the side grazes without hitting.
                    beam(20, -1);
                    Assert.Equal(lives, Player.lives);
                    Assert.Equal(1, Player.graceNum);
                    beam(0, -1);
                    Assert.Equal(lives - 1, Player.lives);
                });
            }
        }

        [Fact]
        public void ShooterScriptCommandsDriveTheShooter()
        {
            using (GameHost host = new GameHost())
            {
                Stage st = Fight(host, Duel(host, "madoka", "madoka_bow", "walpurgis"));
                host.Do(() =>
                {
                    // A shooter made with the "aim" script loads that script at construction: 241
                    // commands starting with wait 1500.
                    Shooter sh = new Shooter(BossOf(st).barrages[0], 0, 100, "aim", 0, 0, 9);
                    Assert.Equal(new List<string> { "wait", "1500" }, sh.commandQueue.Peek());
                    Assert.Equal(1 + 60 * 4, sh.commandQueue.Count);
                    // The script is cleared so the commands below can be fed by hand. One Update
                    // runs on the empty queue first.
                    sh.commandQueue.Clear();
                    sh.isRunning = true;
                    sh.Update();
                    foreach (string c in new[] { "shoot 2 1.5 0 0 4 QBBlueRound", "snipe 3 0.2 0 0 5 QBRedDiamond", "changebullet 5 0 0.5 0 0 4",
                        "addlaser -1 0 1000 500 Beam 6 1", "snipelaser 0.1 1000 500 RedBeam 7 2", "wait 40", "changebullet 1 1 0.25 0 0 4", "changelaser 0.02 6" })
                        sh.commandQueue.Enqueue(c.Split(' ').ToList());
                    // A single Update runs every command up to wait 40 and stops there. The
                    // asserts below read the bullets and lasers made so far.
                    sh.Update();
                    // The expected aim is the angle from the shooter at (0, 100) to the ship.
                    double aim = Math.Atan2(Player.position.Y - 100, Player.position.X);
                    Func<int, string, double> b = (i, f) => GameHost.Field<double>(sh.advancedBullets[i], f);
                    Assert.Equal("QBBlueRound", GameHost.Field<string>(sh.advancedBullets[0], "Texture"));
                    Assert.Equal(new[] { 5, 2.0 }, new[] { b(0, "speed"), b(0, "degree") });
                    Assert.Equal(new[] { 3, aim + 0.2 }, new[] { b(1, "speed"), b(1, "degree") }, new Tolerance());
                    Func<int, string, double> l = (i, f) => GameHost.Field<double>(sh.lasers[i], f);
                    Assert.Equal(new[] { -1.0, 1000, 500, 1 }, new[] { l(0, "degree"), l(0, "continuedTime"), l(0, "continuedTimeNo"), l(0, "scale") });
                    Assert.Equal(new[] { aim + 0.1, 2 }, new[] { l(1, "degree"), l(1, "scale") }, new Tolerance());
                    // wait holds the rest of the script for its milliseconds (a frame is 1000/60 ms).
                    Assert.Equal("wait", sh.commandQueue.Peek()[0]);
                    // Three Updates, about 50 ms at 1000/60 ms each, outlast the 40 ms wait. The
                    // second changebullet and the changelaser then apply.
                    for (int i = 0; i < 3; i++) sh.Update();
                    Assert.Equal(new[] { 1, 0.25 }, new[] { b(0, "speed"), b(0, "degree") });
                    // changelaser changes degreeDelta on the first laser only. The second keeps 0.
                    Assert.Equal(new[] { 0.02, 0 }, new[] { l(0, "degreeDelta"), l(1, "degreeDelta") });
                });
            }
        }

        /// <summary>
        /// Compares doubles within 1e-4. GetHashCode returns 0 for every value, so Equals alone
        /// decides.
        /// </summary>
        private class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-4; }
            public int GetHashCode(double d) { return 0; }
        }
    }
}
