/*
 * Describes a binding by its name, default value and pull group.
 */
namespace Nornerio.CoreData.Pattern
{
    public interface IBindInfo
    {
        string GetBindName();
        object GetDefaultValue();
        PullGroup GetPullGroup();
    }
}
