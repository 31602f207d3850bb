/*
 * Internal drop zone for props that reports a user name.
 */
namespace Components.Prop.View
{
    internal interface IDropPropZone
    {
        string GetUserName();
    }
}
