/*
 * Static wrapper over XNA's XACT audio. The static constructor loads the engine, wave bank and
 * sound bank from fixed Content\Music paths once, when the class is first used. Play looks up a
 * cue by name and starts it, and the enum overload uses the member's name as the cue name. Update
 * pumps the audio engine and should be called once per frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace LORVEVIK.Manager
{
    class MusicManager
    {
        private static AudioEngine audioEngine;
        private static WaveBank waveBank;
        private static SoundBank soundBank;
        private static Cue trackCue;

        /// <summary>
        /// 构造函数
        /// </summary>
        static MusicManager()
        {
            audioEngine = new AudioEngine("Content\\Music\\music.xgs");
            waveBank=new WaveBank(audioEngine,"Content\\Music\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Music\\Sound Bank.xsb");
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="soundName">音乐名称</param>
        public static void Play(string soundName)
        {
            // Returns silently when no sound bank is loaded.
            if (soundBank == null)
            {
                return;
            }
            // Each call fetches a new cue and plays it; trackCue keeps only the most recent one.
            trackCue = soundBank.GetCue(soundName);
            trackCue.Play();
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="sound">枚举值</param>
        public static void Play(Sounds sound)
        {
            // Example: Sounds.hit plays the cue named "hit", so enum member names must match the
            // cue names exactly.
            Play(sound.ToString());
        }
        public enum Sounds
        {
            die,grace,hit,select,shoot,step
        }

        /// <summary>
        /// 更新
        /// </summary>
        public static void Update()
        {
            if (audioEngine != null)
            {
                audioEngine.Update();
            }
        }

    }
}
