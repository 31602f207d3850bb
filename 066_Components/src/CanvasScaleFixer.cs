/*
 * Runs once on Awake, and only when the sibling CanvasScaler scales with screen size in Expand
 * mode. It sets matchWidthOrHeight from where the screen aspect falls between minRatio and
 * maxRatio.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
[System.Obsolete("use CanvasConfiger")]
public class CanvasScaleFixer : MonoBehaviour
{

	private void Awake()
	{
		CanvasScaler scaler = base.GetComponent<CanvasScaler>();
		if (scaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize && scaler.screenMatchMode == CanvasScaler.ScreenMatchMode.Expand)
		{
			float screenAspect = (float)Screen.width / (float)Screen.height;
			float maxAspect = this.maxRatio.x / this.maxRatio.y;
			float minAspect = this.minRatio.x / this.minRatio.y;
			// Lerp clamps t to the range 0 to 1, so a 4:3 screen gives 0 and 16:9 gives 1. With
			// the default ratios, a 1.5 aspect gives (1.5 - 1.333) / 0.444 ≈ 0.375.
			scaler.matchWidthOrHeight = Mathf.Lerp(0f, 1f, (screenAspect - minAspect) / (maxAspect - minAspect));
		}
	}

	public Vector2 maxRatio = new Vector2(16f, 9f);

	public Vector2 minRatio = new Vector2(4f, 3f);
}
