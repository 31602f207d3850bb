/*
 * Shows a rank tip desk event. It chooses a config that matches both the event type and the rank
 * tip type, then styles the rank badge and title background from the rank type. It then prints the
 * period number and spawns the config's effect prefab before the base avatar setup runs.
 */
using System;
using System.Linq;
using Components.EditorExtension;
using Components.RankBoard;
using Nornerio.CoreData.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent.View
{
    public class RankDeskTipEventViewDelegate : AvatarEventViewDelegate
    {
        [Serializable]
        private class RankPrefabCfg : AvatarEventExtraCfg
        {
            public RankBoardUtil.RankTipType rankTipType;
            public GameObject prefab;
        }
        [SerializeField] [ShowAs("周期")]
        private Text _periodNum;
        [SerializeField] private Transform _rankEffectRoot;
        [SerializeField] private Image titleBgImg;
        [SerializeField] private Image rankTypeImg;
        [SerializeField] private RankTypeAppearanceConfig rankTypeConfig;
        [SerializeField]
        private RankPrefabCfg[] _cfgs;

        protected override AvatarEventExtraCfg[] Cfgs()
        {
            return _cfgs;
        }

        public override void InitView(DirectEventViewModel model, Action onClose)
        {
            // Effects from an earlier show are removed first. They are gone even when no config
            // matches and the method returns early without running the base setup.
            _rankEffectRoot.DestroyAllChildren();
            if ( !TryGetCfg( model, out var exCfg ) )
            {
                return;
            }
            // Both casts hold once TryGetCfg succeeds, because it returns true only for a
            // RankDeskTipEventView.Model and picks only from _cfgs.
            var cfg = (RankPrefabCfg) exCfg;
            var m = (RankDeskTipEventView.Model) model;
            if (rankTypeConfig != null)
            {
                // The rank type's integer value indexes the sprite and colour arrays. An index
                // past either array leaves that sprite or colour unchanged. The badge is hidden
                // for Default.
                int index = (int)(m?.RankType ?? RankType.Default);
                if(index<rankTypeConfig.DirectEvent3D.rankSprites.Length)
                    rankTypeImg.sprite = rankTypeConfig.DirectEvent3D.rankSprites[index];
                if(index<rankTypeConfig.DirectEvent3D.rankColors.Length)
                    titleBgImg.color = rankTypeConfig.DirectEvent3D.rankColors[index];
                rankTypeImg.gameObject.SetActive(m?.RankType != RankType.Default);
            }
            _periodNum.text = m.PeriodNum.ToString();
            if ( cfg.prefab )
            {
                Instantiate( cfg.prefab, _rankEffectRoot);
            }
            base.InitView(model, onClose);
        }

        protected override bool TryGetCfg(DirectEventViewModel model, out AvatarEventExtraCfg cfg)
        {
            cfg = null;
            if ( model is not RankDeskTipEventView.Model m )
            {
                return false;
            }
            cfg = _cfgs.FirstOrDefault(c=> c.supportEventTypes.Contains(model.EventType) && c.rankTipType == m.RankTipType);
            return cfg != null;
        }
    }
}
