/*
 * Shows a seed's price. The icon is either a custom appearance instance or a sprite chosen by
 * price type, and the amount text is either a supplied description or a value formatted by type. A
 * null seed hides the whole view; any other seed ends with the view activated.
 */
using Nornerio.CoreData.Prop;
using Components.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class SeedPriceDetailView : MonoBehaviour
    {
        /// <summary>
        /// Indexed by the integer value of SeedPriceType, so the array needs an entry for every
        /// enum value, None included.
        /// </summary>
        [ArrayLabel(typeof(SeedPriceType))] public Sprite[] priceTypeIconConfigs;
        public GameObject priceTypeGO;
        public GameObject customPriceTypeGO;
        public Image priceTypeImg;
        public Text priceAmountText;
        public Transform customIconRoot;
        public PropAndRewardObjectConfig propAndRewardObjectConfig;

        /// <summary>
        /// The custom appearance instance created last. It is destroyed before a new one is made,
        /// so at most one stays under customIconRoot.
        /// </summary>
        private GameObject _prop;

        public void ShowPriceDetail(PropertySeed seed)
        {
            if (seed == null)
            {
                gameObject.SetActive(false);
                return;
            }

            if (seed.priceAppearance != null)
            {
                priceTypeGO.SetActive(false);
                customPriceTypeGO.SetActive(true);
                if (_prop != null)
                {
                    Destroy(_prop);
                }

                var prop = propAndRewardObjectConfig.CreateAppearance(seed.priceAppearance, customIconRoot);
                _prop = prop.gameObject;
            }
            else
            {
                priceTypeGO.SetActive(true);
                customPriceTypeGO.SetActive(false);
                // None still indexes the array (its slot must exist), but the next line hides the
                // image for it.
                priceTypeImg.sprite = priceTypeIconConfigs[(int) seed.seedPriceType];
                priceTypeImg.gameObject.SetActive(seed.seedPriceType != SeedPriceType.None);
            }

            // A non-null priceDescription replaces the computed text whatever seedPrice holds,
            // including zero.
            if (seed.priceDescription != null)
            {
                priceAmountText.text = seed.priceDescription;
            }
            else
            {
                // A zero price shows as free; the view is activated below like any other price.
                if (seed.seedPrice == 0)
                {
                    // Hides the type icon so that only the free label shows.
                    priceTypeImg.gameObject.SetActive(false);
                    priceAmountText.text = "免费";
                }
                else
                {
                    if (seed.seedPriceType == SeedPriceType.Money)
                    {
                        // Money prices are stored in hundredths: 1234 becomes "12.34元", 1200
                        // becomes "12元" because "0.##" drops trailing zeros, and 5 becomes
                        // "0.05元".
                        priceAmountText.text = $"{((double) seed.seedPrice / 100d).ToString("0.##")}元";
                    }
                    else
                    {
                        // Other price types show the raw integer with no unit.
                        priceAmountText.text = $"{seed.seedPrice}";
                    }
                }
            }

            gameObject.SetActive(true);
        }
    }
}
