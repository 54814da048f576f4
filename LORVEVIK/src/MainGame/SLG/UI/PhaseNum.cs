/*
 * Shows the current stage phase number over a full-screen "phasenum" background. Menu handles
 * fading, and this class sets 0.4 s for both fading in and fading out. LoadContent must run before
 * the first visible Draw, because Draw uses the background it creates.
 */
#region using

using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using LORVEVIK.Helper;

#endregion

namespace LORVEVIK.MainGame.SLG.UI
{
    class PhaseNum :Menu
    {
        List<SLGWeapon> weaponList;             //武器列表
        protected Vector2 exactPosition;        //起始点
        protected TextureSP menuBackground;     //菜单背景图

        /// <summary>
        /// 构造函数
        /// </summary>
        public PhaseNum()
        {
            maxContent = 0;
            this.position = Vector2.Zero;
            //绝对位置
            this.exactPosition = new Vector2(800, 20);
            // Sets both transition lengths to 0.4 seconds, so the banner fades in and out
            // symmetrically.
            this.TransitionOffTime = TimeSpan.FromSeconds(0.4);
            this.TransitionOnTime= TimeSpan.FromSeconds(0.4);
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
            this.menuBackground = new TextureSP(SPGame.GlobalSprite, "phasenum");
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update(SLGStage stage)
        {
            base.Update(stage);

        }

        /// <summary>
        /// 绘制
        /// </summary>
        public void Draw(SLGStage stage)
        {
            base.Draw(stage);

            // Returns after base.Draw while hidden, so neither the background nor the number is
            // drawn.
            if (state == UIState.Hidden)
                return;

            //绘制菜单背景
            this.menuBackground.RenderOnScreen(0, 0, alphaColor,0.499999f);
            // Places the number at (800, 20) + (80, 20) = (880, 40) and fades its yellow with the
            // menu's alpha.
            SPGame.GlobalSprite.WriteCentered(stage.PhaseNum.ToString(), exactPosition + new Vector2(80, 20), ColorHelper.AlphaColor(Color.Yellow, alpha),1.2f,0.5f);

        }

    }
}
