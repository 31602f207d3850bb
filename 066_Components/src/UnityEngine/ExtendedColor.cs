/*
 * Copies a colour with only its alpha replaced, keeping red, green and blue.
 */
namespace UnityEngine
{
    public static class ExtendedColor
    {
        public static Color WithNewAlpha(this Color c, float a)
        {
            return new Color(c.r, c.g, c.b, a);
        }
    }
}
