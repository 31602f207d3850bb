/*
 * Renders one stored event row: a sender line, the time, the message, and either the sender's
 * portrait or a placeholder. The remove and replay buttons call the model's delegates and then
 * fade the row out over 0.25 seconds. Refresh sets the alpha back to 1, so a row reused after a
 * fade becomes visible again.
 */
using System.Linq;
using Components.UI.PlayerList;
using Components.User;
using DG.Tweening;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent
{
    public class EventBoxItemView : MonoBehaviour
    {
        [SerializeField]
        private Button btnRemove;

        [SerializeField]
        private Button btnReplay;

        [SerializeField]
        private Text txtFrom;

        [SerializeField]
        private Text txtTime;

        [SerializeField]
        private Text txtMessage;

        [SerializeField]
        private Object avatarPortrait;

        [SerializeField]
        private GameObject avatarRoot;

        [SerializeField]
        private GameObject noAvatarRoot;

        public void Refresh(EventBoxItemViewModel model)
        {
            btnRemove.onClick.SetListener( () =>
            {
                model.RemoveDelegate();
                PlayRemoveAnim();
            });

            btnReplay.onClick.SetListener(() =>
            {
                model.ReplayDelegate();
                PlayRemoveAnim();
            });

            // An empty or missing username shows the fixed fallback label; otherwise the sender's
            // nickname or name is used.
            txtFrom.text = (string.IsNullOrEmpty(model.Sender?.Username) ? "未处理的消息" : $"{model.Sender.GetNickOrName()}发来的消息");
            // Shows year-month-day and 24-hour time down to the minute.
            txtTime.text = $"{model.Time:yyyy-MM-dd HH:mm}";
            txtMessage.text = model.Message;
            // The portrait is shown only when user info exists; otherwise the renderer is
            // destroyed and the placeholder root is shown instead.
            if (model.Sender?.UserInfo != null)
            {
                avatarRoot.SetActive(true);
                noAvatarRoot.SetActive(false);
                avatarPortrait.ParseComponent<IPortraitRenderer>().Show(model.Sender.UserInfo);
            }
            else
            {
                avatarPortrait.ParseComponent<IPortraitRenderer>().Destroy();
                avatarRoot.SetActive(false);
                noAvatarRoot.SetActive(true);
            }

            GetComponent<CanvasGroup>().alpha = 1;
        }

        private void PlayRemoveAnim()
        {
            var cg = GetComponent<CanvasGroup>();
            // The tween is tagged with this view as its id and fades alpha to 0 over 0.25 seconds,
            // the delay EventBoxView waits before it refreshes the list.
            DOTween.Sequence().SetId(this)
                .Append(DOTween.To(()=> cg.alpha, (a) => cg.alpha = a, 0f, 0.25f))
                .Play();
        }
    }
}
