/*
 * Gives cards a coloured backlight based on their point value. Each RarityConfig parses an
 * inspector string of point names into a cached TUCardNo array and rebuilds it when the string
 * changes. OnCardInstantiated subscribes SetCardRarity to the card's point-set event. That handler
 * takes the first config that contains the point, then creates or reuses a backlight child, or
 * disables the backlight when no config matches.
 */
using System.Linq;
using Components.Card;
using ChinesePokerAI;
using UnityEngine;
using UnityEngine.UI;

namespace PDK
{
    [System.Serializable]
    public struct RarityConfig
    {
        public Color color;

        [SerializeField]
        private string _pointList;

        /// <summary>
        /// String the cache was built from; it is compared case-insensitively, so a change in
        /// letter case alone does not trigger a rebuild.
        /// </summary>
        private string _prevPointList;

        private TUCardNo[] _points;

        public TUCardNo[] points
        {
            get
            {
                if (_points == null || !_pointList.Equals(_prevPointList, System.StringComparison.OrdinalIgnoreCase))
                {
                    // Both ASCII and full-width commas separate names, and empty entries are
                    // dropped, so "A,,K" yields two names.
                    string[] strPointList = _pointList.Split(new string[]{",", "，"}, System.StringSplitOptions.RemoveEmptyEntries);
                    var names = System.Enum.GetNames(typeof(TUCardNo));

                    var pointList = new System.Collections.Generic.List<TUCardNo>();
                    
                    foreach (var item in strPointList)
                    {
                        string point = item;
			            // A name without the "uc" prefix gets it added, so "A" becomes "ucA"
			            // before it is matched against the enum names case-insensitively; names
			            // with no matching member are skipped without error.
			            if(!point.StartsWith("uc", System.StringComparison.Ordinal)) {
				            point = "uc" + point;
			            }
                        if (names.Any(name => name.ToLower() == point.ToLower()))
                        {
                            pointList.Add((TUCardNo)System.Enum.Parse (typeof(TUCardNo), point, true));
                        }
                    }
                    _points = pointList.ToArray();
                    _prevPointList = _pointList;
                }
                return _points;
            }
        }
    }

    public class CardRarityManager : MonoBehaviour
    {
        public CardBacklight backlightPrefab;


        [Tooltip("设置稀有度颜色和对应的牌面点数。\n牌面点数为2-9,T,J,Q,K,A,B,R，多个值之间用逗号分隔")]
        public RarityConfig[] rarityConfigs;

        public void OnCardInstantiated(CardSpriteBase card)
        {
            card.onCardNoSet += SetCardRarity;
        }

        private RarityConfig? FindRarityByPoint(TUCardNo point)
        {
            foreach (var rarity in rarityConfigs)
            {
                // Configs are checked in array order and the first one containing the point wins;
                // null means the card has no rarity.
                if (rarity.points.Contains(point)) return rarity;
            }
            return null;
        }

        private CardBacklight InstantiateBacklight(CardSpriteBase card)
        {
            var backlight = Instantiate<CardBacklight>(backlightPrefab);
            // The backlight is parented to the first Image found in the card's hierarchy and keeps
            // its local transform.
            backlight.transform.SetParent(card.GetComponentInChildren<Image>().transform, false);
            return backlight;
        }
            
        public void SetCardRarity(CardSpriteBase card)
        {
            TUCardNo point = (TUCardNo)card.Point;
            var rarity = FindRarityByPoint(point);
            // An existing backlight is reused, so repeated point changes do not stack copies.
            var backlight = card.GetComponentInChildren<CardBacklight>();
            if (rarity == null)
            {
                if (backlight != null)
                    backlight.enabled = false;
            }
            else
            {
                if (backlight == null)
                    backlight = InstantiateBacklight(card);

                backlight.color = rarity.Value.color;
                backlight.enabled = true;
            }
            
        }
    }
}
