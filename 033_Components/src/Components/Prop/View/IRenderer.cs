/*
 * Three renderer contracts, each updating visuals from one kind of data: an appearance, a property
 * or a reward.
 */
using Nornerio.CoreData.Prop;

namespace Components.Prop.View
{
    public interface IApprRenderer
    {
        void UpdateAppr(PropertyAppearance appr);
    }

    public interface IPropRenderer
    {
        void UpdatePropAppr(Property prop);
    }

    public interface IRewardRenderer
    {
        void UpdateRewardAppr(PropertyReward reward);
    }
}
