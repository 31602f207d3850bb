/*
 * Two share targets, numbered 0 and 1 by position.
 */
using Nornerio.CoreData.Pattern;

namespace Common
{
	public enum ShareType
	{
		WechatFriends,
		WechatMoment
	}
}
