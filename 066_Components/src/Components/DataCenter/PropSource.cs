using Nornerio.CoreData.Pattern;
using UniRx;

namespace Components.DataCenter
{
	/// <summary>
	/// 道具获取途径
	/// </summary>
	public enum PropSource
	{
		/// <summary>
		/// 服务端来源(原始)
		/// </summary>
		UnknownServerSource = 0,

		/// <summary>
		/// 购买（商店获取）
		/// </summary>
		Buy = 1,

		/// <summary>
		/// 奖励（系统发放）
		/// </summary>
		Reward = 2,
		
		/// <summary>
		/// 生成（系统生成）
		/// </summary>
		Generate = 3,

		/// <summary>
		/// 用掉（使用掉）。针对消耗性道具
		/// </summary>
		Use = 4,
		
		/// <summary>
		/// 接收（http接口）
		/// </summary>
		Accept = 5,
            
		/// <summary>
		/// 同步（下发列表）
		/// </summary>
		Sync = 6,
            
		/// <summary>
		/// 装备展示
		/// </summary>
		Show = 7,
	}
}
