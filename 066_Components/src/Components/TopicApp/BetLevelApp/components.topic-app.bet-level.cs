/*
 * Ranks five bet levels in steps of 100, with Undefined as 0.
 */
namespace Components.TopicApp.BetLevelApp
{
    public enum BetLevel
    {
        Undefined = 0,
        新手区 = 100,
        高手入门 = 200,
        初级高手 = 300,
        中级高手 = 400,
        超级高手 = 500
    }
}
