using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Manager;
using LORVEVIK.Screen;
using Xunit;

namespace LORVEVIK.Tests.Game
{
    /// <summary>
    /// Runs the real SPGame in a window (Xvfb in CI) on one dedicated thread, frame by frame, with
    /// the working directory at the test output, where Content/ is copied. Keys are injected into
    /// MonoGame's keyboard state. Game state is static, so every game test is in one collection.
    /// </summary>
    public sealed class GameHost : IDisposable
    {
        private readonly Thread thread;
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private SPGame game;

        /// <summary>
        /// MonoGame's list of keys down, set up by the game's platform.
        /// </summary>
        private static List<Keys> keys
        {
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        public static string Dir { get { return AppContext.BaseDirectory; } }

        /// <summary>
        /// prepare runs first, in the working directory (e.g. to write config.cf).
        /// </summary>
        public GameHost(Action prepare = null)
        {
            thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            thread.Start();
            Do(() =>
            {
                Directory.SetCurrentDirectory(Dir);
                if (File.Exists(SLGScreen.SaveFilename)) File.Delete(SLGScreen.SaveFilename);
                prepare?.Invoke();
                game = new SPGame();
                game.RunOneFrame();
            });
        }

        public SPGame Game { get { return game; } }

        /// <summary>
        /// Runs a on the game thread and waits for it.
        /// </summary>
        public void Do(Action a)
        {
            if (Thread.CurrentThread == thread)
            {
                a();
                return;
            }
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { a(); } catch (Exception e) { error = e; } done.Set(); });
                done.Wait();
            }
            if (error != null) throw new Exception("on the game thread", error);
        }

        public T Get<T>(Func<T> f)
        {
            T result = default(T);
            Do(() => result = f());
            return result;
        }

        public void Frames(int n)
        {
            Do(() => { for (int i = 0; i < n; i++) game.RunOneFrame(); });
        }

        /// <summary>
        /// Runs frames until cond holds; fails after maxFrames.
        /// </summary>
        public void Until(Func<bool> cond, int maxFrames = 1200)
        {
            Do(() =>
            {
                for (int i = 0; !cond(); i++)
                {
                    if (i >= maxFrames) throw new TimeoutException("condition not met after " + maxFrames + " frames");
                    game.RunOneFrame();
                }
            });
        }

        public void Hold(Keys key) { Do(() => { if (!keys.Contains(key)) keys.Add(key); }); }

        public void Release(Keys key) { Do(() => keys.Remove(key)); }

        /// <summary>
        /// One press: down for a frame, then up for a frame.
        /// </summary>
        public void Tap(Keys key, int framesAfter = 1)
        {
            Hold(key);
            Frames(1);
            Release(key);
            Frames(framesAfter);
        }

        /// <summary>
        /// The screen manager's stack, bottom first.
        /// </summary>
        public List<GameScreen> Screens
        {
            get
            {
                return Get(() =>
                {
                    ScreenManager manager = (ScreenManager)typeof(SPGame).GetField("screen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    return new List<GameScreen>((List<GameScreen>)typeof(ScreenManager).GetField("screens", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager));
                });
            }
        }

        public T Top<T>() where T : GameScreen { return Screens.OfType<T>().LastOrDefault(); }

        /// <summary>
        /// A field or property of any object, public or not.
        /// </summary>
        public static T Field<T>(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(obj);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (p != null) return (T)p.GetValue(obj);
            }
            throw new MissingMemberException(obj.GetType().Name, name);
        }

        public void Dispose()
        {
            Do(() => { keys.Clear(); game.Dispose(); });
            work.CompleteAdding();
            thread.Join();
        }
    }

    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection { }
}
