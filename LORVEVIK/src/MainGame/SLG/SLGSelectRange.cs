/*
 * Places one textured marker on the SLG map. The constructor turns a grid position into an
 * absolute point through the map, adds the map's scroll offset and subtracts a fixed origin to
 * build a destination rectangle. Draw renders the texture there only when that rectangle overlaps
 * the screen. Rebuild restores the map and texture fields that serialization skips.
 * SetAbsolutePosition and SetPositionOffset must be called again whenever the map moves, so that
 * the rectangle follows it.
 */
namespace LORVEVIK.MainGame.SLG
{
    using Graphics;
    using Microsoft.Xna.Framework;
    using Manager;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 地图标记
    /// </summary>
    [Serializable]
    public class SLGSelectRange
    {
        [NonSerialized]
        protected SLGMap map;
        protected Vector2 origin;
        protected Vector2 absltPos;
        protected Vector2 posOffset;
        protected Vector2 position;
        protected Rectangle srcRect;
        protected Rectangle desRect;
        [NonSerialized]
        protected TextureSP image;
        protected string assetName;

        /// <summary>
        /// 获取地图标记的位置
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return this.position;
            }
        }

        public SLGSelectRange(
            SLGMap setMap,
            Vector2 position,
            SpriteManager setManager,
            string assetName)
        {
            this.map = setMap;
            this.position = position;
            // Origin (0, 35) lifts the drawn rectangle 35 pixels above the map point, because
            // ResetDesRect subtracts it from both coordinates.
            this.origin = new Vector2(0, 35f);

            this.assetName = assetName;

            this.image = new TextureSP(setManager, assetName);

            // Order matters here: ResetSrcRect must run before the two position setters, because
            // ResetDesRect copies its width and height from srcRect.
            this.ResetSrcRect();
            this.SetAbsolutePosition();
            this.SetPositionOffset();
        }

        /// <summary>
        /// Re-creates only the two NonSerialized fields, from the stage's map and the global sprite
        /// manager; positions, offsets and rectangles come back from serialized state.
        /// </summary>
        public void Rebuild(SLGStage currentStage)
        {
            this.map = currentStage.Map;
            this.image = new TextureSP(SPGame.GlobalSprite, this.assetName);
        }

        public void SetAbsolutePosition()
        {
            this.absltPos = this.map.GetAbsolutePosition(this.position);
            this.ResetDesRect();
        }

        public void SetPositionOffset()
        {
            this.posOffset = this.map.PosOffset;
            this.ResetDesRect();
        }

        protected void ResetSrcRect()
        {
            this.srcRect = this.image.SourceRectangle;
        }

        protected void ResetDesRect()
        {
            // Example: absltPos (100, 200), posOffset (10, -20) and origin (0, 35) give X = 110
            // and Y = 145; the int cast truncates any fraction toward zero.
            this.desRect.X = (int)(this.absltPos.X + this.posOffset.X - this.origin.X);
            this.desRect.Y = (int)(this.absltPos.Y + this.posOffset.Y - this.origin.Y);
            this.desRect.Width = this.srcRect.Width;
            this.desRect.Height = this.srcRect.Height;
        }

        public void Draw(float depth)
        {
            // The marker is drawn only when the rectangle's right edge is past 0 and its left edge
            // is before RealWidth, and likewise vertically, so a fully off-screen marker costs no
            // render call.
            if (this.desRect.X > -this.srcRect.Width && this.desRect.X < SPGame.RealWidth 
                && this.desRect.Y > -this.srcRect.Height && this.desRect.Y < SPGame.RealHeight)
            {
                this.image.RenderOnScreen(this.desRect, this.srcRect, depth);
            }
        }
    }
}
