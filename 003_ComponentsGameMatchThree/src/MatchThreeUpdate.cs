/*
 * Holds a single float DeltaTime value set by its constructor.
 */
namespace Components.Game.MatchThree
{
    public class MatchThreeUpdate
    {
        public float DeltaTime;
        public MatchThreeUpdate(float deltaTime)
        {
            DeltaTime = deltaTime;
        }
    }
}
