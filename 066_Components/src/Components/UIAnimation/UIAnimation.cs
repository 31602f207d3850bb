/*
 * Defines serializable UI animations that play through DOTween sequences. An animation can be
 * created from a string of the form assembly!type!json. Initialize then binds it to a GameObject,
 * applies the pending JSON, finds the components it needs and snapshots the starting state once.
 * Play wraps the subclass tween in a sequence with the chosen ease and id, optionally resetting to
 * the start state first. Subclasses fade alpha, slide, scale, resize, flash a material or just
 * wait.
 */
using System;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UIAnimation
{
    #region

    using PrettyLog = PrettyLog;

    #endregion

    #region 动画技术相关

    /// <summary>
    /// 基础动画属性，每个动画类型都需要继承
    /// </summary>
    [Serializable]
    public abstract class UIAnimationBase
    {
#pragma warning disable IDE1006
        /// <summary>
        /// 动画曲线
        /// </summary>
        public Ease ease;

        /// <summary>
        /// 以之前的动画为基础, 连续动画
        /// </summary>
        public bool appendToPrevious;

        /// <summary>
        /// 动画开始是重置起点状态
        /// </summary>
        public bool resetOnStart;
        
        /// <summary>
        /// 动画对应的GameObject
        /// </summary>
        protected GameObject gameObject;

        /// <summary>
        /// DEBUG: 是否显示动画过程信息
        /// </summary>
        protected bool _showDebugInfo;

        /// <summary>
        /// 动画类型的名字
        /// </summary>
        public virtual string name => GetName(GetType());

        /// <summary>
        /// These runtime flags are excluded from serialization; they record whether InitComponents
        /// found what the animation needs and whether the pending JSON has been applied.
        /// </summary>
        [NonSerialized]
        public bool isSupported;

        [NonSerialized]
        public bool isDeserialized;

#pragma warning restore IDE1006
        /// <summary>
        /// 动画唯一的ID
        /// </summary>
        public string id
        {
            // Built from the GameObject name, or "(uninitialized)" before Initialize, and the full
            // type name, e.g. "Button-Components.UIAnimation.UIFadeAnimation"; Play sets it as the
            // tween id.
            get
            {
                var n = gameObject == null ? "(uninitialized)" : gameObject.name;
                return $"{n}-{GetType()}";
            }
        }

        /// <summary>
        /// 动画持续时间
        /// </summary>
        public float duration = .5f;

        /// <summary>
        /// 是否会播放
        /// </summary>
        public bool enabled = true;

        protected UIAnimationBase()
        {
            _hasRawData = false;
            isSupported = false;
            isDeserialized = false;
        }

        /// <summary>
        /// Strips every "UI" and "Animation" from the type name, so UIFadeAnimation gives "Fade"
        /// and UIAnimationInterval gives "Interval".
        /// </summary>
        public static string GetName(Type type)
        {
            return type.Name.Replace("UI", "").Replace("Animation", "");
        }

        /// <summary>
        /// Must run before Play. It applies the pending JSON only on the first call, retries
        /// InitComponents until it succeeds, and snapshots the start state once components are
        /// found; gameObject is replaced on every call.
        /// </summary>
        public void Initialize(GameObject go, bool saveRawData = true)
        {
            gameObject = go;

            if (!isDeserialized)
            {
                DoDeserialize();
                isDeserialized = true;
            }

            if (!isSupported)
            {
                isSupported = InitComponents();
            }

            if (isSupported & saveRawData)
            {
                SaveRawData();
            }
        }

        /// <summary>
        /// 首次初始化动画时, 保存当前对象的状态作为动画最终恢复的状态
        /// </summary>
        protected void SaveRawData()
        {
            // Repeated Initialize calls keep the first snapshot, so the restore point is the state
            // seen at the first successful initialization.
            if (!_hasRawData)
            {
                SnapshotRawData();
            }

            _hasRawData = true;
        }

        /// <summary>
        /// 快照开始动画前的数据
        /// </summary>
        protected virtual void SnapshotRawData()
        {
        }

        private bool _hasRawData;

        /// <summary>
        /// 播放当前动画
        /// </summary>
        /// <param name="resetToStartState">是否需要在开始前rollback到动画起始状态</param>
        /// <param name="showDebugInfo"></param>
        /// <returns>动画tween</returns>
        public Tween Play(bool resetToStartState, bool showDebugInfo = false)
        {
            // Returns null instead of a sequence when the components were never found, so callers
            // must handle a null tween.
            if (!isSupported)
            {
                return null;
            }

            _showDebugInfo = showDebugInfo;
            Sequence result = DOTween.Sequence();

            if (resetToStartState)
            {
                // With resetOnStart the reset is deferred to the sequence's start callback, so it
                // happens when the sequence actually begins playing; otherwise the state is reset
                // immediately, before the sequence is built.
                if (resetOnStart)
                {
                    result.OnStart(() =>
                    {
                        if (_showDebugInfo)
                        {
                            PrettyLog.Log("UIAnim {0} is started", id);
                        }
                        
                        ResetToStartState();
                    });    
                }
                else
                {
                    this.ResetToStartState();
                }
            }

            // The subclass tween carries this animation's ease and id, so DOTween calls that kill
            // or look up tweens by id reach it.
            result
                .Append(GetTween().SetEase(ease).SetId(id))
                .OnComplete(() =>
                {
                    if (_showDebugInfo)
                    {
                        PrettyLog.Log("UIAnim {0} is completed", id);
                    }
                });
            return result;
        }

        /// <summary>
        /// 重置为动画开始前的状态
        /// </summary>
        public abstract void ResetToStartState();

        /// <summary>
        /// 生成动画
        /// </summary>
        /// <returns>动画tween</returns>
        protected abstract Tween GetTween();

        /// <summary>
        /// 动画组件对象数据是否正确
        /// </summary>
        /// <returns><c>True</c> if this instance is path supported.</returns>
        protected abstract bool InitComponents();

        /// <summary>
        /// Joins the assembly full name, the type full name and the JsonUtility JSON with '!'; only
        /// fields that JsonUtility serializes end up in the JSON part.
        /// </summary>
        public virtual string Serialize()
        {
            Type type = GetType();
            string assemblyFullName = type.Assembly.FullName;
            string typeFullName = type.FullName;
            string data = JsonUtility.ToJson(this);
            return $"{assemblyFullName}!{typeFullName}!{data}";
        }

        /// <summary>
        /// Holds the JSON from Deserialize until Initialize applies it through DoDeserialize.
        /// </summary>
        private string serializedData;

        public static UIAnimationBase Deserialize(string data)
        {
            // Splitting on every '!' means the data is accepted only when none of the three parts
            // contains '!'.
            string[] splits = data.Split('!');
            if (splits.Length != 3)
            {
                PrettyLog.Error("Invalid serialized UIAnimation data: \n{0}", data);
                return null;
            }

            // Assembly.Load throws if the assembly name cannot be resolved, so only a missing type
            // inside a loaded assembly reaches the warning below.
            Type type = Assembly.Load(splits[0]).GetType(splits[1]);
            if (type == null)
            {
                PrettyLog.Warn("Serialized type '{0}' is not found", splits[1]);
                return null;
            }

            if (!type.IsSubclassOf(typeof(UIAnimationBase)))
            {
                PrettyLog.Error("Serialized type '{0}' is not a UIAnimationBase's subclass", type);
                return null;
            }

            // This needs a concrete type with a public parameterless constructor; the JSON is only
            // stored here, not applied.
            UIAnimationBase target = (UIAnimationBase)Activator.CreateInstance(type);
            target.serializedData = splits[2];
            return target;
        }

        protected void DoDeserialize()
        {
            // Overwrites fields on this existing instance, so constructor defaults survive for any
            // key the JSON lacks.
            JsonUtility.FromJsonOverwrite(serializedData, this);
        }
    }

    /// <summary>
    /// 2D图形动画(基于透明度)
    /// </summary>
    [Serializable]
    public abstract class UIAlphaAnimation : UIAnimationBase
    {
        protected Graphic _graphic;
        protected CanvasGroup _canvasGrp;

        /// <summary>
        /// The animation is supported when at least one of Graphic or CanvasGroup exists;
        /// components already found are kept across retries.
        /// </summary>
        protected override bool InitComponents()
        {
            if (gameObject != null)
            {
                if (_graphic == null)
                {
                    _graphic = gameObject.GetComponent<Graphic>();
                }

                if (_canvasGrp == null)
                {
                    _canvasGrp = gameObject.GetComponent<CanvasGroup>();
                }
            }

            return _graphic != null || _canvasGrp != null;
        }
    }

    /// <summary>
    /// 2D图形动画(基于transform)
    /// </summary>
    [Serializable]
    public abstract class UITransformAnimation : UIAnimationBase
    {
        protected RectTransform _rectTransform;

        /// <summary>
        /// Only UI objects qualify, because the cast to RectTransform yields null for a plain
        /// Transform.
        /// </summary>
        protected override bool InitComponents()
        {
            if (_rectTransform == null && gameObject != null)
            {
                _rectTransform = gameObject.transform as RectTransform;
            }

            return _rectTransform != null;
        }
    }

    /// <summary>
    /// 延迟
    /// </summary>
    [Serializable]
    public class UIAnimationInterval : UIAnimationBase
    {
        /// <summary>
        /// An interval needs no components, so it is supported on any GameObject.
        /// </summary>
        protected override bool InitComponents()
        {
            return true;
        }

        public override void ResetToStartState()
        {
        }

        protected override Tween GetTween()
        {
            return null;
        }
    }

    #endregion

    #region 动画效果相关

    /// <summary>
    /// 透明度动画，从startAlpha渐变到endAlpha
    /// </summary>
    [Serializable]
    public class UIFadeAnimation : UIAlphaAnimation
    {
        /// <summary>
        /// Both alphas default to 1, so an unconfigured fade ends at full alpha.
        /// </summary>
        public float startAlpha = 1;
        public float endAlpha = 1;

        /// <summary>
        /// The CanvasGroup wins when both components exist, matching GetTween, so the reset and the
        /// tween drive the same alpha.
        /// </summary>
        public override void ResetToStartState()
        {
            if (_canvasGrp != null)
            {
                _canvasGrp.alpha = startAlpha;
            }
            else if (_graphic != null)
            {
                // Color is a struct, so it is copied, changed and assigned back for the change to
                // take effect.
                Color newC = _graphic.color;
                newC.a = startAlpha;
                _graphic.color = newC;
            }
        }

        protected override Tween GetTween()
        {
            // Stays null when neither component is present.
            Tween result = null;
            if (_canvasGrp != null)
            {
                result = _canvasGrp.DOFade(endAlpha, duration);
            }
            else if (_graphic != null)
            {
                result = _graphic.DOFade(endAlpha, duration);
            }

            return result;
        }
    }

    /// <summary>
    /// 缩放动画
    /// </summary>
    [Serializable]
    public class UIScaleAnimation : UITransformAnimation
    {
        public Vector2 startScale = Vector2.one;
        public Vector2 endScale = Vector2.one;

        public override void ResetToStartState()
        {
            // The target is built from the 2D start scale and the current z scale.
            _rectTransform.localScale = startScale.ToVector3(_rectTransform.localScale.z);
        }

        protected override Tween GetTween()
        {
            //对于RectTransform我们对localScale的设置会被同步到lossyScale, 这点也会体现在层级面板中
            return _rectTransform.DOScale(endScale.ToVector3(_rectTransform.localScale.z), duration);
        }
    }

    /// <summary>
    /// 位移动画
    /// </summary>
    [Serializable]
    public class UISlideAnimation : UITransformAnimation
    {
        public Vector2 startOffset = Vector2.zero;
        public Vector2 endOffset = Vector2.zero;

        /// <summary>
        /// The anchored position is captured at the first successful Initialize, and both offsets
        /// are relative to it; e.g. raw (10, 20) with startOffset (0, -50) starts at (10, -30).
        /// </summary>
        private Vector2 _rawPosition;
        
        private Vector2 startPos => _rawPosition + startOffset;
        private Vector2 endPos => _rawPosition + endOffset;

        protected override void SnapshotRawData()
        {
            base.SnapshotRawData();

            _rawPosition = _rectTransform.anchoredPosition;
        }

        public override void ResetToStartState()
        {
            _rectTransform.anchoredPosition = startPos;
        }

        protected override Tween GetTween()
        {
            var result = _rectTransform.DOAnchorPos(endPos, duration);

            // The callback snaps to endPos rather than the start, so an interrupted slide ends
            // where a finished one would.
            result.OnKill(() =>
            {
                // 当被kill的时候, 需要把状态归位 
                _rectTransform.anchoredPosition = endPos;
                if (_showDebugInfo) PrettyLog.Log("UIAnim {0} is killed", id);
            });
            return result;
        }
    }

    /// <summary>
    /// 文本闪烁
    /// </summary>
    [Serializable]
    public class UIFlashAnimation : UIAnimationBase
    {
        /// <summary>
        /// 材质属性1
        /// </summary>
        public int _fxPropVal1 = 0;

        /// <summary>
        /// 材质属性2
        /// </summary>
        public int _fxPropVal2 = 1;

        /// <summary>
        /// 特效shader名字
        /// </summary>
        public string _shaderName = "MELDENEX/UI/White";

        /// <summary>
        /// 特效shader中需要修改的属性值名
        /// </summary>
        public string _propName = "_Level";

        /// <summary>
        /// 闪烁次数
        /// </summary>
        public int _times = 2;

        private Shader _fxShader;
        private Sequence _tween;
        private Graphic _g;
        private Material _oldMat,_fxMat;
        
        protected override bool InitComponents()
        {
            // Runs while the animation is unsupported. Each call builds a fresh effect material
            // from the cached shader, and the shader lookup is retried only while the shader is
            // still missing.
            _g = gameObject.GetComponent<Graphic>();

            if (_fxShader == null)
            {
                _fxShader = Shader.Find(_shaderName);
                if (_fxShader == null)
                {
                    PrettyLog.Error("Cannot find flash effect shader, shadeName:" + _shaderName);
                    _fxMat = null;
                }
            }
            _fxMat = _fxShader != null ? new Material(_fxShader) : null;
            return _g != null && _fxMat != null;
        }

        protected override void SnapshotRawData()
        {
            base.SnapshotRawData();

            // Keeps the Graphic's material from before the flash so the kill callback can put it
            // back.
            _oldMat = _g.material;
        }

        public override void ResetToStartState()
        {
            if (_g == null || _fxMat == null)
            {
                return;
            }

            // Resetting puts the Graphic on the effect material at the first property value.
            _fxMat.SetFloat(_propName, _fxPropVal1);
            _g.material = _fxMat;
        }

        protected override Tween GetTween()
        {
            if (_g == null || _fxMat == null)
            {
                return null;
            }
            
            // Each flash is one tween up and one tween down, so duration 0.5 with 2 times gives
            // 0.125 seconds per tween, and 4 tweens total 0.5.
            float tweenTime = duration / _times / 2;
            _tween = DOTween.Sequence()
                .OnKill(() =>
                {
                    if (_g != null)
                    {
                        _g.material = _oldMat;
                    }
                });
            for (int i = 0; i < _times; i++)
            {
                // Each iteration goes from the current property value to _fxPropVal2 and then back
                // to _fxPropVal1.
                _tween
                    .Append(DOTween.To(() => _fxMat.GetFloat(_propName), v => { _fxMat.SetFloat(_propName, v); }, _fxPropVal2, tweenTime))
                    .Append(DOTween.To(() => _fxMat.GetFloat(_propName), v => { _fxMat.SetFloat(_propName, v); }, _fxPropVal1, tweenTime));
            }

            return _tween;
        }
    }

    /// <summary>
    /// 区域变化动画
    /// </summary>
    [Serializable]
    public class UISizeDeltaAnimation : UITransformAnimation
    {
        /// <summary>
        /// Both ends default to a 100 by 100 sizeDelta, so an unconfigured instance does not
        /// visibly change size.
        /// </summary>
        public Vector2 startSizeDelta = Vector2.one * 100;
        public Vector2 endSizeDelta = Vector2.one * 100;

        public override void ResetToStartState()
        {
            _rectTransform.sizeDelta = startSizeDelta;
        }

        protected override Tween GetTween()
        {
            return _rectTransform.DOSizeDelta(endSizeDelta, duration);
        }
    }

    #endregion
#pragma warning restore
}
