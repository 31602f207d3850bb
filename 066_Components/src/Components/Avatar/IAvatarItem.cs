/*
 * An avatar part keyed by category and character, with emptiness and combined-id queries.
 */
namespace Components.Avatar
{
    public interface IAvatarItem
    {
        AvatarCategory category { get; }

        AvatarCharacter character { get; }

        bool GetIsEmpty();

        string GetCombineId();
    }
}
