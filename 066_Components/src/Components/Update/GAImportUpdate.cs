/*
 * Reports analytics events for each step of the version update flow: fetching update configs,
 * confirming and running downloads, patching, installing and storage permission. Most public
 * methods go through Send, which passes the category "Version" followed by an event name and extra
 * fields to the inherited Report. PatchTime is the exception and reports a numeric value through
 * App.uniReport instead. BuildEnvs packs the environment flags into a single underscore-joined
 * field, and patch and install results also carry the Android app version.
 */
using System;
using System.Linq;
using Nornerio.Bamboo;
using UnityEngine;

namespace Components.Update
{
	public class GAImportUpdate : GA
	{
		//'Version' '事件名' 'ext1' 'ext2' 'ext3' 'ext4'

		private static void Send(params string[] os) 
		{
			Report("Version", os);
		}

		/// <summary>
		/// Each nullable flag is left out when null, and each false bool becomes an empty entry, so
		/// only the known or true conditions appear in the output.
		/// </summary>
		static string BuildEnvs(bool? isPatch, bool? inMobile = null, bool isForce = false, bool isHotUpdate = false)
		{
			var items = new[]
			{
				inMobile == null ? null : inMobile.Value ? "Mobile" : "Wifi",
				isPatch == null ? null : isPatch.Value ? "Pat" : "Pkg",
				isForce ? "Force" : string.Empty,
				isHotUpdate ? "Hot" : string.Empty
			};
			// Null and empty entries are dropped before joining. For example, isPatch true,
			// inMobile false, isForce true and isHotUpdate false gives "Wifi_Pat_Force", while
			// null flags with both bools false give an empty string.
			return String.Join("_", from i in items where !String.IsNullOrEmpty(i) select i);
		}

		static string GetApkVersion()
		{
			// On every other platform this returns null, so that field is sent as null.
			if (FeatureConfig.IsAndroid)
			{
				return Application.version;
			}

			return null;
		}

		public static void QueryUpdateConfigs(string info)
		{
			Send("QueryUpdateConfigs", info);
		}

		public static void ConfigError(string errInfo)
		{
			Send("ConfigError", errInfo);
		}

		public static void OpenUrlConfirm(bool confirm, bool inMobile, bool isForce)
		{
			// Concatenating the bool yields an event name of "OpenUrl_True" or "OpenUrl_False";
			// the confirm variants below follow the same pattern.
			Send("OpenUrl_" + confirm, BuildEnvs(null, inMobile, isForce));
		}

		public static void DownloadConfirm(bool confirm, bool isPatch, bool inMobile, bool isForce)
		{
			Send("Download_" + confirm, BuildEnvs(isPatch, inMobile, isForce));
		}

		//Http下载条件之一，完成状态
		public static void DownloadResult(string success, bool isPatch, bool inMobile, bool isForce)
		{
			Send("DownloadResult", success, BuildEnvs(isPatch, inMobile, isForce));
		}

		//patching/compose/terse/Wifi 合成apk返回的状态，或者合成跳转
public static void PatchResult(string result, bool isForce, bool isHot)
{
    Send("PatchResult", result, BuildEnvs(null, null, isForce, isHot), GetApkVersion());
}

        public static void PatchTime(int seconds)
        {
            App.uniReport.Report(new[] { "Version", "PatchTime" }, seconds);
        }
        
        public static void InstallConfirm(bool confirm, bool isPatch, bool isForce, bool isHot)
		{
			Send("InstallConfirm_" + confirm, BuildEnvs(isPatch, null, isForce, isHot));
		}

		public static void InstallResult(bool success, bool isPatch, bool isForce, bool isHot)
		{
			Send("InstallResult", success.ToString(), BuildEnvs(isPatch, null, isForce, isHot), GetApkVersion());
		}

		public static void Permission(bool hasWrite)
		{
			Send("Permission", "Write", hasWrite.ToString());
		}
		//ToInstall失败
		//apk/Failed/platform_simulator/platform_...,/splitted.apk1,/splitted.apk2,...
		public static void ParseInstallResultError(string message)
		{
			// This reuses the InstallResult event name with "Unknown" in the success slot, so
			// these errors are grouped with ordinary install results.
			Send("InstallResult", "Unknown", message);
		}
	}
}
