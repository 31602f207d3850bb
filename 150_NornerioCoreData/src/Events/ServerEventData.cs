/*
 * The base event record that ServerBigWinEventData and ServerDeskCharacterEventData extend. It
 * gathers the event's type and effect type, its message and titles, hyperlinks for where it comes
 * from and where it points, a ServerEventShowData for how it is displayed and a
 * ServerEventInteractionData for its buttons. After these come arrays of triggers and hyperlinks
 * to run on receipt and on sync, plus id arrays for props, seeds and tasks. Every member is a
 * public field with no logic, so any of them stays null or default unless whatever fills the
 * object sets it.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events {
    public class ServerEventData : IServerEvent {
        [CommField("event/type")]
        public ServerEventType Type;

        [CommField("event/effect-type")]
        public ServerEventEffectType EffectType;

        [CommField("event/message")]
        public string Message;

        [CommField("event/from")]
        public IHyperlink From;
        
        [CommField("event/location")]
        public IHyperlink Location;
        
        [CommField("event/title")]
        public string Title;
        
        [CommField("event/sub-title")]
        public string SubTitle;
        
        [CommField("event/tag")]
        public string Tag;

        [CommField("event/url")]
        public string Url;

        [CommField("event/show")]
        public ServerEventShowData Show;

        [CommField("event/interaction")]
        public ServerEventInteractionData Interaction;
        
        [CommField("event/triggers")]
        public HyperlinkTrigger[] HyperlinkTriggers;
        
        [CommField("event/when-received")]
        public IHyperlink[] WhenReceived;
        
        [CommField("event/sync")]
        public IHyperlink[] Sync;
        
        [CommField("event/prop-ids")]
        public string[] PropIds;
        
        [CommField("event/seed-ids")]
        public string[] SeedIds;
        
        [CommField("event/task-ids")]
        public string[] TaskIds;
        
        [CommField("event/statistic-id")]
        public string StatisticId;
    }
}
