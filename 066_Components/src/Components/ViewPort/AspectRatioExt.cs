/*
 * Sorts the current screen's width-to-height ratio into three bands.
 */
using Components.SystemWrapper;
using UnityEngine;

namespace Components.ViewPort {
	public static class AspectRatioExt {
		public static AspectRatios GetAspectRatio(this DeviceInfo deviceInfo) {
			float aspectRatio = (float)(Screen.width) / (float)(Screen.height);
			// For example, 2340x1080 gives about 2.17 (Wide), 1920x1080 gives 1.78 (Design) and
			// 2048x1536 gives 1.33 (Pad).
			if (aspectRatio > 1.9888889f) {
				return AspectRatios.Wide;
			}
			
			if (aspectRatio > 1.7222222f) {
				return AspectRatios.Design;
			}
			
			return AspectRatios.Pad;
		}
	}
}
