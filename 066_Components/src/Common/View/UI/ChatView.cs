/*
 * Shows chat messages as bubbles at the sender's seat. Init fills the bubble hub with one
 * BubbleView per player, found under each child of the given transform. Each chat model is then
 * translated and shown for tChat seconds at its source view index.
 */
using Components;
using Components.PlayerInfo;
using Components.User;
using GameBase;
using UnityEngine;

namespace Common.View.UI
{
    public class ChatView : ModelingViewInTime<TChatInfo>, IPlayerInfoSubView
    {
        [SerializeField] float tChat = 3.0f;

        [SerializeField] Components.UI.BubbleViewHub bubbles;

        [Header("人物信息归一化的初始化：")]
        [SerializeField]
        string viewPath = string.Empty;

        protected override void UpdateModel(TChatInfo info, ref float timeTaken)
        {
            // Consortia and group chats are dropped without a bubble.
            if(info.m_Type == TChatType.ctConsortia || info.m_Type == TChatType.ctGroup)
            {
                return;
            }
            
            info.m_Content = TGameChat.TranslateChat(info.m_Content);

            if (info.m_Type != TChatType.ctSystem) // 系统头上的表情
            {
                // A bubble needs a source or destination name and a non-negative sender view
                // index, and system messages never get one.
                if (!string.IsNullOrEmpty(info.m_SrcName) || !string.IsNullOrEmpty(info.m_DestName))
                {
                    if (info.m_SrcViewIndex >= 0)
                    {
                        bubbles.ShowBubble(info.m_SrcViewIndex, info.m_Content, tChat);
                    }
                }
            }
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            bubbles.bubbles = new Components.UI.BubbleView[playerCount];
            for (int i = 0; i < playerCount; ++i)
            {
                // Child i of trans has to be player i's view, and viewPath locates the bubble
                // beneath it.
                bubbles.bubbles[i] = trans.GetChild(i).Find(viewPath).GetComponent<Components.UI.BubbleView>();
            }
        }
    }
}
