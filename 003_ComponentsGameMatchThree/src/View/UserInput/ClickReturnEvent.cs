/*
 * Empty message published by ReturnView when its button is clicked.
 */
namespace Components.Game.MatchThree.View.UserInput
{
    public class ClickReturnEvent
    {

    }
}
