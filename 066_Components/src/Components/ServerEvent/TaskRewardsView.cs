/*
 * Fills a fake 3D scroll view with reward showcases and controls their name labels. UpdateModel
 * clears the old items and hides the loading indicator. It then instantiates one prefab per item,
 * builds a prop model or a reward model inside it, resets the scroll without moving, and finally
 * starts scrolling. The scroll callbacks hide a showcase's name when it starts moving and show it
 * when it arrives. On reset, the name at the shown index is hidden and the first child's name is
 * shown.
 */
using System.Collections.Generic;
using Components.AnimationTool;
using Components.Prop;
using Components.Prop.Extension;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent
{
    public class TaskRewardsView : MonoBehaviour
    {
        [SerializeField] private PropAndRewardObjectConfig _config;
        [SerializeField] private GameObject _loading;

        [SerializeField] private GameObject _rewardPrefab;

        [Header("生成道具外观放大倍率")]
        [SerializeField]
        private float _propScale = 1000f;

        [SerializeField]
        private Image _rewardBg;

        private void ShowRewardBg(bool isShow) => _rewardBg.enabled = isShow;

        [SerializeField] private Fake3DScrollView _fake3DScroll;

        public void ShowLoading(bool isShow)
        {
            // Clearing stops scrolling first. Detaching the destroyed children empties ItemsParent
            // at once, so a new batch starts at sibling index 0.
            ClearPropItems();
            _loading.SetActive(isShow);
            ShowRewardBg(!isShow);
        }

        public void UpdateModel(IEnumerable<IPropViewItem> items)
        {
            ShowLoading(false);
            InstantiatePropItems(items);
            Fake3DViewScroll();
        }

        private void ClearPropItems()
        {
            _fake3DScroll.UpdateViews(new Fake3DScrollView.Model { scroll = false });
            _fake3DScroll.ItemsParent.DestroyAllChildren();
            _fake3DScroll.ItemsParent.DetachChildren();
        }

        private void InstantiatePropItems(IEnumerable<IPropViewItem> items)
        {
            items.ForEach(CreateProp);
            Fake3DViewReset();
        }

        private void CreateProp(IPropViewItem item)
        {
            GameObject gameObject = Instantiate(_rewardPrefab, _fake3DScroll.ItemsParent);
            PropItemSimpleShowcase container = gameObject.GetComponent<PropItemSimpleShowcase>();
            gameObject.SetActive(true);
            container.prop = item;
            // An item that is neither a PropItem nor a RewardItem still gets an empty, scaled
            // showcase with its prop set.
            switch (item)
            {
                case PropItem propItem:
                    {
                        Nornerio.CoreData.Prop.Property prop = propItem.prop;
                        _config.CreateProp(prop, container.RewardRoot);
                        container.Name.Show(false).Show(prop.name, false);
                        break;
                    }
                case RewardItem rewardItem:
                    {
                        Nornerio.CoreData.Prop.PropertyReward reward = rewardItem.reward;
                        _config.CreateReward(reward, container.RewardRoot);
                        container.Name.Show(false).Show(reward.GetName(), false);
                        break;
                    }
            }

            container.RewardRoot.localScale = Vector3.one * _propScale;

            Transform t = gameObject.transform;
            // Names run Reward0, Reward1 and so on, in creation order, taken from the sibling
            // index.
            t.name = "Reward" + t.GetSiblingIndex();
        }

        private void Fake3DViewReset() => _fake3DScroll.UpdateViews(new Fake3DScrollView.Model
        {
            scroll = false,
            onReset = OnReset
        });

        private void Fake3DViewScroll() => _fake3DScroll.UpdateViews(new Fake3DScrollView.Model
        {
            scroll = true,
            onNextStart = showcase => ShowName(showcase, false),
            onNextEnd = showcase => ShowName(showcase, true),
            onReset = OnReset
        });

        private void OnReset(Transform showcaseParent, int showIdx)
        {
            // Protects GetChild when nothing was created. Otherwise showIdx must be a valid child
            // index.
            if (showcaseParent.childCount == 0) return;

            ShowName(showcaseParent.GetChild(showIdx));
            ShowName(showcaseParent.GetChild(0), true);
        }

        private static void ShowName(Transform showcase, bool isShow = false)
        {
            PropItemSimpleShowcase item = showcase.GetComponent<PropItemSimpleShowcase>();
            if (!item) return;
            item.Name.Show(isShow);
            item.UpdateName();
        }
    }
}
