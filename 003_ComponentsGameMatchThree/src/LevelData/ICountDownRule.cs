/*
 * Countdown rule contract: CreateCountDownData starts from a config and the current time, Update
 * advances by deltaTime, and Complete finishes; each returns CountDownData.
 */
using Components.Game.MatchThree.Config;

namespace Components.Game.MatchThree.LevelData
{
    public interface ICountDownRule
    {
        CountDownData Update(CountDownData countDownData, CountDownConfig countDownConfig, float deltaTime);

        CountDownData Complete(CountDownData countDownData, CountDownConfig countDownConfig);

        CountDownData CreateCountDownData(CountDownConfig countDownConfig, long currentTime);
    }
}
