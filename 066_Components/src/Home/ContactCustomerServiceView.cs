/*
 * Shows a confirm dialog for sending a game record and plays an icon fly-in animation when the
 * send succeeds. UpdateModel either opens the ask dialog or goes straight to the result handler
 * using the model's isSendDataSuccess. A confirm click passes the stored record to the model's
 * confirmAction, along with OnConfirm as the callback, so the outcome comes back through the same
 * handler. On success, LogoFly scales and fades the icon in at its source parent, moves it under
 * the target parent and shrinks it there, then shows the tips object.
 */
using Components;
using Components.GameRecord;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
    public class ContactCustomerServiceView : ModelingViewInTime<ContactCustomerServiceView.Model>
    {
        public class Model
        {
            public GameRecordHeader record;
            public bool isShowAskDlg;
            public System.Action<GameRecordHeader, System.Action<bool>> confirmAction;
            public System.Action confirmCallback;
            public System.Action<bool> flyCallback;
            public bool isSendDataSuccess;
        }

        [SerializeField] private RectTransform m_IconTrans;
        [SerializeField] private Image m_IconImage;
        [SerializeField] private RectTransform m_LogoSourceParentTrans;
        [SerializeField] private RectTransform m_LogoTargetParentTrans;
        [SerializeField] private GameObject m_TipsObj;
        [SerializeField] private GameObject m_AskDlgObj;
        [SerializeField] private float m_IconFlyTime = 0.2f;

        private Model m_Model;
        /// <summary>
        /// Fixed 0.5 s, not serialized, shared by the first scale-in tween and the fade-in so both
        /// finish together.
        /// </summary>
        private float m_ShowIconTime = 0.5f;

        /// <summary>
        /// Only the dialog branch stores the model in m_Model, so a later OnClickConfirm uses the
        /// last model that opened the dialog. timeTaken is left unchanged.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken) {
            if (model.isShowAskDlg) {
                m_Model = model;
                // Puts an icon left over from an earlier animation back at the source parent and
                // hides it before the dialog opens.
                Reset();
                m_AskDlgObj.SetActive(true);
                return;
            }
            OnConfirm(model.isSendDataSuccess);
        }

        /// <summary>
        /// Returns the icon to the source parent at scale one, zero anchored position and hidden.
        /// LogoFly relies on this starting state.
        /// </summary>
        private void Reset() {
            m_IconTrans.SetParent(m_LogoSourceParentTrans);
            m_IconTrans.localScale = Vector3.one;
            m_IconTrans.anchoredPosition = Vector2.zero;
            m_IconTrans.gameObject.SetActive(false);
        }

        /// <summary>
        /// Also hides the tips that the last animation step turns on.
        /// </summary>
        public void Close() {
            Reset();
            m_TipsObj.SetActive(false);
        }
        
        public void OnClickCancel() {
            m_AskDlgObj.SetActive(false);
        }

        public void OnClickConfirm() {
            // The caller decides whether sending worked and reports it by invoking the passed
            // OnConfirm with the result.
            m_Model.confirmAction?.Invoke(m_Model.record, OnConfirm);
        }

        private void OnConfirm(bool isSuccess)
        {
            m_AskDlgObj.SetActive(false);
            if (isSuccess) {
                m_IconTrans.gameObject.SetActive(true);
                LogoFly();
            } else {
                // On failure the icon stays hidden and an upload-failure message box is shown
                // instead.
                MessageBox.ShowMessage("上传牌局数据失败，有问题请联系客服！", null, null);
            }
        }

        private void LogoFly() {
            // The icon starts at 0.1 scale and fully transparent. The DOFade at the end of this
            // method runs alongside the first DOScale over the same m_ShowIconTime.
            m_IconTrans.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            Color col = m_IconImage.color;
            m_IconImage.color = new Color(col.r, col.g, col.b, 0);
            Vector3 showScale = Vector3.one;
            m_IconTrans.DOScale(showScale, m_ShowIconTime).OnComplete(() => {
                // Scaling to the value it already has makes this tween a 0.2 s pause before the
                // flight.
                m_IconTrans.DOScale(showScale, 0.2f).OnComplete(() => {
                    // SetParent keeps the world position by default, so the icon stays where it is
                    // on screen and DOAnchorPos then animates it to the target parent's anchor.
                    m_IconTrans.SetParent(m_LogoTargetParentTrans);
                    m_IconTrans.localScale = Vector3.one;
                    // The snapping argument is true, so the anchored position is rounded to whole
                    // values while it moves.
                    m_IconTrans.DOAnchorPos(Vector2.zero, m_IconFlyTime, true);
                    // During the flight x and y shrink to 0.7 over the same m_IconFlyTime as the
                    // move. When that finishes, the tips are shown, the icon is hidden and its
                    // scale is restored.
                    Vector3 scaleRate = new Vector3(0.7f, 0.7f, 0);
                    m_IconTrans.DOScale(scaleRate, m_IconFlyTime).OnComplete(() => {
                        m_TipsObj.SetActive(true);
                        m_IconTrans.gameObject.SetActive(false);
                        m_IconTrans.localScale = Vector3.one;
                    }).SetAutoKill();
                }).SetAutoKill();
            }).SetAutoKill();
            m_IconImage.DOFade(1, m_ShowIconTime).SetAutoKill();
        }
    }
}
