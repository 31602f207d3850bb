using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
[System.Obsolete("use CanvasConfiger")]
public class CanvasScaleFixer : MonoBehaviour
{

	private void Awake()
	{
		CanvasScaler component = base.GetComponent<CanvasScaler>();
		// Maps the screen aspect between minRatio and maxRatio onto 0 to 1, clamped. For example,
		// 16:9 gives 1, 4:3 gives 0, and 1.555 gives about 0.5.
		if (component.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize && component.screenMatchMode == CanvasScaler.ScreenMatchMode.Expand)
		{
			float num = (float)Screen.width / (float)Screen.height;
			float num2 = this.maxRatio.x / this.maxRatio.y;
			float num3 = this.minRatio.x / this.minRatio.y;
			component.matchWidthOrHeight = Mathf.Lerp(0f, 1f, (num - num3) / (num2 - num3));
		}
	}

	public Vector2 maxRatio = new Vector2(16f, 9f);

	public Vector2 minRatio = new Vector2(4f, 3f);
}
