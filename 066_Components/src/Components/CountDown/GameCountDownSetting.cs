/*
 * Maps game types to countdown settings in an asset; the first entry whose games list contains the
 * type wins, so list order matters, and unmatched types get the default.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace Components.CountDown
{
    [System.Serializable]
    public class CountDownSettingItem
    {
        public List<GameType> games;
        public CountDownSetting Setting;
    }

    [CreateAssetMenu(fileName = "GameCountDownSettings.asset")]
    public class GameCountDownSettings : ScriptableObject
    {
        public CountDownSetting defaultCountDownSetting;
        public List<CountDownSettingItem> gameSettings;

        public CountDownSetting GetGameCountDownSetting(GameType gameType)
        {
            foreach (var gameSetting in gameSettings)
            {
                if (gameSetting.games.Contains(gameType))
                {
                    return gameSetting.Setting;
                }
            }

            return defaultCountDownSetting;
        }
    }
}
