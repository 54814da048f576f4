/*
 * Plays background music through the XNA XACT audio API. The static constructor loads the engine,
 * wave bank and sound bank from fixed content paths the first time the class is used.
 * PlayBG(Tracks) plays a cue named after the enum member, after stopping the previous track.
 */
using Microsoft.Xna.Framework.Audio;


namespace LORVEVIK.Manager
{
    public static class BGMManager
    {
        #region 枚举类型
        /// <summary>
        /// 背景音乐的种类
        /// </summary>
        public enum Tracks
        {
            /// <summary>
            /// Blank is the default of currentBGM, so the first request stops nothing.
            /// </summary>
            Blank,
            LORVEVIK01_01,
            LORVEVIK01_02,
            LORVEVIK01_03,
            RALROTOR_01,
            RALROTOR_02
        }
        #endregion

        #region 属性
        private static AudioEngine audioEngine;
        private static WaveBank waveBank;
        private static SoundBank soundBank;
        private static Cue trackCue;
        public static Tracks currentBGM;
        #endregion
        #region 构造方法
        static BGMManager()
        {
            audioEngine = new AudioEngine(@"Content\Music\music.xgs");
            waveBank = new WaveBank(audioEngine, @"Content\Music\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Music\Sound Bank.xsb");
        }
        #endregion
        #region 方法
        private static void PlayBG(string soundName)
        {
            // Optional sound
            if (soundBank == null)
                return;

            // Each call gets a new cue and replaces the reference in trackCue, so StopBG reaches
            // only the most recent track.
            trackCue = soundBank.GetCue(soundName);
            trackCue.Play();

        }
        public static void PlayBG(Tracks sound)
        {
            // Requesting the current track does nothing; for example, from LORVEVIK01_01 a request
            // for RALROTOR_01 stops the old cue and plays "RALROTOR_01".
            if (currentBGM != sound) 
            {
                if (currentBGM != Tracks.Blank)
                {
                    StopBG();
                }
                currentBGM = sound;
                PlayBG(sound.ToString());
            }
        }

        public static void StopBG()
        {
            trackCue.Stop(AudioStopOptions.Immediate);
        }
        #endregion

    }
}
