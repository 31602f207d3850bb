/*
 * Describes how a character is shown for an event and how it reacts. It holds an interaction kind,
 * hyperlinks for its avatar animation and for clicks, and an entity's appearance, description and
 * button.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerEventCharacter
    {
        [CommField("character/interaction")]
        public CharacterInteraction Interaction;

        [CommField("character/avatar-anim-hyperlink")]
        public IHyperlink AvatarAnimHyperlink;

        [CommField("character/on-click")]
        public IHyperlink OnClick;

        [CommField("character/entity-appearance")]
        public IServerEventButtonAppearance EntityAppearance;

        [CommField("character/entity-description")]
        public string EntityDescription;

        [CommField("character/entity-button")]
        public ServerEventButtonData EntityButton;

        /// <summary>
        /// Each value is tagged with a key under character.interaction/, and the values are
        /// numbered 0 to 5.
        /// </summary>
        public enum CharacterInteraction
        {
            /// <summary>
            /// Default is the member marked UnknownField, and its value 0 is what any unset
            /// CharacterInteraction field holds.
            /// </summary>
            [UnknownField]
            [CommField("character.interaction/default")]
            Default = 0,
            [CommField("character.interaction/big-win")]
            BigWin = 1,
            [CommField("character.interaction/open-door")]
            OpenDoor = 2,
            [CommField("character.interaction/close-door")]
            CloseDoor = 3,
            [CommField("character.interaction/get-prop")]
            GetProp = 4,
            [CommField("character.interaction/use-prop")]
            UseProp = 5,
        }
    }
}
