using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
	[AddComponentMenu("UI/Effects/Text Vertical Gradient Color")]
	[RequireComponent(typeof(Text))]
	public class TextVerticalGradientColor : BaseMeshEffect, ITextGradientColor
	{
		public Color colorTop = Color.white;

		public Color colorBottom = Color.black;

		protected TextVerticalGradientColor()
		{
		}

		public static Color32 Multiply(Color32 a, Color32 b)
		{
			a.r = (byte)(a.r * b.r >> 8);
			a.g = (byte)(a.g * b.g >> 8);
			a.b = (byte)(a.b * b.b >> 8);
			a.a = (byte)(a.a * b.a >> 8);

			return a;
		}

		public static void CopyVerticalGradientColor(Text srcText, params Text[] dstTexts)
		{
			var srcColor = srcText.GetComponent<TextVerticalGradientColor>();
			foreach (var dstText in dstTexts)
			{
				if (dstText == null)
				{
					continue;
				}

				dstText.color = srcText.color;
				var dst = dstText.GetComponent<TextVerticalGradientColor>();
				if (srcColor != null && dst != null)
				{
					dst.colorTop = srcColor.colorTop;
					dst.colorBottom = srcColor.colorBottom;
				}
			}
		}

		private static void setColor(List<UIVertex> verts, int index, Color32 c)
		{
			var updated = verts[index];
			updated.color = Multiply(updated.color, c);
			verts[index] = updated;
		}

		private void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive())
			{
				return;
			}

			var vertCountPerChar = 4;
#if UNITY_5_6_OR_NEWER
			vertCountPerChar = 6;
#endif

			for (var i = 0; i < verts.Count; i += vertCountPerChar)
			{
				setColor(verts, i, colorTop);
				setColor(verts, i + 1, colorTop);
				setColor(verts, i + 2, colorBottom);
				setColor(verts, i + 3, colorBottom);

#if UNITY_5_6_OR_NEWER
				setColor(verts, i + 4, colorBottom);
				setColor(verts, i + 5, colorTop);
#endif
			}
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive())
			{
				return;
			}
			var verts = new List<UIVertex>(vh.currentVertCount);
			vh.GetUIVertexStream(verts);
			ModifyVertices(verts);
			vh.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}

		public void SetColors(Color[] color)
		{
			if (color != null && color.Length > 1)
			{
				this.colorTop = color[0];
				this.colorBottom = color[1];
			}
		}

		public void SetColor(Color topColor, Color bottomColor)
		{
			gameObject.SetActive(false);
			this.colorTop = topColor;
			this.colorBottom = bottomColor;
			gameObject.SetActive(true);
		}
	}
}
