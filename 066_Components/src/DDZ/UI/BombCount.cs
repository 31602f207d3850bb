/*
 * Shows the bomb count as an animated label. Each UpdateValue plays the out-animation of the label
 * currently shown, then spawns a new copy of one of two hidden templates. The copy goes at the
 * template's anchored position, takes the count as its Text and plays its in-animation. _currentFx
 * points to the newest copy, and ResetView only plays it out.
 */
using Cheers;
using Components.UIAnimation;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DDZ.UI
{
    /// <summary>
    /// 炸弹倍数
    /// </summary>
    public class BombCount : UIBehaviour
    {

        [SerializeField] UIAnimationInOutPlaylist _level1FxTemplate;
        [SerializeField] UIAnimationInOutPlaylist _level2FxTemplate;

        UIAnimationInOutPlaylist _currentFx;
        
        
        /// <summary>
        /// The templates are only copied from and never shown themselves.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            _level1FxTemplate.gameObject.SetActive(false);
            _level2FxTemplate.gameObject.SetActive(false);
        }

        public void ResetView()
        {
            HideOldFx(_currentFx);
        }

        public void UpdateValue(int count, int level)
        {
            // The old label fades out while the new one plays in, so both can be visible for a
            // moment.
            HideOldFx(_currentFx);
            var newFx = MakeFx(count, level);
            newFx.gameObject.SetActive(true);
            newFx.PlayIn();
            _currentFx = newFx;
        }

        UIAnimationInOutPlaylist MakeFx(int count, int level)
        {
            // Level 0 picks the first template, and any other level picks the second, for example
            // 1 or 5.
            var template = level == 0 ? _level1FxTemplate : _level2FxTemplate;
            var instance = Instantiate(template);
            // The false argument keeps local placement, and the anchored position is then copied
            // so the copy sits where the template was laid out.
            instance.transform.SetParent(transform, false);
            (instance.transform as RectTransform).anchoredPosition = (template.transform as RectTransform).anchoredPosition;
            instance.GetComponent<Text>().text = count.ToString();
            return instance;
        }

        /// <summary>
        /// The object is destroyed only when its out tween completes, not right away.
        /// </summary>
        void HideOldFx(UIAnimationInOutPlaylist fx)
        {
            if (fx != null)
            {
                fx.PlayOut().tween.OnComplete(() => { Destroy(fx.gameObject); });
            }
        }

        #region DebugClickMe

        [ClickMe]
        void TestLevel1()
        {
            UpdateValue(1, 0);
        }

        [ClickMe]
        void TestLevel2()
        {
            UpdateValue(3, 1);
        }
        #endregion
    }
}
