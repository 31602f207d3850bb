/*
 * Shows a highlight effect on an element, plus optional tip objects, limited by app version range
 * and by a stored show count per config id. On Awake it hides the tips and builds a material from
 * the child IMaterialGenerator. Showing puts that material on the child IMaterialUser, and hiding
 * restores the original only if the effect material is still applied. Visibility follows OnEnable,
 * Model messages handled in UpdateView, and OnDisable for OnClickActive configs; a hide through
 * UpdateView or that OnDisable adds one to the stored count.
 */
using System;
using System.Threading.Tasks;
using Components.Topic;
using Components.Update;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using Object = System.Object;

namespace Components.HighlightEffect.Scripts
{
    public class FeatureTip : ModelingView<FeatureTip.Model>
    {
        private static readonly string Tag = "#FeatureTip#";
        private Material _material;
        [SerializeField]
        private GameObject[] showTips;
        
        [SerializeField]
        protected Config config;
        
        private IMaterialGenerator _effectMat;
        private IMaterialUser _materialUser;

        /// <summary>
        /// True when longTimeShow is set, or when CompareVersion places the app version within
        /// [minVersion, maxVersion] inclusive and the stored count for id is below showTimes. With
        /// the defaults 4.86/4.86 and showTimes 1, only version 4.86 qualifies, and only until one
        /// hide has been counted.
        /// </summary>
        private bool CanShow
        {
            get
            {
                return config.longTimeShow ||
                    ((UpdateJob.CompareVersion(Configs.AppVersion, config.minVersion) >= 0 &&
                       UpdateJob.CompareVersion(Configs.AppVersion, config.maxVersion) <= 0)

                       && App.gameArchive.GetHighlightShowTimes(config.id) < config.showTimes);
            }
        }

        /// <summary>
        /// Looked up lazily in this object and its children, then cached. Awake calls
        /// GenerateMaterial through it, so one must be present.
        /// </summary>
        private IMaterialGenerator EffectMat
        {
            get
            {
                if (_effectMat == null)
                {
                    _effectMat = GetComponentInChildren<IMaterialGenerator>();
                }

                return _effectMat;
            }
        }

        private IMaterialUser MaterialUser
        {
            get
            {
                if (_materialUser == null)
                {
                    _materialUser = GetComponentInChildren<IMaterialUser>();
                }

                return _materialUser;
            }
        }

        protected virtual void Awake()
        {
            SetTipsVisible(false);
            _material = EffectMat.GenerateMaterial();
        }

        protected virtual void OnEnable()
        {
            Show();
        }

        /// <summary>
        /// Only OnClickActive tips treat being disabled as a dismissal that hides the effect and
        /// counts one show. Other types keep their count when disabled.
        /// </summary>
        protected virtual void OnDisable()
        {
            if (config.operateType == OperateType.OnClickActive)
            {
                Hide();
                UpdateShowTimes();
            }
        }

        /// <summary>
        /// Messages for another id are ignored unless ApplyToAllId is set, which lets
        /// FeatureTipCtrl's broadcast reach every tip. A hide message also counts a show, so a tip
        /// with showTimes 1 fails CanShow after its first hide.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            if (model.ID != config.id && model.ApplyToAllId == false)
            {
                return Task.CompletedTask;
            }

            if (model.IsShow)
            {
                Show();
            }
            else
            {
                Hide();
                UpdateShowTimes();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Before restoring, checks the current material so that a material set elsewhere in the
        /// meantime is not replaced.
        /// </summary>
        protected virtual void SetVisible(bool visible)
        {
            if (visible)
            {
                MaterialUser.SetMaterial(_material);

            }
            else
            {
                if (MaterialUser.GetNowMaterial() == _material)
                {
                    MaterialUser.SetOriginalMat();
                }
            }

            SetTipsVisible(visible);
        }

        private void SetTipsVisible(bool visible)
        {
            showTips?.ForEach(s =>
            {
                if (s != null)
                {
                    s.SetActive(visible);
                }
            });
        }

        [Cheers.ClickMe]
        private void TestShow()
        {
            _material = EffectMat.GenerateMaterial();
            Show();
        }

        /// <summary>
        /// When CanShow fails, the effect is forced off rather than left over from an earlier show,
        /// and this hide is not counted.
        /// </summary>
        private void Show()
        {
            if (!CanShow)
            {
                Hide();
                return;
            }

            SetVisible(true);
        }

        [Cheers.ClickMe]
        private void Hide()
        {
            SetVisible(false);
        }
        
        /// <summary>
        /// Amounts of zero or less are ignored.
        /// </summary>
        private void UpdateShowTimes(int addTimes = 1)
        {
            if (addTimes > 0)
            {
                App.gameArchive.AddHighlightShowTimes(config.id, addTimes);
            }
        }

        /// <summary>
        /// Message published on the view-model bus: ID targets a single config id, and ApplyToAllId
        /// targets every tip.
        /// </summary>
        public class Model
        {
            public string ID;
            public bool IsShow;
            public bool ApplyToAllId;
        }
    }

    /// <summary>
    /// Per-tip inspector settings. The id keys the stored show count, so tips with the same id
    /// share one count.
    /// </summary>
    [Serializable]
    public class Config
    {
        [Header("是否不受版本限制显示")]
        public bool longTimeShow;
        public OperateType operateType;
        [Header("判断显示次数唯一标识，不能重复。推荐命名与业务相关")]
        public string id = "";
        [Header("支持的最小版本")] 
        public string minVersion = "4.86";
        [Header("支持的最大版本")] 
        public string maxVersion = "4.86";
        [Header("显示次数")]
        public int showTimes = 1;
    }
}
