/*
 * Shows player chat as timed bubbles over seats. The base class feeds each TChatInfo to
 * UpdateModel, which skips consortia and group chat and translates the content. It then passes the
 * message to PopupChat, which drops system messages and messages with neither name, and pops that
 * seat's bubble for ChatTime seconds.
 */
using UnityEngine;
using Components;
using GameBase;
using ChinesePokerAI;

public class BubbleManager : ModelingViewInTime<TChatInfo>
{
	public Bubble[] GameBubbles;
	public Bubble[] ChatBubbles;
	public float ChatTime = 3.0f;

	void Awake()
	{
		foreach (var b in GameBubbles) {
			b.gameObject.SetActive (true);
		}

		foreach (var b in ChatBubbles) {
			if (b == null || b.gameObject == null)
				continue;
			b.gameObject.SetActive (true);
		}
	}

	public void PopupChat(TSeatType st, TChatInfo info)
	{
		if (info.m_Type == TChatType.ctSystem)
			return;

		if (string.IsNullOrEmpty (info.m_SrcName) && string.IsNullOrEmpty (info.m_DestName))
			return;

		if (st != null && ChatBubbles [(int)st] != null) { 
			ChatBubbles [(int)st].Popup (info.m_Content, ChatTime);
		}
	}

	protected override void UpdateModel(TChatInfo model, ref float timeTaken)
	{
		if (model.m_Type == TChatType.ctConsortia || model.m_Type == TChatType.ctGroup)
			return;
		
		model.m_Content = TGameChat.TranslateChat(model.m_Content);
		// The source view index is used directly as the ChatBubbles slot.
		PopupChat ((TSeatType)model.m_SrcViewIndex, model);
	}
}
