/*
 * Lists login user kinds and network kinds, each member tagged with a CommField key.
 */
using Nornerio.CoreData.Pattern;

namespace Components.TopicApp.Data
{
    public enum LoginUserType
    {
        [CommField("default-user")]
        DefaultUser = 0,
        [CommField("switch-user")]
        SwitchUser = 1
    }

    /// <summary>
    /// Without explicit values, Unknown is 0 and Mobile is 3.
    /// </summary>
    public enum NetworkType
    {
        [CommField("unknown")]
        Unknown,
        [CommField("none")]
        None,
        [CommField("local")]
        Local,
        [CommField("mobile")]
        Mobile
    }
}
