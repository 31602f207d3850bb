/*
 * Shows a timed speech bubble at a player's seat. Init must run first: it fills the hub's bubble
 * array with one BubbleView per player. Each view is found at viewPath under the matching child of
 * the given transform. UpdateModel runs the model's callback, then shows the text at the model's
 * seat index for showDuration.
 */
using Components.UI;
using UnityEngine;

namespace Components.PlayerInfo
{
    public class GameBubbleViewHub : ModelingViewInTime<GameBubbleModel>, IPlayerInfoSubView
    {
        [SerializeField]
        BubbleViewHub m_GameBubbleViewHub;
        [SerializeField]
        float showDuration = 1f;
        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        string viewPath = string.Empty;

        protected override void UpdateModel(GameBubbleModel model, ref float timeTaken)
        {
            //播放气泡音效
            model.startCallback?.Invoke();
            m_GameBubbleViewHub.ShowBubble(model.seatIndex, model.info, showDuration);
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            m_GameBubbleViewHub.bubbles = new BubbleView[playerCount];
            // panel 创建完成后获取气泡的类
            for (int i = 0; i < playerCount; i++)
            {
                // Child i becomes seat i. Too few children, or a missing path, makes Find or
                // GetChild return nothing and this line throws.
                m_GameBubbleViewHub.bubbles[i] = trans.GetChild(i).Find(viewPath).GetComponent<BubbleView>();
            }
        }
    }

    [System.Serializable]
    public class GameBubbleModel
    {
        //座位
        public int seatIndex;
        //气泡信息
        public string info;
        //气泡显示时触发的回调
        public System.Action startCallback;

        /// <summary>
        /// The callback is optional, and UpdateModel invokes it with ?. so a null callback is
        /// simply skipped.
        /// </summary>
        public GameBubbleModel(int seat , string info , System.Action callback = null)
        {
            seatIndex = seat;
            this.info = info;
            startCallback = callback;
        }
    }
}
