/*
 * Describes one button of a server event: its title and description, the IHyperlink run on click,
 * two flags for holding the event and the pip on click, and the looks of the button and of its
 * description. Appearance takes any IServerEventButtonAppearance, such as OriginalAppearance,
 * FromSeedAppearance or FromSeedApprAppearance.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events {
    public class ServerEventButtonData {
        [CommField("button/title")]
        public string Title;
        
        [CommField("button/description")]
        public string Description;
        
        [CommField("button/on-click")]
        public IHyperlink OnClick;
        
        [CommField("button/hold-event-when-click")]
        public bool IsHoldEventWhenClick;
        
        [CommField("button/hold-pip-when-click")]
        public bool IsHoldPipWhenClick;
        
        [CommField("button/appearance")]
        public IServerEventButtonAppearance Appearance;
        
        [CommField("button/description-appearance")]
        public PropertyAppearance DescriptionAppearance;
    }
}
