/*
 * Debug buttons that publish events straight onto the scene hub: a random piece theme, an
 * explode-all effect and a reduce-time effect. RegisterEventHub must run before any button is
 * used.
 */
using Cheers;
using Components;
using Components.EventHubSystem;
using Components.Game.MatchThree.Effect;
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using UnityEngine;

namespace SingleGames.ZalnoRa
{
    /// <summary>
    /// 当作调试、测试消消乐本身特性的子控制器
    /// </summary>
    public class MatchThreeDebugger:MonoBehaviour, IEventListenerInScene
    {
        [SerializeField]
        private PieceThemeConfig pieceThemeConfig;
        
        private IEventHubForScene _hub;
        public void RegisterEventHub(IEventHubForScene hub)
        {
            _hub = hub;
        }

        [ClickMe("随机更换元素主题")]
        public void ChangePieceTheme()
        {
            _hub.Publish(new PieceThemeEvent
            {
                PiecePrefabConfig = pieceThemeConfig.pieceThemes[UnityEngine.Random.Range(0, pieceThemeConfig.pieceThemes.Length)].piecePrefabs
            });
        }
        
        [ClickMe("全消道具")]
        public void ExplodeAll()
        {
            _hub.Publish(new MatchThreeEffectData
            {
                Type = MatchThreeEffectType.ExplosionAll
            });
        }
        
        [ClickMe("时间减少道具")]
        public void DecreaseTime()
        {
            // Publishes a ReduceTime effect with the fixed amount 4000.
            _hub.Publish(new MatchThreeEffectData
            {
                Type = MatchThreeEffectType.ReduceTime,
                ReduceTime = 4000
            });
        }
        
        
    }
}
