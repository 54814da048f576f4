/*
 * Places one obstacle sprite on the diamond-shaped SLG map and draws it with a depth value so that
 * overlapping objects stack in the right order. Its screen rectangle is cached: the map turns the
 * grid position into an absolute position, the map's current offset is added, and the sprite
 * origin is subtracted. Each reset recomputes that rectangle. The map and texture are not
 * serialized, so after loading, Rebuild must run before Draw.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Manager;
namespace LORVEVIK.MainGame.SLG
{
    [Serializable]
    public class SLGBarricade
    {
        [NonSerialized]
        private SLGMap map;

        private Vector2 origin;

        private Vector2 absltPos;
        private Vector2 posOffset;
        private Vector2 position;
        private string assetName;

        private Rectangle srcRect;
        private Rectangle desRect;

        [NonSerialized]
        private LORVEVIK.Graphics.TextureSP image;

        public SLGBarricade(SLGMap map, Vector2 origin, Vector2 position, SpriteManager setManager, string assetName)
        {
            this.map = map;
            this.origin = origin;
            this.position = position;
            this.assetName = assetName;
            image = new TextureSP(setManager, assetName);
            // The source size must be read first, because each ResetDesRect call copies its width
            // and height.
            ResetSrcRect();
            ResetAbsolutePosition();        //先绝对位置，再相对偏移
            ResetPositionOffset();
        }
        /// <summary>
        /// Restores the two fields that serialization skips; the cached rectangles keep their
        /// stored values and are not recomputed here.
        /// </summary>
        public void Rebuild(SLGStage currentStage)
        {
            map = currentStage.Map;
            this.image = new TextureSP(SPGame.GlobalSprite, assetName);
        }
        private void ResetAbsolutePosition()
        {
            absltPos = map.GetAbsolutePosition(position);
            ResetDesRect();
        }
        /// <summary>
        /// Public so the owner can re-read the map's offset whenever it changes; the rectangle does
        /// not follow the map by itself.
        /// </summary>
        public void ResetPositionOffset()
        {
            posOffset = map.PosOffset;
            ResetDesRect();
        }


        private void ResetSrcRect()
        {
            srcRect = image.SourceRectangle;
        }

        private void ResetDesRect()
        {
            //根据绝对位置与相对偏移计算而得
            desRect.X = (int)(absltPos.X + posOffset.X - origin.X);
            desRect.Y = (int)(absltPos.Y + posOffset.Y - origin.Y);
            desRect.Width = srcRect.Width;
            desRect.Height = srcRect.Height;
        }

        public void Draw(SLGStage stage)
        {
            //不在屏幕内，不画
            if (desRect.X <= -srcRect.Width
                || desRect.X >= SPGame.RealWidth
                || desRect.Y <= -srcRect.Height
                || desRect.Y >= SPGame.RealHeight)
            {
                return;
            }
            float z;
            float rowDepthStep = 0.05f / map.NumberOfRow;
            float columnDepthStep = 0.05f / map.NumberOfColumn;
            int x = (int)position.X;
            int y = (int)position.Y;
            // Depth starts at 0.43, and the formula splits at the anti-diagonal x + y = columns.
            // On a 10x10 map, (2,3) gives 0.43 + 7*0.005 + 4*0.005/8 = 0.4675, and (5,7) takes the
            // else branch: 0.43 + 7*0.005 + 5*0.005/8 ≈ 0.4681.
            if (x + y < map.NumberOfColumn)     //当位置小于对角线，0.05间距之间均匀划分
            {

                z = 0.43f + (map.NumberOfRow - x - 1) * rowDepthStep + (y + 1) * rowDepthStep / (map.NumberOfColumn - x);
            }
            else                    //当位置越过对角线时,当前x与“列数-当前x-1”的总和为“列数-1”，0.05间距之间划分采用非均匀划分
            {
                z = 0.43f + (y) * columnDepthStep + (map.NumberOfRow - x) * columnDepthStep / (map.NumberOfRow - (map.NumberOfColumn - y - 1));
            }
            //Z轴的深度值保证绘制的前后关系 

            //当处于禁止移动的状态时，半透明
            Color drawColor = Color.White;
            if (stage.CurrentMapState == MapState.barricade)
            {
                // Float components are clamped to 0–1, so this is white at half alpha, used while
                // the map is in the barricade state.
                drawColor = new Color(255f, 255f, 255f, 0.5f);
            }
            image.RenderOnScreen(desRect.X, desRect.Y, drawColor, z);
        }
    }
}
