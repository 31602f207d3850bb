/*
 * A button appearance holding seven colors as plain strings: five for the button's interaction
 * states and two for the top and bottom of the title. All are tagged under the interaction
 * namespace, and nothing here parses or checks the strings.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events {
    public class OriginalAppearance : IServerEventButtonAppearance {
        [CommField("interaction/color")]
        public string Color;
        
        [CommField("interaction/highlighted-color")]
        public string HighlightedColor;
        
        [CommField("interaction/pressed-color")]
        public string PressedColor;
        
        [CommField("interaction/selected-color")]
        public string SelectedColor;
        
        [CommField("interaction/disabled-color")]
        public string DisabledColor;
        
        [CommField("interaction/title-color-top")]
        public string TitleColorTop;

        [CommField("interaction/title-color-bottom")]
        public string TitleColorBottom;
    }
}
