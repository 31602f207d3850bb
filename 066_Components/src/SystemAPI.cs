/*
 * Static platform helpers. They map Unity internet reachability to NetworkType and read or write
 * the clipboard through GUIUtility.systemCopyBuffer. They also build a device description string
 * once and cache it for the process.
 */
using Cheers;
using Components.TopicApp.Data;
using Components.ExceptionUtils;

using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;


public class SystemAPI
{
  private const string csDeviceInfoSeparator = "__";
  static string _deviceInfos_cache = null;

  public static NetworkType GetNetworkType()
  {
    // Unmapped reachability values throw inside the lambda; NetworkType.Unknown is the fallback
    // handed to SafeInvoke.
    return ExceptionHelper.SafeInvoke(() =>
    {
      switch (Application.internetReachability)
      {
        case NetworkReachability.NotReachable: return NetworkType.None;
        case NetworkReachability.ReachableViaCarrierDataNetwork: return NetworkType.Mobile;
        case NetworkReachability.ReachableViaLocalAreaNetwork: return NetworkType.Local;
        default: throw new ArgumentOutOfRangeException();
      }
    }, NetworkType.Unknown);
  }

  public static void Vibrate()
  {
  }

  public static string getClipBoard()
  {
    var copyBoard = GUIUtility.systemCopyBuffer;

    return copyBoard;
  }

  public static void setClipBoard(string content)
  {
    GUIUtility.systemCopyBuffer = content;
  }

  public static string getLaunchUrl()
  {
    return string.Empty;
  }

  public static string getDeviceInfos()
  {
    // Once built, the cached string is returned unchanged, so all later calls see the same device
    // description.
    if (_deviceInfos_cache != null)
    {
      return _deviceInfos_cache;
    }
    // Fields are OS, model, CPU, RAM, GPU name, VRAM and unique id, joined by "__", with the
    // memory sizes in megabytes and suffixed "M". An example is
    // OS__model__cpu__4096M__gpu__2048M__id.
    var infos = new StringBuilder();
    infos.Append(SystemInfo.operatingSystem);
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.deviceModel);
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.processorType);
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.systemMemorySize);
    infos.Append("M");
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.graphicsDeviceName);
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.graphicsMemorySize);
    infos.Append("M");
    infos.Append(csDeviceInfoSeparator);
    infos.Append(SystemInfo.deviceUniqueIdentifier);
    // Every space is removed from the whole string, including spaces inside the OS, CPU and GPU
    // names.
    _deviceInfos_cache = infos.ToString().Replace(" ", "");

    return _deviceInfos_cache;
  }
}
