/*
 * Empty marker type with no data; LoginFailureTopic derives from it.
 */
namespace Components.Topic
{
    public class AuthFailureTopic
    {
    }
}
