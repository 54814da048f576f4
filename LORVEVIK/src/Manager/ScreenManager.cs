/*
 * Holds an ordered list of game screens as an XNA drawable component and drives them every frame.
 * Update walks from the last added screen down to the first, telling each one whether it may still
 * take input and whether it is still uncovered. Draw runs in the opposite order, so later screens
 * land on top. Screens added before Initialize get their content in LoadContent, while those added
 * afterwards load at once in AddScreen.
 */
namespace LORVEVIK.Manager
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Screen;
    using System.Collections.Generic;

    /// <summary>
    /// 界面管理器
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        private MediaLibrary mediaLibrary;

        /// <summary>
        /// 内容加载管理器
        /// </summary>
        private ContentManager content;

        /// <summary>
        /// 获取内容加载管理器
        /// </summary>
        public ContentManager Content
        {
            get
            {
                return this.content;
            }
        }

        /// <summary>
        /// 标识是否初始化
        /// </summary>
        protected bool isInitialized;

        /// <summary>
        /// 界面列表
        /// </summary>
        protected List<GameScreen> screens = new List<GameScreen>();

        /// <summary>
        /// 标识是否开启跟踪打印
        /// </summary>
        protected bool traceEnabled;

        /// <summary>
        /// 获取或设置是否开启跟踪打印
        /// </summary>
        public bool TraceEnabled
        {
            get
            {
                return this.traceEnabled;
            }
            set
            {
                this.traceEnabled = value;
            }
        }

        /// <summary>
        /// 显示字体
        /// </summary>
        public SpriteFont Font
        {
            get;
            set;
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="game">传入游戏类以初始化</param>
        public ScreenManager(Game game)
            : base(game)
        {
            // Registers itself with the game, so XNA calls Initialize, Update and Draw without the
            // caller adding it.
            game.Components.Add(this); 
        }

        /// <summary>
        /// 初始化程序，包括主游戏界面的设置等……
        /// </summary>
        public override void Initialize()
        {
            mediaLibrary = new MediaLibrary();
            Font = SPGame.GlobalSprite.Fonts[0]; //使用全局字体
            base.Initialize();
            // Set only after base.Initialize, which in XNA runs LoadContent, so screens already in
            // the list load there and not again in AddScreen.
            this.isInitialized = true;
        }

        /// <summary>
        /// 加载内容——开启游戏前应被调用
        /// </summary>
        protected override void LoadContent()
        {
            // Uses the game's shared ContentManager rather than creating its own.
            this.content = SPGame.Content;

            foreach (GameScreen screen in this.screens)
            {
                screen.LoadContent();
            }

            base.LoadContent();
        }

        /// <summary>
        /// 卸载内容——关闭游戏前应被调用
        /// </summary>
        protected override void UnloadContent()
        {
            foreach (GameScreen screen in this.screens)
            {
                screen.UnloadContent();
            }
        }

        /// <summary>
        /// 添加界面
        /// </summary>
        /// <param name="newScreen">设置的界面</param>
        public void AddScreen(GameScreen newScreen)
        {
            newScreen.ScreenManager = this;

            //初始化时，初始添加的都应在开始了（无转换过程）
            newScreen.IsExiting = false;

            // Before initialization the screen is only stored in the list, and LoadContent loads
            // it later.
            if (this.isInitialized)
            {
                newScreen.LoadContent();
            }

            this.screens.Add(newScreen);
        }

        /// <summary>
        /// 移除界面
        /// </summary>
        /// <param name="screen">欲移除的界面</param>
        public void RemoveScreen(GameScreen screen)
        {
            // The Count check tests the list, not whether screen is in it, and List.Remove returns
            // false without throwing for a screen that is absent.
            if (this.screens.Count > 0)
            {
                screen.UnloadContent();
            }

            this.screens.Remove(screen);
        }

        /// <summary>
        /// 集成Update方法——共用一次处理需要用到的界面
        /// 与GameScreen的策略配合使用
        /// </summary>
        /// <param name="gameTime">GameTime——发送给界面</param>
        public override void Update(GameTime gameTime)
        {
            bool isInputValid = true;
            bool isVisible = true;

            // Walks from the top screen down. The first screen in TransitionOn or Active gets
            // HandleInput, and input is turned off for all below it. An active screen that is not
            // a popup marks those beneath as hidden. For example, with a game screen under a pause
            // popup, the popup takes input and the game is updated with isVisible true but
            // isInputValid false.
            for (int i = this.screens.Count - 1; i >= 0; i--)
            {
                GameScreen screen = this.screens[i];
                screen.Update(gameTime, isInputValid, isVisible);
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    //第一个界面只被处理一次
                    if (isInputValid)
                    {
                        screen.HandleInput();
                        isInputValid = false;
                    }

                    //透明度界面应允许让下一个界面被处理
                    if (!screen.IsPopup)
                    {
                        isVisible = false;
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// 绘制屏幕
        /// </summary>
        /// <param name="gameTime">GameTime——发送给界面</param>
        public override void Draw(GameTime gameTime)
        {
            if (this.screens.Count > 0)
            {
                // Drawn in list order, so the last added screen is drawn last and appears on top.
                foreach (GameScreen screen in this.screens)
                {
                    screen.Draw(gameTime);
                }
            }

            base.Draw(gameTime);
        }
    }
}
