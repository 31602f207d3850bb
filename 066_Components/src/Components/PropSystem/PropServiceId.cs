/*
 * Prop service endpoints with explicit ids; Unknown = 0 is the only one without a CommField text.
 */
using Nornerio.CoreData.Pattern;

namespace Components.PropSystem
{
	public enum PropServiceId
	{
		Unknown = 0,

		[CommField("local")]
		Local = 1,
		
		[CommField("backend")]
		Backend = 2,
		
		// 只有测试服后台有一个预发布地址
		[CommField("develop")]
		Develop = 3,
	}
}
