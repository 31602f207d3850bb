/*
 * Drives the pop-in and pop-out of the host-choosing panel and the pressed look of its buttons.
 * Awake records the panel's designed scale and collapses it to zero. Show and Hide tween that
 * scale, tagging each tween with viewRoot as its id so the next call can kill it first. A hidden
 * panel is deactivated through ResetView, either directly or when the hide tween is killed.
 * OnPress and OnRelease share pressingIndex, so only one button sits lowered at a time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SDH.View
{
    public class ChooseHostWindowEffect : MonoBehaviour
    {
        [SerializeField] private float clickEffectDestroySec = 2.0f;
        [SerializeField] private float showAnimTimeSec = 0.5f;
        [SerializeField] private float btnPressHeight = 7.0f;
        [SerializeField] private Transform viewRoot;
        [SerializeField] private Transform[] btnRoot;
        [SerializeField] private GameObject[] clickEffects;
        [SerializeField] private GameObject clickEffectPrefab;
        [SerializeField] private Ease showEase;
        
        /// <summary>
        /// A value of -1 means no button is pressed, and OnRelease returns early on it.
        /// </summary>
        private int pressingIndex = -1;
        /// <summary>
        /// This is true while the scale-down tween runs, which lets Show interrupt a hide that is
        /// in progress.
        /// </summary>
        private bool hiding;

        private Vector3 rawScale;
        void Awake()
        {
            rawScale = viewRoot.localScale;
            viewRoot.localScale = Vector3.zero;
        }

        public void ResetView()
        {
            hiding = false;
            viewRoot.gameObject.SetActive(false);
        }

        public void Show(bool fast)
        {
            // An already visible view that is not hiding is left alone, so a repeated Show does
            // not restart the pop-in.
            if (viewRoot.gameObject.activeSelf && !hiding)
                return;
        
            // Killing by the viewRoot id stops a running hide tween. Because that tween carries
            // OnKill(ResetView), the kill also clears hiding and deactivates the view, and the
            // next line activates it again.
            DOTween.Kill(viewRoot);
            viewRoot.gameObject.SetActive(true);
        
            if (!fast)
            {
                viewRoot.localScale = Vector3.zero;
                // With fast set, no tween runs and the view is set straight to its designed scale.
                viewRoot.DOScale(rawScale, showAnimTimeSec)
                    .SetEase(showEase)
                    .SetId(viewRoot);
            }
            else
            {
                viewRoot.localScale = rawScale;
            }
        }

        public void Hide(bool fast)
        {
            // Kills any running show or earlier hide first. Killing an earlier hide also runs its
            // ResetView.
            DOTween.Kill(viewRoot);
            if (!fast)
            {
                hiding = true;
                // ResetView is attached through OnKill, so it runs whenever this tween is killed,
                // including when a later Show or Hide kills it.
                viewRoot.DOScale(0f, showAnimTimeSec)
                    .OnKill(ResetView)
                    .SetId(viewRoot);
            }
            else
            {
                ResetView();
            }
        }

        public void OnPress(int index)
        {
            // Pressing a different button raises the previous one first. Pressing the same index
            // again skips the release, re-applies the offset and spawns another effect.
            if (index != pressingIndex)
                OnRelease();
        
            pressingIndex = index;
            var localPos = btnRoot[index].localPosition;
            // Only z changes. For example, with btnPressHeight 7 a button at (10,20,0) moves to
            // (10,20,7). OnRelease sets z to 0, not back to any earlier z.
            localPos.z = btnPressHeight;
            btnRoot[index].localPosition = localPos;

            if (clickEffects[index] != null)
                InstantiatePressFx(clickEffects[index].transform);
        }

        public void OnRelease()
        {
            var index = pressingIndex;
            if (index < 0)
                return;
        
            var localPos = btnRoot[index].localPosition;
            localPos.z = 0f;
            btnRoot[index].localPosition = localPos;
        
            pressingIndex = -1;
        }

        private void InstantiatePressFx(Transform parent)
        {
            if (clickEffectPrefab != null)
            {
                var clickFx = Instantiate(clickEffectPrefab, parent);
                clickFx.transform.localPosition = Vector3.zero;
                // Each spawned effect is destroyed after clickEffectDestroySec, which defaults to
                // 2 seconds.
                Destroy(clickFx.gameObject, clickEffectDestroySec);
            }
        }
    }
}
