/*
 * Shows the current frame rate as text in a chosen screen corner. The constructor registers the
 * component with the game and creates its own TimeHelper. Update refreshes the shown value from
 * TimeHelper.FramesPerSecond only after at least one unit of LiveTime has passed since the last
 * refresh. Draw formats that value and offsets it from the corner by half its measured size.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.Component
{
    public class FPSDisplayer : DrawableGameComponent
    {
        //记录了此帧的帧率
        private double fps;
        //时间帮助类
        private TimeHelper time;
        //记录上一帧的时间
        private double lastTime;

        //是否展示帧率
        public bool isDisplayed = true;
        //FPS帧率展示位置
        public FPSLocation location = FPSLocation.RightBottom;
        //默认构造方法
        public FPSDisplayer(Game game)
            : base(game)
        {
            // Because the component adds itself here, constructing it is enough for the game to
            // call its Initialize, Update and Draw.
            game.Components.Add(this);
            time = new TimeHelper(game);
        }
        //重写初始化方法
        public override void Initialize()
        {
            lastTime = 0;
            fps = 60;

            base.Initialize();
        }
        //重写的更新函数
        public override void Update(GameTime gameTime)
        {
            // Example: with lastTime 3.0 there is no refresh while LiveTime is 3.98, but at 4.01
            // fps is resampled and lastTime becomes 4.01, so the text changes at most about once
            // per unit.
            if ((time.LiveTime - lastTime) >= 1)
            {
                fps = TimeHelper.FramesPerSecond;
                lastTime = time.LiveTime;
            }
            base.Update(gameTime);
        }
        //重写绘制方法
        public override void Draw(GameTime gameTime)
        {
            if (isDisplayed)
            {
                // "f1" keeps one decimal, so 59.96 is shown as 60.0.
                string str = fps.ToString("f1");
                str = "帧率：" + str + " fps";

                Vector2 pos = Vector2.Zero;
                switch (location)
                {
                    case FPSLocation.LeftTop:
                        pos = new Vector2(0, 0);
                        break;
                    case FPSLocation.LeftBottom:
                        pos = new Vector2(0, SPGame.RealHeight - 0.5f * SPGame.GlobalSprite.Fonts[0].MeasureString(str).Y);
                        break;
                    case FPSLocation.RightTop:
                        pos = new Vector2(SPGame.RealWidth - 0.5f * SPGame.GlobalSprite.Fonts[0].MeasureString(str).X, 0);
                        break;
                    case FPSLocation.RightBottom:
                        // Example: a string measuring 200 by 40 starts at (RealWidth - 100,
                        // RealHeight - 20).
                        pos = new Vector2(SPGame.RealWidth, SPGame.RealHeight) - 0.5f * SPGame.GlobalSprite.Fonts[0].MeasureString(str);
                        break;
                }
                SPGame.GlobalSprite.Write(str, pos, Color.Wheat, 0.5f, 1f);
            }

            base.Draw(gameTime);
        }
    }
}
