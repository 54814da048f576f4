using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Manager;
using System.IO;
using LORVEVIK.Helper;
using LORVEVIK.MainGame;

namespace LORVEVIK.Screen
{
    public class MainMenuScreen : MenuScreen
    {
        #region texture

        protected ScreenManager screenManager;
        protected TextureSP background;
        protected TextureSP blank;
        #endregion

        #region Initialization


        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen() : base("Main")
        {
            // Create our menu entries.
            MenuEntry continueGameMenuEntry = new MenuEntry("继续游戏");
            MenuEntry startGameMenuEntry = new MenuEntry("开始游戏");
            MenuEntry exitGameMenuEntry = new MenuEntry("退出游戏");

            // Hook up menu event handlers.
            continueGameMenuEntry.Selected += ContinueGameMenuEntrySelected;
            startGameMenuEntry.Selected += StartGameMenuEntrySelected;
            exitGameMenuEntry.Selected += ExitGameSelected;

            // With no interrupt save, "continue" is disabled and the cursor starts on "start game"
            // instead.
            if (!File.Exists(SLGScreen.SaveFilename))
            {
                continueGameMenuEntry.Disabled = true;
                selectedEntry++;
            }
            // Add entries to the menu.
            MenuEntries.Add(continueGameMenuEntry);
            MenuEntries.Add(startGameMenuEntry);
            MenuEntries.Add(exitGameMenuEntry);
        }


        #endregion

        #region Load texture

        public override void LoadContent()
        {
            base.LoadContent();          
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
            background = new TextureSP(SPGame.GlobalSprite, "background");
        }

        #endregion


        #region Music,Sound and Stage

        protected void ContinueGameMenuEntrySelected(object sender, System.EventArgs e)
        {
            // The difficulty given here is not used: the saved stage keeps the one it was played
            // on.
            ScreenManager.AddScreen(new SLGScreen(true,Difficulty.Easy));
        }

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        protected void StartGameMenuEntrySelected(object sender, System.EventArgs e)
        {
            ScreenManager.AddScreen(new StartNewDifficulty());
        }

        /// <summary>
        /// This handler is not wired to any entry in the constructor.
        /// </summary>
        protected void ChallengeMenuEntrySelected(object sender, System.EventArgs e)
        {
            ScreenManager.AddScreen(new EndingScreen(Difficulty.Lunatic));
        }        

        /// <summary>
        /// Event handler for when the Exit menu entry is selected.
        /// </summary>
        protected void ExitGameSelected(object sender, System.EventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        /// <summary>
        /// Left empty so that cancel on the main menu does nothing instead of closing it.
        /// </summary>
        protected override void OnCancel()
        {
        }

        #endregion

        #region Update and Render

        /// <summary>
        /// Updates the state of the game.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="isInputValid"></param>
        public override void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            // The save file is checked every frame, so the continue entry updates when a save is
            // created or deleted while the menu is open.
            if (!File.Exists(SLGScreen.SaveFilename))
            {
                MenuEntries[0].Disabled = true;
            }
            else
                MenuEntries[0].Disabled = false;
            // Music is restarted only while this screen is active, so an overlaid screen can play
            // its own track.
            if (ScreenState == ScreenState.Active)
            {
                BGMManager.PlayBG(BGMManager.Tracks.RALROTOR_01);
            }
            base.Update(gameTime, isInputValid, isVisible);
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Draw(GameTime gameTime)
        {
            background.RenderOnScreen(0,
                                      0,
                                      ColorHelper.AlphaColor(Color.White,
                                                             1.0f - TransitionPosition));
            base.Draw(gameTime);            
        }

        #endregion
    }
}
