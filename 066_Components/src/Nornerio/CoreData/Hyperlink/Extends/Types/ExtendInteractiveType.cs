using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public static class ExtendInteractiveType {
        /// <summary>
        /// The effect of the same name (a thrown tomato shows the tomato effect); a type without
        /// one shows UnKnown.
        /// </summary>
        public static EffectShowType ToEffectShowType(this InteractiveType type) {
            return Enum.TryParse(type.ToString(), out EffectShowType effect) ? effect : EffectShowType.UnKnown;
        }
    }
}
