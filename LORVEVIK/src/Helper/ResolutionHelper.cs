/*
 * Rescales a rectangle laid out for the 960*540 base by the ratio SPGame.Height /
 * SPGame.RealHeight, through one static method that holds no state.
 */
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace LORVEVIK.Helper
{
    /// <summary>
    /// 分辨率帮助器
    /// </summary>
    public sealed class ResolutionHelper
    {
        /// <summary>
        /// 以960*540作为基础值的矩形，将根据高度屏幕实际尺寸的比值返回一个新矩形值
        /// </summary>
        public static Rectangle DisplayRect(Rectangle renderRect)
        {
            // The arithmetic is integer and multiplies before dividing, so X 100 with Height 540
            // and RealHeight 1080 gives 54000 / 1080 = 50, and any remainder is truncated.
            return new Rectangle(
                        renderRect.X * SPGame.Height / SPGame.RealHeight,
                        renderRect.Y * SPGame.Height / SPGame.RealHeight,
                        renderRect.Width * SPGame.Height / SPGame.RealHeight,
                        renderRect.Height * SPGame.Height / SPGame.RealHeight 
                        );
        }   
    }
}
