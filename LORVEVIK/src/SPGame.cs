/*
 * Hosts the XNA game loop and exposes its shared services as static members: two content managers
 * rooted at "Content", the graphics device and manager, the global SpriteManager, the time helper
 * and the FPS display. The constructor builds these and sizes the back buffer from Width and
 * Height. Initialize then creates the global SpriteManager and adds the background and logo
 * screens before base.Initialize, which in XNA calls LoadContent. Each frame updates the sprite
 * manager before the base components, and draws it after clearing to black and before them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using System.Runtime.InteropServices;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Screen;
using LORVEVIK.Helper;
using LORVEVIK.Component;

namespace LORVEVIK
{
    public class SPGame : Game
    {
        #region Game Property
        protected static ContentManager content;
        /// <summary>
        /// Game加载的主体数据
        /// </summary>
        public static ContentManager Content
        {
            get { return content; }
        }

        /// <summary>
        /// A separate ContentManager with the same root, so stage assets can be unloaded without
        /// touching the main content. UnloadContent unloads both.
        /// </summary>
        protected static ContentManager stageContent;
        public static ContentManager StageContent
        {
            get { return stageContent; }
        }

        protected static GraphicsDevice device;
        /// <summary>
        /// 图形显示设备
        /// </summary>
        public static GraphicsDevice Device
        {
            get { return device; }
        }

        protected static GraphicsDeviceManager graphics;
        /// <summary>
        /// 图形显示设备管理器
        /// 可以调整窗口的大小、样式之类的。
        /// </summary>
        public static GraphicsDeviceManager Graphics
        {
            get { return graphics; }
        }

        protected static SpriteBatch spriteBatch;
        #endregion

        #region Window Property
        /// <summary>
        /// Window handle cut to 32 bits. IsWindowActive compares it with the foreground window.
        /// </summary>
        protected static int handle;

        protected static int height;
        /// <summary>
        /// 高度
        /// 仅对最开始有效
        /// </summary>
        public static int Height
        {
            get { return height; }
            set { height = value; }
        }

        protected static int width;
        /// <summary>
        /// 宽度
        /// 仅对最开始有效
        /// </summary>
        public static int Width
        {
            get { return width; }
            set { width = value; }
        }

        protected static int realHeight;
        public static int RealHeight
        {
            get { return realHeight; }
            set { realHeight = value; }
        }

        protected static int realWidth;
        public static int RealWidth
        {
            get { return realWidth; }
            set { realWidth = value; }
        }

        #endregion

        protected static SpriteFont font;

        /// <summary>
        /// 全局精灵绘制控制器
        /// </summary>
        protected static SpriteManager globalSprite;
        public static SpriteManager GlobalSprite
        {
            get { return globalSprite; }
        }

        protected static InputManager input;
        protected static ScreenManager screen;

        /// <summary>
        /// 全局时间管理器
        /// </summary>
        protected static TimeHelper time;
        public static TimeHelper Time
        {
            get { return time; }
        }

        /// <summary>
        /// 全局FPS显示器
        /// </summary>
        protected static FPSDisplayer fpsDisplayer;
        public static FPSDisplayer FPS
        {
            get { return fpsDisplayer; }
        }

        public static bool IsWindowActive
        {
            get
            {
                // Calls the Win32 GetForegroundWindow, so this only works on Windows.
                return handle == GetForegroundWindow().ToInt32();
            }
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        public SPGame()
        {
            graphics = new GraphicsDeviceManager(this);
            content = new ContentManager(this.Services);
            stageContent = new ContentManager(this.Services);
            Content.RootDirectory = "Content";
            StageContent.RootDirectory = "Content";

            Window.Title = "颤抖吧 废怯少女！试玩版 v1.10";

            // unchecked keeps the low 32 bits of the 64-bit handle instead of throwing on
            // overflow.
            handle = unchecked((int)Window.Handle.ToInt64());
            input = new InputManager(this);
            screen = new ScreenManager(this);
            time = new TimeHelper(this);
            fpsDisplayer = new FPSDisplayer(this);

            ConfigManager.StartUp();

            IsMouseVisible = true;

            RealWidth = 1024;
            RealHeight = 768;

            // Width and Height are read after ConfigManager.StartUp, so whatever they hold at that
            // point sizes the back buffer. RealWidth and RealHeight, fixed at 1024 × 768, are not
            // used for it.
            Graphics.PreferredBackBufferWidth = Width;
            Graphics.PreferredBackBufferHeight = Height;

            Graphics.ApplyChanges();
        }
        
        #region Game Initialization
        protected override void Initialize()
        {
            LogHelper.Write("Game Starts!");
            
            device = graphics.GraphicsDevice;
            
            // Must exist before base.Initialize, which triggers LoadContent and its
            // globalSprite.LoadContent call.
            globalSprite = new SpriteManager(content);
            screen.AddScreen(new BackgroundScreen());
            screen.AddScreen(new LogoScreen());

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);
            
            globalSprite.LoadContent();
        }

        protected override void UnloadContent()
        {
            spriteBatch.Dispose();
            globalSprite.Dispose();
            // Both content managers are unloaded after the sprite manager is disposed.
            content.Unload();
            
            stageContent.Unload();
        }
        #endregion

        protected override void Update(GameTime gameTime)
        {
                // Sprites update before the game components and services do.
                GlobalSprite.Update();
                base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clears to black, then draws the global sprites. Anything drawn in base.Draw lands on
            // top of them.
            GraphicsDevice.Clear(Color.Black);
            
            //头部
            {
                GlobalSprite.Draw();
            }
            
            base.Draw(gameTime);
        }
    }
}
