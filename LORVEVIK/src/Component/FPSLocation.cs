/*
 * Enumerates the four screen corners, right or left paired with top or bottom, as placement
 * choices.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LORVEVIK.Component
{
    public enum FPSLocation
    {
        RightTop,
        RightBottom,
        LeftTop,
        LeftBottom
    }
}
