/*
 * Base for the legacy events here, holding the event name, user name and app name under event/
 * keys.
 */
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    [ExcludeFromCodeCoverage]
    public class ServerEvent 
    {
 
        [CommField("event/name")]
        public string eventName;

       [CommField("event/username")]
        public string eventUserName;

        [CommField("event/app-name")]
        public string eventAppName;

        public override string ToString()
        {
            // Concatenation turns a null field into empty text, so an unset event prints as
            // "[eventName:, eventUserName:, eventAppName:]".
            return "[eventName:" + eventName + ", eventUserName:" + eventUserName +
                   ", eventAppName:" + eventAppName + "]";
        }
    }
}
