/*
 * Two card sizes, with Normal as the zero default.
 */
namespace Components.Card
{
    public enum ZiPaiCardSize
    {
        Normal,
        Small,
    }
}
