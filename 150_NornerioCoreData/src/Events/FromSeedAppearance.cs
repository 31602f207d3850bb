/*
 * A button appearance that carries only a seed id, tagged seed/id.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events {
    public class FromSeedAppearance : IServerEventButtonAppearance {
        [CommField("seed/id")]
        public string SeedId;
    }
}
