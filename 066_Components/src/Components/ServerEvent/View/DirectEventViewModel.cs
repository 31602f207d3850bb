/*
 * Defines the data model used by the event popup views, plus EventMaxView, which displays it.
 * DirectEventViewModel carries texts, callbacks, buttons and a numeric EffectLevel from which
 * EffectType is derived. Button appearances come from one of two IButtonApprModel kinds, each
 * building its object through a PropAndRewardObjectConfig. EventMaxView fills its flag views from
 * a model, stays visible for the model's duration, and closes through one method. Both clicks and
 * the timer reach that method, which is guarded by the model currently shown.
 */
using System;
using System.Threading.Tasks;
using Components.EditorExtension;
using Components.Prop;
using Components.Attributes;
using Components.UI;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Events;
using ViewComponents.Async;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;

namespace Components.ServerEvent.View
{
    [Serializable]
    public class DirectEventViewModel
    {
        /// <summary>
        /// Thresholds on EffectLevel: 5 and above counts as Strong, 100 and above as Default3D.
        /// </summary>
        public const int EffectTypeStrongUI = 5;
        public const int EffectLevelDefault3D = 100;
        public ServerEventType EventType;
        public long EffectLevel;
        /// <summary>
        /// Checked from the highest threshold down, so level 150 is Default3D, 42 is Strong, and 4
        /// or a negative level is Default.
        /// </summary>
        public EffectType EffectType
        {
            get
            {
                if (EffectLevel >= EffectLevelDefault3D)
                {
                    return EffectType.Default3D;
                }
                if (EffectLevel >= EffectTypeStrongUI)
                {
                    return EffectType.Strong;
                }
                return EffectType.Default;
            }
        }
        public UserData userOfFrom;
        public string From;
        public Action OnClickFrom;
        public string Location;
        public Action OnClickLocation;
        public string Title;
        public string SubTitle;
        public string Message;
        public string Tag;
        /// <summary>
        /// Display time in milliseconds; EventMaxView and EventSimpleView fall back to their own
        /// defaultSeconds when it is zero or less, while DirectEventView3D uses it as given.
        /// </summary>
        public long DurationMs;
        public Property PropData;
        public bool Closeable;
        public Action OnClickClose;
        public ButtonModel[] Buttons;
        public long WinMoney;
        public string StatisticId;
        public long Times = 1;
        /// <summary>
        /// DirectEventView3D invokes OnShow when it starts showing; the views invoke OnFinish when
        /// a showing ends, whether by timer or by a close.
        /// </summary>
        public Action OnShow;
        public Action OnFinish;
        /// <summary>
        /// When false, DirectEventView3D only cancels the popup already showing.
        /// </summary>
        public bool isShow = true;
        
        [Serializable]
        public class ButtonModel
        {
            public Type HyperlinkType;
            public string Title;
            public Action OnClick;
            /// <summary>
            /// When true, a click on this button also closes the event after OnClick runs.
            /// </summary>
            public bool AutoCloseEventWhenClick = true;
            public OriginalAppearance OriginalAppearance;
            public IButtonApprModel Appearance;
        }

        /// <summary>
        /// Lets a button's appearance be built either from a whole Property or from just a
        /// PropertyAppearance.
        /// </summary>
        public interface IButtonApprModel
        {
            PropAndRewardObject InstantiateApprObject(PropAndRewardObjectConfig config, Transform parent);
        }
        public class ButtonApprFromPropModel :IButtonApprModel
        {
            public Property AppearanceSource;
            
            public PropAndRewardObject InstantiateApprObject(PropAndRewardObjectConfig config, Transform parent)
            {
                return config.CreateProp(AppearanceSource, parent);
            }
        }

        public class ButtonApprFromPropApprModel : IButtonApprModel
        {
            public PropertyAppearance Appearance;
    
            public PropAndRewardObject InstantiateApprObject(PropAndRewardObjectConfig config, Transform parent)
            {
                return config.CreateAppearance(Appearance, parent);
            }
        }
    }

    public class EventMaxView : ModelingView<EventMaxView.Model>
    {
        [Serializable]
        public class Model : DirectEventViewModel
        {
            public string tag;
        }

        [SerializeField]
        private FlagView vMainTitleText;
        [SerializeField]
        private FlagView vSubTitle;
        [SerializeField]
        private FlagView vTag;
        [SerializeField]
        private FlagView vMessage;
        [SerializeField]
        private FlagView vClose;
        [SerializeField]
        private FlagView vCover;
        [SerializeField]
        private FlagView vBtn;
        [SerializeField]
        private GameObject btnGO;
        [SerializeField]
        private float defaultSeconds;
        [SerializeField]
        private UIAnimation.UIAnimationPlaylist uiAnimationPlaylist;

        /// <summary>
        /// Model currently on screen; Close compares against it, so a timer from an earlier show
        /// cannot hide a later one and OnFinish runs once per show.
        /// </summary>
        private DirectEventViewModel shownModel;

        private void OnEnable()
        {
            // Restarts the entry animation each time the object becomes active, including through
            // the SetActive(true) in UpdateView.
            uiAnimationPlaylist.Play();
        }

        public override async Task UpdateView(Model model)
        {
            shownModel = model;
            vMainTitleText.Show(model.Title);
            vSubTitle.Show(model.SubTitle);
            vMessage.Show(model.Message, false);
            vTag.Show(model.tag);
            // The close button and the cover behave alike: each runs OnClickClose and then closes
            // this model.
            vClose.Show(model.Closeable).SetSingleListener((() =>
            {
                model.OnClickClose?.Invoke();
                Close(model);
            }));
            vCover.SetSingleListener((() =>
            {
                model.OnClickClose?.Invoke();
                Close(model);
            }));
            // Only the first button is shown even when the model has several; with no buttons the
            // button object is hidden.
            var hasBtn = model.Buttons.SafeLength() > 0;
            btnGO.SetActive(hasBtn);
            if (hasBtn)
            {
                var button = model.Buttons[0];
                vBtn.Show(button.Title, false).SetSingleListener((() =>
                {
                    button.OnClick();
                    if (button.AutoCloseEventWhenClick)
                    {
                        Close(model);
                    }
                }));
            }
            // DurationMs 4000 gives 4 s; zero or a negative value falls back to defaultSeconds.
            var time = model.DurationMs > 0 ? model.DurationMs / 1000f : defaultSeconds;
            gameObject.SetActive(true);
            await new WaitForSeconds(time);
            // Runs even if a click already closed the view; Close ignores a model that is no longer
            // the one shown.
            Close(model);
        }

        private void Close(DirectEventViewModel model)
        {
            // Ignores a model that is no longer shown, such as a timer from a showing that a click
            // already closed.
            if (shownModel != model)
            {
                return;
            }
            shownModel = null;
            model.OnFinish?.Invoke();
            gameObject.SetActive(false);
        }
    }
}
