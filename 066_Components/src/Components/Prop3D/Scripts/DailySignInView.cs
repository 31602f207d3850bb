/*
 * Opens and closes the daily sign-in dialog with scale-bounce tweens, driven by the model's isShow
 * flag, and rebinds the close button on every update.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Components.Prop3D.Scripts {
    public class DailySignInView : ModelingViewInTime<DailySignInView.Model> {
        [Serializable]
        public class Model {
            public bool isShow;
            public Action onClickCloseBtn;
        }

        [SerializeField] private Components.UI.FlagView btnClose;

        private Sequence closeSeq;

        protected override void UpdateModel(Model model, ref float timeTaken) {
            if (!model.isShow) {
                Close(() => { gameObject.SetActive(model.isShow); });
                return;
            }
            // A close tween that is still running also counts as closed, so the dialog is
            // reopened. Open kills that tween, so its deactivation callback never runs.
            if (!gameObject.activeSelf || (closeSeq != null && closeSeq.IsActive())) {
                gameObject.SetActive(true);
                Open();
            }

            // Listeners are replaced on each update, so only the newest model's close callback
            // runs.
            btnClose.btn.onClick.RemoveAllListeners();
            btnClose.btn.onClick.AddListener(() => {
                OnClickCloseBtn();
                model.onClickCloseBtn?.Invoke();
                
            });
        }

        private void OnClickCloseBtn() {
            GA.Report(GADesigns.DailySignInAbort);
        }

        private void Open() {
            transform.DOKill();
            closeSeq?.Kill();
            // Scales from 0 to 1.2 in about 0.083 s, then to 1, 1.1 and 1 in about 0.033 s each,
            // roughly 0.18 s in all.
            var seq = DOTween.Sequence();
            seq.Append(transform.DOScale(Vector3.one * 0f, 0f));
            seq.Append(transform.DOScale(Vector3.one * 1.2f, 0.25f * 1 / 3f));
            seq.Append(transform.DOScale(Vector3.one * 1f, 0.25f * 1 / 3f * 0.4f));
            seq.Append(transform.DOScale(Vector3.one * 1.1f, 0.25f * 1 / 3f * 0.4f));
            seq.Append(transform.DOScale(Vector3.one * 1, 0.25f * 1 / 3f * 0.4f));
            seq.Play();
        }

        private void Close(Action onCloseComplete) {
            var seq = DOTween.Sequence();
            // Kept so that a reopen can cancel the close before it deactivates the object; the
            // steps mirror Open but end at scale 0.
            closeSeq = seq;
            seq.Append(transform.DOScale(Vector3.one * 1f, 0))
                .Append(transform.DOScale(Vector3.one * 1.2f, 0.25f * 1 / 3f))
                .Append(transform.DOScale(Vector3.one * 1f, 0.25f * 1 / 3f * 0.4f))
                .Append(transform.DOScale(Vector3.one * 1.1f, 0.25f * 1 / 3f * 0.4f))
                .Append(transform.DOScale(Vector3.one * 0f, 0.25f * 1 / 3f * 0.4f))
                .OnComplete(() => { onCloseComplete?.Invoke(); })
                .Play();
        }
    }
}
