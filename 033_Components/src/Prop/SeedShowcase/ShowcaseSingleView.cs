/*
 * Shows one showcase cell: its name, its price with either a built-in currency icon or a custom
 * appearance object, an optional item built by the caller, and background and frame colors.
 * UpdateView is the entry point and can be called again on the same cell. Each call rebinds the
 * button, replaces the created item and the custom icon, and recolors the cell, falling back to
 * the colors captured in Awake when no color config is given. The Set methods let a scrolling
 * container toggle the selection marker, the item and the custom icon without rebuilding the cell,
 * and GetRect and GetLocalPosition expose its layout.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Components.Prop;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.UI;

namespace Prop.SeedShowcase
{
    public class ShowcaseSingleView : MonoBehaviour
    {
        public enum PriceImageType
        {
            Wuxing,
            Gem,
            Money,
            None
        }

        [Serializable]
        public class ShowcaseInfo
        {
            public string showcaseName;
            public string price;
            public PriceImageType priceType;
            public PropertyAppearance priceAppearance;
            public string priceDescription;
        }

        [SerializeField] private Button button;
        [SerializeField] private Text textName;
        [SerializeField] private Text textPrice;
        [SerializeField] private Transform rootItemPrefab;
        private Transform _itemPrefab;
        [SerializeField] private RectTransform rectTransform;
        [SerializeField] private Image bgImage;
        [SerializeField] private Image frameImage;
        [SerializeField] private GameObject selectedGO;

        private Color defaultBgColor;
        private Color defaultFrameColor;

        [SerializeField] private Sprite[] priceTypeIconConfigs;

        [SerializeField] public GameObject priceTypeGO;
        [SerializeField] private GameObject customPriceTypeGO;
        [SerializeField] private Image priceTypeImg;
        [SerializeField] private Text priceAmountText;
        [SerializeField] private Transform customIconRoot;
        [SerializeField] private PropAndRewardObjectConfig propAndRewardObjectConfig;
        private PropAndRewardObject _customIconObj;

        private void Awake()
        {
            // These colors are captured once so that UpdateLevel can restore the prefab's look
            // whenever a cell is reused without a color config.
            defaultBgColor = bgImage.color;
            defaultFrameColor = frameImage.color;
        }
        
        /// <summary>
        /// The work is synchronous and the returned task is already complete. createItem receives
        /// rootItemPrefab as the parent and returns the created item; if createItem is null, no
        /// item is shown.
        /// </summary>
        public Task UpdateView(ShowcaseInfo showcaseInfo, Action onClick,
            Func<Transform, Transform> createItem, PropAppearanceLevelConfig.ColorConfig colorConfigData = null)
        {
            textName.text = showcaseInfo.showcaseName;
            ConfigPriceImage(showcaseInfo);
            // Listeners are cleared first so a reused cell keeps exactly one click handler instead
            // of stacking them.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                onClick();
                Debug.Log("Click Single View");
            });

            // The previous caller-created item is destroyed before the new one is made, so a
            // reused cell never holds two items.
            if (_itemPrefab != null)
            {
                Destroy(_itemPrefab.gameObject);
                _itemPrefab = null;
            }

            _itemPrefab = createItem?.Invoke(rootItemPrefab);
            
            EnsureChildOnDestroyCanCall();
            UpdateLevel(colorConfigData);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Switching the root on and back leaves its active flag as it was, but makes sure it has
        /// been active once, which Unity requires before it calls OnDestroy on the root and its
        /// children.
        /// </summary>
        private void EnsureChildOnDestroyCanCall()
        {
            var isActive = rootItemPrefab.gameObject.activeSelf;
            rootItemPrefab.gameObject.SetActive(true);
            rootItemPrefab.gameObject.SetActive(isActive);
        }
        
        public void SetSelected(bool isSelect)
        {
            selectedGO.SetActive(isSelect);
        }

        public Rect GetRect()
        {
            return rectTransform.rect;
        }

        public Vector3 GetLocalPosition()
        {
            return rectTransform.localPosition;
        }

        public void SetRootItemVisible(bool visible)
        {
            rootItemPrefab.gameObject.SetActive(visible);
        }

        /// <summary>
        /// This does nothing until a custom price appearance has been created.
        /// </summary>
        public void SetCustomIconVisible(bool visible)
        {
            _customIconObj?.gameObject.SetActive(visible);
        }
        
        private void UpdateLevel(PropAppearanceLevelConfig.ColorConfig colorConfigData)
        {
            // A null config returns the cell to the colors captured in Awake.
            if (colorConfigData == null)
            {
                bgImage.color = defaultBgColor;
                frameImage.color = defaultFrameColor;
            }
            else
            {
                bgImage.color = colorConfigData.bgColor;
                frameImage.color = colorConfigData.frameColor;
            }
        }
        
        private void ConfigPriceImage(ShowcaseInfo showcaseInfo)
        {
            if (showcaseInfo.priceAppearance != null)
            {
                priceTypeGO.SetActive(false);
                customPriceTypeGO.SetActive(true);
                // The previous custom icon is destroyed before a new one is created; the current
                // one is kept in _customIconObj for visibility toggling.
                if (_customIconObj != null)
                {
                    Destroy(_customIconObj.gameObject);
                    _customIconObj = null;
                }
                _customIconObj = propAndRewardObjectConfig.CreateAppearance(showcaseInfo.priceAppearance, customIconRoot, false);
            }
            else
            {
                priceTypeGO.SetActive(true);
                customPriceTypeGO.SetActive(false);
                // priceTypeIconConfigs is indexed by the enum value, so it needs one entry per
                // PriceImageType, with None at index 3, because a sprite is assigned even when the
                // image is hidden.
                priceTypeImg.gameObject.SetActive(showcaseInfo.priceType != PriceImageType.None);
                priceTypeImg.sprite = priceTypeIconConfigs[(int) showcaseInfo.priceType];
            }
           
            // A description, when present, replaces the plain price; otherwise the price string is
            // shown.
            priceAmountText.text = showcaseInfo.priceDescription ?? showcaseInfo.price;
        }
    }
}
