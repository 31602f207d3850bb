/*
 * Carries a username and seed id so the topic subscriber can push that prop.
 */
namespace Components.LocalEventSystem
{
    public class GeneratePropEvent
    {
        public readonly string Username;
        public readonly string SeedId;

        public GeneratePropEvent(string username, string seedId)
        {
            Username = username;
            SeedId = seedId;
        }
    }
}
