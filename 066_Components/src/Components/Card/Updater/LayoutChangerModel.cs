/*
 * Serializable game-channel message that sets the layout of one card area, picked by type and
 * index, with optional animation; LayoutType lists the layouts, SelfHandDefault being 0.
 */
using GameBase;

using EventQueueMessageAttribute = GameBase.EventQueueMessageAttribute;

namespace Components.Card.Updater
{
    [EventQueueMessage("", Channel = "game")]
    [System.Serializable]
    public struct LayoutChangerModel 
	{
		public LayoutType layout;
		public CardAreaType areaType;
		public int areaIndex;
		public bool showAnim;
    }

	public enum LayoutType
	{
		SelfHandDefault, // 自家手牌默认布局
		OtherHandDefault, // 他家手牌默认布局
		OtherHandVisible, // 他家手牌放大显示布局
		HandShow, // 碰吃牌布局
		HandShowControl, // 手动调节的碰吃牌布局
		BaseDefault, // 底牌布局
		BaseShow, // 底牌碰吃布局
	}
}
