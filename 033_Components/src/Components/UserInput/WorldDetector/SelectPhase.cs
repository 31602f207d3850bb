/*
 * Selection phases; Null comes first, so it is the enum's default value.
 */
namespace Components.UserInput.WorldDetector
{
    public enum SelectPhase
    {
        Null,
        Begin,
        Selecting,
        End
    }
}
