using System;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// Item window shown for FrontObject.ItemList. The stage holds no items, so the list is empty;
    /// B closes it.
    /// </summary>
    class ItemMenu : Menu
    {
        protected Vector2 exactPosition;

        protected TextureSP menuBackground;

        public ItemMenu()
            : base()
        {
            maxContent = 0;
            position = Vector2.Zero;
            exactPosition = new Vector2(171, 147);
            transitionOnTime = TimeSpan.FromSeconds(0.2f);
            transitionOffTime = TimeSpan.FromSeconds(0.2f);
        }

        public void LoadContent()
        {
            menuBackground = new TextureSP(SPGame.GlobalSprite, "vsbackground");
        }

        public void Update(SLGStage stage)
        {
            base.Update(stage);
        }

        public override void Draw(SLGStage stage)
        {
            base.Draw(stage);

            if (state == UIState.Hidden)
                return;

            menuBackground.RenderOnScreen(0, 0, alphaColor, 0.49999f);
            // Title with a shadow, as in the sibling menus.
            SPGame.GlobalSprite.Write("物品", exactPosition + new Vector2(-5, -95), alphaColor, 1.5f, 0.4999999f);
            SPGame.GlobalSprite.Write("物品", exactPosition + new Vector2(0, -90), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1.5f, 0.499999f);
        }
    }
}
