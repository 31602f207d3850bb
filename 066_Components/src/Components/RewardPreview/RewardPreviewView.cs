/*
 * Renders the reward preview from models pushed by the controller. UpdateView closes when the
 * model is hidden or its reward is not previewable. Otherwise it lazily creates a world-space part
 * beside the canvas, positions panels by source, wires the arrow buttons, and sets the title and
 * level colour. It then replaces the previous preview object with one built from the config and
 * hands that object's adjust node to the rotate and scale controls. Close and UpdateView both go
 * through DestroyPreviewObj, so at most one preview object exists at a time.
 */
using static ComponentExtensions;
using Components.Attributes;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.ResourceDatabase;
using DG.Tweening;
using GameAnalyticsSDK;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using System;
using System.Linq;
using System.Threading.Tasks;
using Components.Audio;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = System.Random;
namespace Components.RewardPreview
{
    public class RewardPreviewView : ModelingView<RewardPreviewView.Model>
    {
        public class Model
        {
            public bool isShow;
            public PropertyReward reward;
            public Property prop;
            public bool isFirstItem;
            public bool isLastItem;
            public PropEffectMode source;
            public UnityAction onLeftBtnClick;
            public UnityAction onRightBtnClick;
            public Action onClose;
        }

        [SerializeField]
        private RewardPreviewConfig previewConfig;
        [SerializeField]
        private GameObject previewWorldPartPrefab;
        [SerializeField]
        private DragRotate dragRotate;
        [SerializeField]
        private ScaleAdjuster scaleAdjuster;
        [SerializeField]
        private Components.UI.FlagView leftBtn;
        [SerializeField]
        private Components.UI.FlagView rightBtn;
        [SerializeField]
        private string storePositionName;
        [SerializeField]
        private string propPackagePositionName;
        [SerializeField]
        private PositionSetter previewPositionSetter;
        [SerializeField]
        private PositionSetter storePropPanelPositionSetter;
        [SerializeField]
        private Text smallTitle;
        [SerializeField]
        private Image titleImg;
        [SerializeField]
        private PropAppearanceLevelConfig levelConfig;
        [SerializeField]
        private AudioPreviewView audioPreviewView;

        private Quaternion oldAvatarRotation;
        private Quaternion oldTableRotation;
        
        private Model model;
        private Color defaultTitleColor;

        private GameObject previewWorldPart;
        private PreviewBuilder currentPreviewObj;

        private void Awake()
        {
            // The title image's inspector colour is captured once, so UpdateLevel can restore it
            // for level 0 or levels without a colour entry.
            defaultTitleColor = titleImg.color;
        }

        public override Task UpdateView(Model model)
        {
            // The model is stored before the hide checks, so Close invokes the onClose of the
            // model that asked to close.
            this.model = model;
            if (!model.isShow || model.reward == null)
            {
                Close();
                return Task.CompletedTask;
            }

            if (!model.reward.IsPreviewable())
            {
                Close();
                return Task.CompletedTask;
            }

            gameObject.SetActive(true);
            
            // The world part is instantiated once and reused. It is parented to the canvas's
            // parent, so it sits beside the canvas rather than inside it.
            if (!previewWorldPart)
            {                
                previewWorldPart = Instantiate(previewWorldPartPrefab);
                previewWorldPart.transform.SetParent(gameObject.GetComponentInParent<Canvas>().transform.parent);
            }
            
            previewWorldPart.SetActive(true);

            // The Store source uses its own position name, and every other source uses the package
            // one.
            string positionName = model.source == PropEffectMode.Store 
                ? storePositionName
                : propPackagePositionName;
            previewPositionSetter.Apply(positionName);
            storePropPanelPositionSetter.Apply(positionName);
            
            // When a callback is null, that button's listener is left untouched. Visibility is
            // driven separately by isFirstItem and isLastItem.
            if (model.onLeftBtnClick!=null)
            {
                leftBtn.SetSingleListener(()=>
                {
                    model.onLeftBtnClick.Invoke();
                    GAImportProp.Preview_Turn();
                });
            }

            if (model.onRightBtnClick!=null)
            {
                rightBtn.SetSingleListener(()=>
                {
                    model.onRightBtnClick.Invoke();
                    GAImportProp.Preview_Turn();
                });
            }
            
            leftBtn.gameObject.SetActive(!model.isFirstItem);
            rightBtn.gameObject.SetActive(!model.isLastItem);
            
            smallTitle.text = model.reward.GetName();
            
            // model.prop must be non-null here; it is also read for its rewards below.
            UpdateLevel(model.prop.Appearance.Level);
            
            // The old preview object is removed before the new one is created, so switching
            // rewards replaces the object rather than stacking them.
            DestroyPreviewObj();
            
            RewardPreviewConfig.PreviewConfig previewConfig = this.previewConfig.GetConfig(model.reward);
            // The builder receives the current prop's rewards, not the controller's flattened
            // navigation list, so fallback seeds come only from this prop.
            currentPreviewObj = this.previewConfig.CreatePreview(model.reward,model.prop.rewards, previewWorldPart.transform);
            // initScale goes on adjustNode, not the root. The same node becomes the target for
            // dragging and scaling, with scaleRange passed to the scale control.
            currentPreviewObj.adjustNode.localScale = previewConfig.initScale * Vector3.one;
            dragRotate.target = currentPreviewObj.adjustNode;
            scaleAdjuster.target = currentPreviewObj.adjustNode;
            scaleAdjuster.scaleRange = previewConfig.scaleRange;

            GAImportProp.Preview_Show(model.source, previewConfig.type);

            SetAudioPreviewVisible();
            
            return Task.CompletedTask;
        }

        void SetAudioPreviewVisible()
        {
            // The audio panel shows only when the reward's first item seed is an audio right,
            // matching the controller's audio check.
            var rewards = model.reward.GetSafeItemSeeds();
            if (rewards != null &&
                rewards.FirstOrDefault().Type == StoredItemType.audioRight)
            {
                audioPreviewView.gameObject.SetActive(true);
            }
            else
            {
                audioPreviewView.gameObject.SetActive(false);
            }
        }
        
        private void UpdateLevel(long level)
        {
            
            PropAppearanceLevelConfig.ColorConfig colorConfig = levelConfig.GetColorConfig(level, PropAppearanceLevelConfig.LevelConfigType.Preview);
            // Level 0, or a level with no preview colour entry, falls back to the default title
            // colour.
            if (level == 0 || colorConfig == null)
            {
                titleImg.color = defaultTitleColor;
            }
            else
            {
                titleImg.color = colorConfig.bgColor;
            }
        }
        
        
        public void Close()
        {
            DestroyPreviewObj();
            gameObject.SetActive(false);
            if (previewWorldPart)
            {
                previewWorldPart.SetActive(false);        
            }
            
            // Whatever the source, closing resets the store prop panel to the package position.
            storePropPanelPositionSetter.Apply(propPackagePositionName);
            
            // Close runs for every hidden or non-previewable model, so onClose is invoked each
            // time such a model arrives.
            model.onClose?.Invoke();
        }

        /// <summary>
        /// The builder's Destroy hook runs first. DestroyImmediate then removes the object in the
        /// same frame, so a preview created right after does not coexist with it.
        /// </summary>
        void DestroyPreviewObj()
        {
            if (currentPreviewObj != null)
            {
                currentPreviewObj.Destroy();
                DestroyImmediate(currentPreviewObj.gameObject);
                currentPreviewObj = null;
            }
        }

    }
}
