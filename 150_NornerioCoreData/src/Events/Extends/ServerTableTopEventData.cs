/*
 * Adds a message colour and a background colour, both as strings, to a ServerEventData.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends
{
    public class ServerTableTopEventData : ServerEventData
    {
        [CommField("event/message-color")] public string MessageColor;
        [CommField("event/background-color")] public string BackgroundColor;
    }
}
