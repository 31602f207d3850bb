/*
 * Card color modes; Default is zero, the value of any uninitialized CardColor.
 */
using Nornerio.Bamboo.Debug;
using Nornerio.CoreData.Pattern;

namespace Components.Card
{
    public enum CardColor
    {
        Default,
        Highlight,
        Lowlight,
        Maskable,
    }
}
