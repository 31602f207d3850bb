/*
 * Turns a game-skill hyperlink into a match-three effect. Each of the three supported skill types
 * maps to an effect type. A MatchThreeEffectData carrying that type and the link's reduce time,
 * cast to int, is published on the view opener. The link is returned after the publish completes.
 */
using System;
using System.Threading.Tasks;
using Components.Game.MatchThree;
using Components.Game.MatchThree.Effect;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.HyperlinkOpeners
{
    public class GameSkillHyperlinkOpener : AHyperlinkOpener<GameSkillHyperlink>
    {
        private readonly IPub _viewOpener;

        public GameSkillHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
        }


        public override async Task<GameSkillHyperlink> OpenAsync(GameSkillHyperlink hyperlink)
        {
            MatchThreeEffectType type;
            switch (hyperlink.GameSkillType)
            {
                case GameSkillType.MatchThreeReduceTime:
                    type = MatchThreeEffectType.ReduceTime;
                    break;
                case GameSkillType.MatchThreeFrozenTower:
                    type = MatchThreeEffectType.Tower;
                    break;
                case GameSkillType.MatchThreeFrozenEnemy:
                    type = MatchThreeEffectType.Enemy;
                    break;
                default:
                    // Any other skill type throws before anything is published, so the returned
                    // task faults.
                    throw new System.ArgumentOutOfRangeException();
            }

            await _viewOpener.Publish(new MatchThreeEffectData()
            {
                ReduceTime = (int)hyperlink.MatchThreeReduceTime,
                Type = type
            });
            return hyperlink;
        }
    }
}
