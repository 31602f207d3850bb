/*
 * Lists the input fields for an event. Each ServerInputItem gives a key, a title, a placeholder
 * and a verify string, all plain text under input/ keys.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerInputEventData : ServerEventData
    {
        [CommField("event/inputs")]
        public ServerInputItem[] Inputs;
    }

    public class ServerInputItem
    {
        [CommField("input/key")]
        public string Key;
        [CommField("input/title")] 
        public string Title;
        [CommField("input/placeholder")]
        public string Placeholder;
        [CommField("input/verify")] 
        public string Verify;
    }
}
