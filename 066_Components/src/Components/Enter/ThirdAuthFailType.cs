 
namespace Components.Enter
{
	/// <summary>
	/// 授权失败原因
	/// </summary>
	public enum ThirdAuthFailType
	{
		Default = 0,
		/// <summary>
		/// Cancel separates a user cancel from other failures, which fall under Default.
		/// </summary>
		Cancel = 1
	}
}
