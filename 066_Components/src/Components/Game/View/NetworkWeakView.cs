/*
 * Shows or hides a weak-network notice from its model, with optional custom text and an optional
 * automatic hide after a delay. A model built from heartbeat status shows the notice only while
 * the status is Retry.
 */
using static GameBase.HeartBeat;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Game.View
{
    public class NetworkWeakView : ModelingViewInTime<NetworkWeakView.Model>
    {
        public struct Model
        {
            public bool Show;
            public string CustomTips;
            public float AutoHideSeconds;

            public static Model BuildUsingHeartBeatStatus(Status status)
            {
                return new Model() { Show = status == Status.Retry };
            }
        }

        public GameObject m_networkWeakView;

        public Text message;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (m_networkWeakView == null)
            {
                return;
            }

            // Killing fires an earlier sequence's onKill, which hides the view. So SetActive must
            // come after this to apply the new model's state.
            DOTween.Kill(this);

            m_networkWeakView.SetActive(model.Show);

            if (!model.Show)
            {
                return;
            }

            // A null CustomTips keeps the previous text.
            if (model.CustomTips != null)
            {
                message.text = model.CustomTips;
            }

            if (model.AutoHideSeconds > 0)
            {
                // The hide runs in onKill, which fires when the interval ends and the tween is
                // killed, or when a later update kills it.
                DOTween.Sequence().SetId(this).AppendInterval(model.AutoHideSeconds).onKill = () =>
                {
                    m_networkWeakView.SetActive(false);
                };
            }
        }
    }
}
