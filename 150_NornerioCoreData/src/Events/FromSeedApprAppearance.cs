/*
 * A button appearance with no members of its own, combining PropertyAppearance with
 * IServerEventButtonAppearance.
 */
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events {
    public class FromSeedApprAppearance : PropertyAppearance, IServerEventButtonAppearance {
    }
}
