using System;
using System.Collections;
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
        /// <summary>
        /// MonoGame takes the first thread that uses it as its UI thread, so every game of the test
        /// run lives on this one thread.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Thread thread = StartThread();
        private SPGame game;

        private static Thread StartThread()
        {
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.Start();
            return t;
        }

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
            Do(() =>
            {
                Directory.SetCurrentDirectory(Dir);
                if (File.Exists(SLGScreen.SaveFilename)) File.Delete(SLGScreen.SaveFilename);
                prepare?.Invoke();
                game = new SPGame();
                if (disposedOne) ResetAudio();
                Frame();
            });
        }

        public SPGame Game { get { return game; } }

        private static bool disposedOne;

        /// <summary>
        /// A disposed game takes MonoGame's OpenAL controller with it, while the game's XACT engines
        /// live in static constructors that run once: start audio again and rebuild them.
        /// </summary>
        private static void ResetAudio()
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            Type effect = typeof(Microsoft.Xna.Framework.Audio.SoundEffect);
            FieldInfo state = effect.GetField("_systemState", all);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
            effect.GetMethod("Initialize", all).Invoke(null, null);
            typeof(BGMManager).TypeInitializer.Invoke(null, null);
            typeof(BGMManager).Assembly.GetType("LORVEVIK.Manager.MusicManager").TypeInitializer.Invoke(null, null);
            BGMManager.currentBGM = BGMManager.Tracks.Blank;
        }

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

        /// <summary>
        /// MonoGame's queue of GL work handed over by loader threads; Run() empties it only from
        /// its own run loop, so a frame-by-frame run must empty it too.
        /// </summary>
        private static readonly MethodInfo runQueued = typeof(Microsoft.Xna.Framework.Game).Assembly
            .GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static);

        private void Frame()
        {
            game.RunOneFrame();
            runQueued.Invoke(null, null);
        }

        public void Frames(int n)
        {
            Do(() => { for (int i = 0; i < n; i++) Frame(); });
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
                    Frame();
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

        /// <summary>
        /// Read on the game thread only: the first use of MonoGame's Threading class makes its
        /// thread the UI thread.
        /// </summary>
        private static IList Queued
        {
            get
            {
                return (IList)typeof(Microsoft.Xna.Framework.Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
                    .GetField("_queuedActions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            }
        }

        public void Dispose()
        {
            // A loader thread still at work would hand its GL work to the next game's device:
            // run frames until none has come for half a second.
            Do(() =>
            {
                IList queued = Queued;
                for (int quiet = 0, i = 0; quiet < 30 && i < 1200; i++)
                {
                    lock (queued) quiet = queued.Count == 0 ? quiet + 1 : 0;
                    Frame();
                }
            });
            Do(() => { keys.Clear(); game.Dispose(); disposedOne = true; });
        }
    }

    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection { }
}
