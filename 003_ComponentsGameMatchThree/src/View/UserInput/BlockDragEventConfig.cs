/*
 * Message that enables or disables block dragging and the restart button.
 */
namespace Components.Game.MatchThree.View.UserInput
{
    public class BlockDragEventConfig
    {
        public bool CanDrag;
    }
}
