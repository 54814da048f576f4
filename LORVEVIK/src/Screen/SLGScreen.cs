using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Xna.Framework;
using LORVEVIK.MainGame;
using LORVEVIK.MainGame.SLG;

namespace LORVEVIK.Screen
{
    /// <summary>
    /// Hosts one SLG stage. It keeps updating the stage while the STG duel covers it, since the
    /// stage takes the duel's result in its Update, and acts on the stage's end: the same stage
    /// again, the next stage (or the ending after the last one), or back to the title.
    /// </summary>
    public class SLGScreen : GameScreen
    {
        /// <summary>
        /// The one interrupt save, checked by the title menu.
        /// </summary>
        public const string SaveFilename = "Content/Data/interrupt.sav";

        protected SLGStage stage;

        /// <summary>
        /// isContinue resumes the interrupt save, which keeps its own difficulty; otherwise a new
        /// game starts at stage 1 with the given difficulty.
        /// </summary>
        public SLGScreen(bool isContinue, Difficulty difficulty)
        {
            if (isContinue)
            {
                using (FileStream fs = new FileStream(SaveFilename, FileMode.Open, FileAccess.Read))
                {
                    stage = (SLGStage)CreateFormatter().Deserialize(fs);
                }
                stage.Rebuild(this);
            }
            else
            {
                stage = new SLGStage(this, 1, difficulty);
            }
        }

        /// <summary>
        /// Writes the stage to the interrupt save.
        /// </summary>
        public void SaveStage()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFilename));
            using (FileStream fs = new FileStream(SaveFilename, FileMode.Create, FileAccess.Write))
            {
                CreateFormatter().Serialize(fs, stage);
            }
        }

        public override void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            base.Update(gameTime, isInputValid, isVisible);
            stage.Update();

            // EndOfGame stands while the GameOver/GameWin panel waits for A or B.
            if (stage.EndOfStage && stage.EndState != StageEndState.EndOfGame && !IsExiting)
            {
                switch (stage.EndState)
                {
                    case StageEndState.Restart:
                        stage = new SLGStage(this, stage.StageNum, stage.Difficulty);
                        break;
                    case StageEndState.NextStage:
                        if (File.Exists("Content/Scripts/SLGStage/" + stage.Difficulty.ToString() + "/SLGStage_" + (stage.StageNum + 1) + ".ks"))
                        {
                            stage = new SLGStage(this, stage.StageNum + 1, stage.Difficulty);
                        }
                        else
                        {
                            ScreenManager.AddScreen(new EndingScreen(stage.Difficulty));
                            ExitScreen();
                        }
                        break;
                    case StageEndState.Exit:
                        ExitScreen();
                        break;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Hidden while the duel covers the map.
            if (ScreenState != ScreenState.Hidden)
                stage.Draw();
        }

        #region Save format

        /// <summary>
        /// MonoGame's Vector2, Point, Rectangle and Color are not [Serializable]; the surrogate
        /// writes their public fields.
        /// </summary>
        protected static BinaryFormatter CreateFormatter()
        {
            SurrogateSelector selector = new SurrogateSelector();
            StreamingContext context = new StreamingContext(StreamingContextStates.All);
            XnaSurrogate surrogate = new XnaSurrogate();
            selector.AddSurrogate(typeof(Vector2), context, surrogate);
            selector.AddSurrogate(typeof(Point), context, surrogate);
            selector.AddSurrogate(typeof(Rectangle), context, surrogate);
            selector.AddSurrogate(typeof(Color), context, surrogate);
            return new BinaryFormatter(selector, context);
        }

        protected class XnaSurrogate : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                if (obj is Vector2 v) { info.AddValue("X", v.X); info.AddValue("Y", v.Y); }
                else if (obj is Point p) { info.AddValue("X", p.X); info.AddValue("Y", p.Y); }
                else if (obj is Rectangle r) { info.AddValue("X", r.X); info.AddValue("Y", r.Y); info.AddValue("W", r.Width); info.AddValue("H", r.Height); }
                else info.AddValue("C", ((Color)obj).PackedValue);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                if (obj is Vector2) return new Vector2(info.GetSingle("X"), info.GetSingle("Y"));
                if (obj is Point) return new Point(info.GetInt32("X"), info.GetInt32("Y"));
                if (obj is Rectangle) return new Rectangle(info.GetInt32("X"), info.GetInt32("Y"), info.GetInt32("W"), info.GetInt32("H"));
                return new Color(info.GetUInt32("C"));
            }
        }

        #endregion
    }
}
