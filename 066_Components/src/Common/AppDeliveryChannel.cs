/*
 * Names the channels the app is delivered through. Every member except LocalBuild carries a
 * CommField string, so LocalBuild alone has no such text form, and members take positional values
 * from OfficialWin = 0.
 */
using Nornerio.CoreData.Pattern;

namespace Common
{
	public enum AppDeliveryChannel
	{
		[CommField("official-win")]
		OfficialWin,
		[CommField("official-android")]
		OfficialAndroid,
		[CommField("Official-mac")]
		OfficialMac,

		[CommField("apple-store")]
		AppleStore,
		[CommField("huawei")]
		HuaWei,
		[CommField("mac-app-store")]
		MacAppStore,
		[CommField("xiaomi")]
		XiaoMi,
		[CommField("yingyongbao")]
		YingYongBao,
		[CommField("qihoo-360")]
		Qihoo360,
		[CommField("oppo")]
		Oppo,
		/// <summary>
		/// A build made and installed locally, outside every store.
		/// </summary>
		LocalBuild
	}
}
