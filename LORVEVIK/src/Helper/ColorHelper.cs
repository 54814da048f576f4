using Microsoft.Xna.Framework;

namespace LORVEVIK.Helper
{
    /// <summary>
    /// Fades for the premultiplied-alpha sprite batch: every channel is scaled by alpha, which is
    /// clamped to 0..1.
    /// </summary>
    public static class ColorHelper
    {
        public static Color AlphaColor(Color color, float alpha)
        {
            return color * MathHelper.Clamp(alpha, 0f, 1f);
        }

        public static Color ApplyAlphaToColor(Color color, float alpha)
        {
            return AlphaColor(color, alpha);
        }
    }
}
