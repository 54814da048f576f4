/*
 * Runs the shooting section around one Stage built in the constructor, with the numbers the side
 * panel shows. LoadContent creates the loading textures and starts a worker thread that loads the
 * background, the frame texture and the stage's content, then clears backgroundLoading. Update
 * forwards every frame to the stage. Until that flag clears, Draw shows only the loading screen.
 * After that it draws, in a fixed order, black, the stage, the background, the portraits, the
 * power gauge, the status text, the front frame and a fade tied to TransitionPosition.
 * UnloadContent removes the two animated textures and suppresses the finalizer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LORVEVIK.Graphics;
using LORVEVIK.MainGame;
using System.Threading;
using LORVEVIK.Helper;
using LORVEVIK.MainGame.ScriptManager;

namespace LORVEVIK.Screen
{
    class STGScreen : GameScreen
    {
        #region 属性
        /// <summary>
        /// Created in the constructor, so it is non-null from then on; loaded later on the worker
        /// thread.
        /// </summary>
        protected Stage stage;
        protected Difficulty difficulty;
        //STG场景所有的贴图
        protected TextureSP background;
        protected TextureSP blank;

        protected AnimatedTexture loading;

        protected TextureSP stgContent;

        protected TextureSP hpTex;
        protected TextureSP mpTex;
        protected TextureSP wpTex;

        protected TextureSP bossTex;
        protected TextureSP playerTex;

        /// <summary>
        /// Field initializers run before the constructor body and call SPGame.GlobalSprite, so that
        /// sprite must exist when the screen is constructed.
        /// </summary>
        protected TextureSP graceTex = new TextureSP(SPGame.GlobalSprite, "graceNum");
        protected TextureSP graceCover = new TextureSP(SPGame.GlobalSprite, "grace");
        protected AnimatedTexture graceFullTex = new AnimatedTexture(SPGame.GlobalSprite, "graceNumFull", 1, 2, 10);

        /// <summary>
        /// Denominators for the "current/full" panel text, set once in the constructor.
        /// </summary>
        protected int playerFullHP;
        protected int playerFullMP;
        protected int bossFullMP;

        /// <summary>
        /// Written in the constructor and read in Draw; nothing in this class changes it
        /// afterwards, so the boss MP text stays at its starting value here.
        /// </summary>
        protected int bossMP;
        protected int bossMaxHP;

        /// <summary>
        /// Null until the first LoadContent; it guards against starting a second loader.
        /// </summary>
        protected Thread backgroundThread;
        /// <summary>
        /// Written by the worker thread and read by Draw on the game thread.
        /// </summary>
        protected bool backgroundLoading;

        #endregion
        #region 构造方法与析构方法
        /// <summary>
        /// Most values go straight to Stage. bossMaxHP, bossMP and the full values are also kept
        /// here for the panel text. PlayerFullMP is stored as playerFullMP.
        /// </summary>
        public STGScreen(Difficulty diff, string bossName, string barrageName, string playerName, int planeWeapon, int bossCelerity, int planeCelerity, 
            int bossHP, int planeHP, int bossDiff, int planeDiff, List<string> bossCompanions, List<string> playerCompanions, int bossMP, int playerMP, TextureSP bossTex, TextureSP playerTex, int bossMaxHP, int playerFullHP, int bossFullMP, int PlayerFullMP, string bossAssetName, string playerAssetName, int WeaponTime)
        {
            // These durations drive TransitionPosition, which sets every fade alpha in Draw.
            this.TransitionOnTime = TimeSpan.FromSeconds(1.5);
            this.TransitionOffTime = TimeSpan.FromSeconds(1.0);
            
            this.IsPopup = false;

            difficulty = diff;

            this.bossTex = bossTex;
            this.playerTex = playerTex;
            this.playerFullHP = playerFullHP;
            this.bossFullMP = bossFullMP;
            this.playerFullMP = PlayerFullMP;
            this.bossMP = bossMP;
            this.bossMaxHP = bossMaxHP;

            stage = new Stage(this, difficulty, bossName, 
                barrageName, playerName, planeWeapon, bossCelerity, planeCelerity, bossHP, planeHP, bossDiff, planeDiff,bossCompanions,playerCompanions,bossMP,playerMP,bossMaxHP, bossAssetName, playerAssetName, WeaponTime);
        }
        ~STGScreen()
        {
            loading.Remove();
            graceFullTex.Remove();
        }
        #endregion

        public override void LoadContent()
        {
            // Created before the worker starts, so Draw always has these to show while loading.
            loading = new AnimatedTexture(SPGame.GlobalSprite, "loading", 2, 4, 20);
            blank = new TextureSP(SPGame.GlobalSprite, "blank");
            
            // Set before the thread starts, so any Draw from now on shows the loading screen until
            // the worker finishes.
            backgroundLoading = true;
            // Content loads on a worker thread once; later calls to this method start no second
            // thread.
            if (backgroundThread == null)
            {
                backgroundThread = new Thread(BackgroundLoadContent);
                backgroundThread.Start();
            }
        }
        protected void BackgroundLoadContent()
        {
            // Runs on the worker thread, not on the thread that called LoadContent.
            base.LoadContent();

            background = new TextureSP(SPGame.GlobalSprite, "STGBackground");
            stgContent = new TextureSP(SPGame.GlobalSprite, "stgcontent");

            // The stage loads after this screen's own textures, and the flag is cleared only after
            // both.
            stage.LoadContent();

            // Set last so Draw shows the loading screen until every texture and the stage are
            // ready.
            backgroundLoading = false;
        }

        //Update 方法
        public override void Update(GameTime gameTime, bool isInputValid, bool isVisible)
        {
            // The stage is updated whether or not background loading has finished.
            base.Update(gameTime, isInputValid, isVisible);

            if (stage != null)
            {
                stage.Update(gameTime);
            }
        }
        //Draw方法
        public override void Draw(GameTime gameTime)
        {
            // While loading only the loading screen draws, so nothing that the worker is still
            // creating gets touched.
            if (backgroundLoading)
            {
                blank.RenderOnScreen(0, 0, Color.Black);
                // The animated loading texture and the text beside it are placed at fixed screen
                // coordinates.
                loading.ARenderOnScreen(new Point(650, 650));
                SPGame.GlobalSprite.Write("LOADING...", new Vector2(730, 660), Color.White);
                return;
            }

            //添加了这个之后,由于渐变的话,大概是全黑了1/2或1/3的时间之后,直接变成黑屏了.
            base.Draw(gameTime);

            if (stage != null)
            {
                // Black under the stage while the transition is less than half done; after that
                // alpha falls to 0.
                blank.RenderOnScreen(0, 0, ColorHelper.ApplyAlphaToColor(Color.Black, ((1 - TransitionPosition) > 0.5) ? (1 - TransitionPosition) : 0));
            }
            /*  黑屏 -> background -> stg -> 遮罩 
             */
            if (stage != null)
                stage.Draw(gameTime);

            //直接命令反应图片,DrawonScreeen一定要在stgContent坐标之前,因为鼠标经过的话,会影响后置图片

            //显示底层图片

            if (stage != null)
                background.RenderOnScreen(0,0, ColorHelper.ApplyAlphaToColor(Color.White, ((1 - TransitionPosition) > 0.5) ? (1 - TransitionPosition) : 0));
         
            // Portraits are the textures passed to the constructor, drawn on every frame once
            // loading is done.
            bossTex.RenderOnScreen(new Point(700, 40));
            playerTex.RenderOnScreen(new Point(700, 440));

           //显示COVER图片
            if (Player.powerNum > Player.powerFullNum) { Player.powerNum = Player.powerFullNum; }

            // Partial gauge grows up from y 688, at most 646 high; at 40% it is 258 px high and
            // shifts red to green. If powerNum and powerFullNum are integers the ratio drops to 0
            // until full.
            if (stage.CurrentPlayer.isPowerRedouble == false && Player.powerNum != Player.powerFullNum)
             graceTex.RenderOnScreen(new Rectangle(651, 688 - (int)((Player.powerNum / Player.powerFullNum) * 646), graceTex.Width, (int)((Player.powerNum / Player.powerFullNum) * 646)), new Rectangle(0, 0, graceTex.Width, graceTex.Height), new Color((float) (1D * (Player.powerNum / Player.powerFullNum)), (float)(1D - 1D * (Player.powerNum / Player.powerFullNum)), 0F));
            else if (Player.powerNum == Player.powerFullNum && stage.CurrentPlayer.isPowerRedouble == false)
                graceFullTex.ARenderOnScreen(new Rectangle(651, 42, graceTex.Width, 646), Color.White);
            else
                graceFullTex.ARenderOnScreen(new Rectangle(651, 688 - (int)((1 - ((TimeHelper.TotalGameTimeMs - stage.CurrentPlayer.powerRedoubleBeginTimeMs)/6000.0)) * 646), graceTex.Width, (int)((1 - ((TimeHelper.TotalGameTimeMs - stage.CurrentPlayer.powerRedoubleBeginTimeMs)/6000.0)) * 646)), Color.White);
            // Drawn after the gauge at the origin, at its own size.
            graceCover.RenderOnScreen(new Point(0, 0));

            // Lives are shown multiplied by 100.
            int lifeLeft = Player.lives*100;
            // For example, 3 lives show as "300".
            string life = lifeLeft.ToString();
            // Player values read live from the stage each frame, shown as "current/full".
            string playerMP = stage.Player.MP.ToString() + "/" + playerFullMP.ToString();
            string playerHP = stage.Player.planeHP.ToString() + "/" + playerFullHP.ToString();
            // Boss HP is cast to int before printing, so fractions are dropped.
            SPGame.GlobalSprite.Write("" + (int)Boss.bossHP + "" + "/" + "" + bossMaxHP, new Vector2(760, 246), Color.Yellow, 0.5f, 0f);
            SPGame.GlobalSprite.Write("" + bossMP + "" + "/" + "" + bossFullMP, new Vector2(760, 272), Color.Yellow, 0.5f, 0f);
            // Shown as bossDurable divided by 100 and truncated: 2550 prints as 25.
            SPGame.GlobalSprite.Write("" + (int)(Boss.bossDurable/100), new Vector2(760, 300), Color.Yellow, 0.5f, 0f);
            SPGame.GlobalSprite.Write("" + playerHP, new Vector2(760, 648), Color.Yellow, 0.5f, 0f);
            SPGame.GlobalSprite.Write("" + playerMP, new Vector2(760, 674), Color.Yellow, 0.5f, 0f);
            SPGame.GlobalSprite.Write("" + life, new Vector2(760, 702), Color.Yellow, 0.5f, 0f);
            // Writes each name three times, an enlarged colored layer, a black shadow offset by
            // one pixel and a white top layer.
            SPGame.GlobalSprite.Write(stage.playerChineseName, new Vector2(850, 580), Color.Violet, 1.2f, 0f);
            SPGame.GlobalSprite.Write(stage.playerChineseName, new Vector2(851, 581), Color.Black, 1f, 0f);
            SPGame.GlobalSprite.Write(stage.playerChineseName, new Vector2(850, 580), Color.White, 1f, 0f);
            SPGame.GlobalSprite.Write(stage.bossChineseName, new Vector2(850, 180), Color.Pink, 1.2f, 0f);
            SPGame.GlobalSprite.Write(stage.bossChineseName, new Vector2(851, 181), Color.Black, 1f, 0f);
            SPGame.GlobalSprite.Write(stage.bossChineseName, new Vector2(850, 180), Color.White, 1f, 0f);

            //显示前置图片
            stgContent.RenderOnScreen(0, 0);
            // Fades to black as TransitionPosition rises; alpha reaches 1 at one quarter of the
            // way.
            blank.RenderOnScreen(0, 0, ColorHelper.ApplyAlphaToColor(Color.Black, 4*TransitionPosition));
        }
        /// <summary>
        /// Removes the same two textures the finalizer would, then suppresses it so they are not
        /// removed twice.
        /// </summary>
        public override void UnloadContent()
        {
            // The finalizer is suppressed once content is unloaded, so its removals run here.
            loading.Remove();
            graceFullTex.Remove();
            GC.SuppressFinalize(this);
        }
    }
}
