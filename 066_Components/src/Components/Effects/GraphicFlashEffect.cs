/*
 * Flashes a UI Graphic by swapping in a new material built from _fxShader and tweening one float
 * property between two values. Each flash sequence captures the one before it and kills it on
 * start. The killed sequence's OnKill puts the original material back before the new one records
 * it. On kill, which DOTween's default auto-kill also triggers after completion, the recorded
 * material is restored.
 */
using DG.Tweening;
using UnityEngine;

namespace Components.Effects
{
    [RequireComponent(typeof(Graphics))]
    public class GraphicFlashEffect : MonoBehaviour
    {
        [SerializeField] private Shader _fxShader;
        [SerializeField] private int _fxPropVal1 = 0;
        /// <summary>
        /// Name of the shader float that the flash drives back and forth between _fxPropVal1 and
        /// _fxPropVal2.
        /// </summary>
        [SerializeField] private string _propName = "_Level";
        [SerializeField] private int _fxPropVal2 = 1;

        private Sequence _tween;
        //注意力集中的时间
        public float duration = .5f;
        [SerializeField]
        private int _times = 2;

        private UnityEngine.UI.Graphic _g;

        /// <summary>
        /// Returns null once this component has been destroyed; otherwise it looks up the Graphic
        /// once and caches it.
        /// </summary>
        UnityEngine.UI.Graphic g
        {
            get
            {
                if (this == null)
                {
                    return null;
                }
                if (_g == null)
                {
                    _g = GetComponent<UnityEngine.UI.Graphic>();
                }
                return _g;
            }
        }

        /// <summary>
        /// 播放闪烁特效
        /// </summary>
        public Tween Flash()
        {
            if (_fxShader == null)
            {
                PrettyLog.Error("Cannot find flash effect shader");
                return null;
            }

            // Each leg is duration / _times / 2. For example, 0.5 / 2 / 2 gives 0.125, and four
            // legs of 0.125 fill the 0.5 seconds.
            var everyFlashTime = duration / _times / 2f;

            // A new material is built on every call, so sequences that run one after another never
            // share tween state.
            var mat = new Material(_fxShader);
            Material oldMat = null;
            Sequence prevTween = _tween;

            _tween = DOTween.Sequence()
                .OnStart(() =>
                {
                    if (g == null && _tween != null)
                    {
                        _tween.Kill();
                    }

                    // Killing the earlier sequence runs its OnKill, which restores the original
                    // material, so the line below records that original and not the previous flash
                    // material.
                    if (prevTween != null && prevTween.IsPlaying()) prevTween.Kill();
                    //记下原始的material，以便闪烁结束后还原
                    oldMat = g.material;
                    //使用闪烁shader的material

                    mat.SetFloat(_propName, _fxPropVal1);
                    g.material = mat;
                })
                .OnKill(() =>
                {
                    if (g != null)
                    {
                        g.material = oldMat;
                    }
                });

            //闪烁效果其实是两个一样的效果往返叠加
            //_times设了几次，往返显示的时间就是_times 往返
            for (var i =0; i < _times; i++)
            {
                _tween
                    .Append(DOTween.To(() => mat.GetFloat(_propName), v => mat.SetFloat(_propName, v), _fxPropVal2, everyFlashTime))
                    .Append(DOTween.To(() => mat.GetFloat(_propName), v => mat.SetFloat(_propName, v), _fxPropVal1, everyFlashTime));
            }

            return _tween;
        }
    }
}
