/*
 * Extends ServerEventData with one ServerEventCharacter field, tagged event/character.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends {
    public class ServerDeskCharacterEventData : ServerEventData {
        [CommField("event/character")]
        public ServerEventCharacter Character;
    }
}
