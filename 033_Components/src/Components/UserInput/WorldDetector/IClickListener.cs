/*
 * OnClick takes world input data and returns a bool to its caller.
 */
namespace Components.UserInput.WorldDetector
{
    public interface IClickListener
    {
        bool OnClick(WorldInputData data);
    }
}
