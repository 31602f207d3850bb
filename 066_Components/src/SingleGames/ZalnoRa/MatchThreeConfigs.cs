/*
 * Chooses the piece prefab config from the user's newest valid match-three theme item and
 * publishes it on the scene hub as a PieceThemeEvent. RegisterEventHub must run first so that
 * _pubSub is set. When there are no items, no theme name or an error, it falls back to the default
 * config.
 */
using System;
using System.Linq;
using Components;
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using Components.UserStoreInfo;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Assertions;

namespace SingleGames.ZalnoRa
{
    public class MatchThreeConfigs:MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        private PieceThemeConfig pieceThemeConfig;

        private IEventHubForScene _pubSub;
        
        
        
        public void RegisterEventHub(IEventHubForScene hub)
        {
            _pubSub = hub;
        }

        /// <summary>
        /// 请根据相关逻辑，选择合适的时间机会刷新相关配置
        /// </summary>
        public void UpdatePieceThemeConfig()
        {
            PiecePrefabConfig config = null; 
            try
            {
                var items = App.database
                    .UserInfo
                    ?.GetValidMatch3ThemeUserItems(App.database);
                if (items != null)
                {
                    // Takes the item with the largest CreatedMs: items created at 100 and 250 give
                    // the seed of the 250 one, and on a tie the first match wins. An empty list
                    // gives null and then the default config.
                    var maxCreatedMs = items.Max(i => i?.CreatedMs);
                    var themeName = (items.FirstOrDefault(i => i?.CreatedMs == maxCreatedMs)?.Seed
                        as UserMatch3PieceThemeItemSeed)?.ThemeName;
                    // Uses the first configured theme whose name occurs inside themeName. If none
                    // matches, config is null.
                    config = string.IsNullOrEmpty(themeName)
                        ? pieceThemeConfig.defaultConfig
                        : pieceThemeConfig.pieceThemes.FirstOrDefault(p => themeName.Contains(p.pieceThemeName))?.piecePrefabs;
                }
                else
                {
                    config = pieceThemeConfig.defaultConfig;
                }
            }
            catch (Exception e)
            {
                // Any exception while reading items falls back to the default config and is
                // logged.
                config = pieceThemeConfig.defaultConfig;
                DebugWrapper.LogExceptionWithExtraMessage(e, "获取消消乐主题配置失败！");
            }


            _pubSub.Publish(new PieceThemeEvent()
            {
                PiecePrefabConfig = config
            });
        }
    }
}
