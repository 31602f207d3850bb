/*
 * Showcase model for property seeds that also carries a seed showcase type.
 */
using Components.UI.Showcase;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using ViewComponents.Data;

namespace Components.Prop
{
    public class SeedShowcaseModel : ShowcaseModel<PropertySeed>
    {
        public SeedShowcaseType SeedShowcaseType;
    }
}
