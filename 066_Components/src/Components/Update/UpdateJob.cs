/*
 * Turns a fetched update config into decisions for the running version. It works out whether a
 * newer version exists, whether the update is forced, and which patch URL and checksum apply to
 * the current version. It also decides whether to send the user to a browser and whether hot
 * update is allowed. Everything is computed once in the constructor and exposed through read-only
 * properties. Versions are compared on major, minor and build only.
 */
using GameBase;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Pattern.Extends;
using LitJson;
using System;
using System.Linq;

namespace Components.Update
{
	public class UpdateJob
	{
		public string newVersion { get; private set; }
		public string curVersion { get; private set; }
		public string versionInfo { get; private set; }
		public string patchVersionInfo { get; private set; }
		public bool canUpdate { get; private set; }
		public bool isForced { get; private set; }
		public string patchUrl { get; private set; }
		public string fullPkgUrl { get; private set; }
		public string winSetupPkgUrl { get; private set; }
		public string pcBrowserDownloadUrl { get; private set; }

		public bool useBrowser { get; private set; }
		public string patchChecksum { get; private set; }
		public string fullPkgChecksum { get; private set; }
		public bool isHotUpdateEnable { get; private set; }

		public UpdateJob(string curVersion, UpdateConfigData data)
		{
			this.curVersion = curVersion;
			newVersion = data.version;
			versionInfo = data.info;
			patchVersionInfo = data.patchInfo;
			// An empty new version, or one equal to the current version ignoring case, returns
			// early. canUpdate, the URLs, the browser flag and the hot-update flag then keep their
			// default values.
			if (string.IsNullOrEmpty(newVersion) ||
				SysImport.strIsEqualIgnoreCase(newVersion, curVersion))
			{
				return;
			}

			canUpdate = CompareVersion(newVersion, curVersion) > 0;
			isForced = false;
			if (canUpdate)
			{
				// A non-null exemption list makes an available update forced unless the current
				// version appears in it; a null list leaves the update optional. For example, a
				// list containing "1.2" with current 1.2.0 compares equal, so the update stays
				// optional.
				var list = data.notForcedUpdateVersions;
				if (list != null)
				{
					isForced = true;
					foreach (var str in list)
					{
						if (CompareVersion(str, curVersion) == 0)
						{
							isForced = false;
						}
					}
				}
			}

			fullPkgUrl = data.url;
			fullPkgChecksum = data.pkgChecksum;
			pcBrowserDownloadUrl = data.pcBrowserDownloadUrl;
			winSetupPkgUrl = data.winSetupPkgUrl;

			string patchJson = data.patches;
			if (!string.IsNullOrEmpty(patchJson) &&
				JsonMapper.ToObject(patchJson).TryGetValue(curVersion, out var jPatchUrl) &&
				jPatchUrl.IsString)
			{
				// The patch file name, looked up in the patches map by current version, is
				// resolved against the folder of the full package URL. For example, dir/app.apk
				// with p.pat gives dir/p.pat.
				int lastSlashIndex = fullPkgUrl.LastIndexOf('/');
				patchUrl = fullPkgUrl.Substring(0, lastSlashIndex + 1) + jPatchUrl;
			}

			string checksumJson = data.patchesChecksum;
			if (!string.IsNullOrEmpty(checksumJson) &&
				JsonMapper.ToObject(checksumJson).TryGetValue(curVersion, out var jChecksum) &&
				jChecksum.IsString)
			{
				patchChecksum = jChecksum.ToString();
			}

			string browserVersion = data.useBrowserVersion;
			if (!string.IsNullOrEmpty(browserVersion) && browserVersion.Length > 2)
			{
				// The browser list is matched as pipe-delimited text, so the current version must
				// appear between two | characters. For example, |1.2.0|1.3.0| matches 1.2.0 but
				// not 1.2.
				var target = $"|{curVersion}|";
				if (browserVersion.IndexOf(target, StringComparison.Ordinal) >= 0)
				{
					useBrowser = true;
				}
			}

			// iOS and macOS always use the browser, whatever the list says.
			if (FeatureConfig.IsIOS)
			{
				useBrowser = true;
			}

			if (FeatureConfig.IsMacOS)
			{
				useBrowser = true;
			}

			isHotUpdateEnable = true;
			if (!string.IsNullOrWhiteSpace(data.supportHotUpdateVersion))
			{
				// A current version below the minimum hot-update version disables hot update and
				// returns before the device check runs.
				if (CompareVersion(curVersion, data.supportHotUpdateVersion) < 0)
				{
					// 版本太老，无法热更新
					isHotUpdateEnable = false;
					return;
				}
			}

			string systemVersion = UnityEngine.SystemInfo.operatingSystem;
			var deviceModel = UnityEngine.SystemInfo.deviceModel;
			var notSupportHDDevice = data.notSupportHotUpdateDevices;
			// Each entry's key is matched as a substring of the OS description. An empty value
			// blocks every device on that OS; otherwise only a device model contained in the value
			// is blocked. Any match disables hot update.
			isHotUpdateEnable = notSupportHDDevice == null ||
				!(notSupportHDDevice.Any(v => systemVersion.Contains(v.Key) &&
				 (v.Value.IsNullOrEmpty() || v.Value.Contains(deviceModel))));
		}

		public static int CompareVersion(string newVerStr, string curVerStr)
		{
			var newVer = new Version(newVerStr);
			var curVer = new Version(curVerStr);
			var newVersion = new Version(newVer.Major, newVer.Minor, newVer.Build < 0 ? 0 : newVer.Build); ;
			var curVersion = new Version(curVer.Major, curVer.Minor, curVer.Build < 0 ? 0 : curVer.Build); ;
			return newVersion.CompareTo(curVersion);
		}

		public string NewVersionInfo
		{
			get
			{
				var prevVer = new Version(curVersion);
				var newVer = new Version(newVersion);
				// A major or minor change shows the full version notes, while a build-only change
				// shows the patch notes. For example, 1.2.0 to 1.2.3 uses patchVersionInfo.
				if (prevVer.Major != newVer.Major ||
					prevVer.Minor != newVer.Minor)
				{
					return versionInfo;
				}
				else
				{
					return patchVersionInfo;
				}
			}
		}
	}
}
