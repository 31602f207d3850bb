/*
 * Carries a callback that shows or hides the entrance.
 */
using System;

namespace Home3D
{
	public class EntranceVisibilityDelegateModel
	{
		/// <summary>
		/// 切换Entrance显隐的代理方法
		/// </summary>
		public Action<bool> SetEntranceVisibilityDelegate;
	}
}
