/*
 * Draws one full-screen overlay whose text depends on stage.Front: game over, win, or the exit,
 * end-phase and interrupt prompts. State, alpha, alphaColor and the transitions come from the Menu
 * base class, which receives every Update and Draw call first. LoadContent creates the background
 * texture, so it must run before the first Draw that is not hidden. All text is placed relative to
 * exactPosition.
 */
#region using

using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using LORVEVIK.Helper;

#endregion

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// 游戏失败胜利菜单
    /// </summary>
    class GameOverMenu : Menu
    {
        List<SLGWeapon> weaponList;             //武器列表
        /// <summary>
        /// Text anchor point: titles are drawn at +(150, -100) = (517, 202) and prompts at +(150,
        /// 50) = (517, 352).
        /// </summary>
        protected Vector2 exactPosition;        //起始点
        protected TextureSP menuBackground;     //菜单背景图
        protected TextureSP contentBackground;  //单项背景图
        protected TextureSP midLine;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GameOverMenu()
        {
            maxContent = 0;
            this.position = Vector2.Zero;
            //绝对位置
            this.exactPosition = new Vector2(367, 302);
            this.ConstructMenu();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void ConstructMenu()
        {
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        public void LoadContent()
        {
            // The background texture stays null until this runs, and Draw dereferences it whenever
            // the menu is not hidden.
            this.menuBackground = new TextureSP(SPGame.GlobalSprite, "exitconfirm");
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update(SLGStage stage)
        {
            // Delegates fully to Menu.Update; this class adds no input handling of its own.
            base.Update(stage);
        }

        /// <summary>
        /// 绘制
        /// </summary>
        public void Draw(SLGStage stage)
        {
            // The base Draw runs before the Hidden check, so it is called even when this menu
            // draws nothing.
            base.Draw(stage);

            if (state == UIState.Hidden)
                return;

            //绘制菜单背景
            this.menuBackground.RenderOnScreen(0, 0, alphaColor,0.499999f);

            // Each Front value is tested separately, and since Front holds one value at a time, at
            // most one block draws. The title is written twice at the same point in two reds, with
            // the numeric arguments differing slightly between the passes.
            if (stage.Front == FrontObject.GameOver)
            {
                SPGame.GlobalSprite.WriteCentered("GAME OVER", exactPosition + new Vector2(150, -100), ColorHelper.AlphaColor(Color.Red, alpha),1.9f,0.5f);
                SPGame.GlobalSprite.WriteCentered("GAME OVER", exactPosition + new Vector2(150, -100), ColorHelper.AlphaColor(Color.DarkRed, alpha), 2.0f, 0.4999999f);

                SPGame.GlobalSprite.WriteCentered("重新挑战本关？", exactPosition + new Vector2(150, 50), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1,0.4999999f);
                
            }
             if (stage.Front == FrontObject.GameWin)
            {
                // The first WINNER pass uses plain LightPink without alpha, so unlike the other
                // text it does not fade with the transition.
                SPGame.GlobalSprite.WriteCentered("WINNER!!", exactPosition + new Vector2(150, -100), Color.LightPink, 1.9f,0.5f);
                SPGame.GlobalSprite.WriteCentered("WINNER!!", exactPosition + new Vector2(150, -100), ColorHelper.AlphaColor(Color.Red, alpha), 2.0f, 0.4999999f);
                SPGame.GlobalSprite.WriteCentered("继续", exactPosition + new Vector2(150, 50), ColorHelper.AlphaColor(Color.SaddleBrown, alpha),1,0.4999999f);
            }

            // The confirmation prompts draw no title, only one line at the prompt position.
            if (stage.Front == FrontObject.ExitConfirm)
            {
                SPGame.GlobalSprite.WriteCentered("退出到主菜单？", exactPosition + new Vector2(150, 50), ColorHelper.AlphaColor(Color.SaddleBrown, alpha),1,0.4999999f);
            }

            if (stage.Front == FrontObject.EndPhaseConfirm)
            {
                SPGame.GlobalSprite.WriteCentered("结束回合？", exactPosition + new Vector2(150, 50), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1, 0.4999999f);
            }
            if (stage.Front == FrontObject.InterruptConfirm)
            {
                // The embedded newline splits the interrupt prompt onto two lines.
                SPGame.GlobalSprite.WriteCentered("中断保存并\n退出到主菜单？", exactPosition + new Vector2(150, 50), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1, 0.4999999f);
            }

        }

    }
}
