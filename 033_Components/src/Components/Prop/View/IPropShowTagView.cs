/*
 * Contract for a view that redraws itself from a PropAndRewardObject.
 */
namespace Components.Prop.View
{
    public interface IPropShowTagView
    {
        void RefreshViewIn(PropAndRewardObject obj);
    }
}
