/*
 * A UI Graphic that draws light beams from a center point toward a set of edge points. Rebuild
 * stores the points and places the RectTransform so that its pivot, the local origin, sits on the
 * center point. OnPopulateMesh then emits one quad per edge point, textured with lightSprite's
 * area, or with the white texture when there is no sprite.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;


namespace Components.UI.VersusScreen
{
	public class VersusScreenLight : Graphic
	{
		[SerializeField] private float lightWidth = 50;
		Vector2 _centerPos;
		Vector2[] _edgeVerts;
		[Header("Display Settings")]
		[SerializeField] private Sprite lightSprite;
		public override Texture mainTexture => lightSprite == null ? s_WhiteTexture : lightSprite.texture;
		public void Rebuild(IEnumerable<Vector2> endpointVerts, Vector2 centerPos, Vector2 size)
		{
			_edgeVerts = endpointVerts.ToArray();
			_centerPos = centerPos;
			// Anchoring to the parent's center makes anchoredPosition measured from that center.
			rectTransform.anchorMin = rectTransform.anchorMax = Vector2.one*0.5f;
			//将rectTransform的锚点设置为中心点
			rectTransform.pivot = new Vector2(centerPos.x / size.x + 0.5f, centerPos.y / size.y+0.5f);
			// Center (100, -50) with size 400x200 gives pivot (0.75, 0.25), so the rect stays
			// centered on the parent while the local origin lands on centerPos. Vertices expressed
			// relative to centerPos then draw in place.
			rectTransform.sizeDelta = size;
			rectTransform.anchoredPosition = centerPos;
		}
		protected override void OnPopulateMesh(VertexHelper vh)
		{
			// Without Rebuild there is no geometry, so the cleared mesh stays empty.
			vh.Clear();
			if (_edgeVerts == null)
			{
				return;
			}
			var edgeVertsCnt = _edgeVerts.Length;
			//计算纹理范围
			var spriteRect = new Rect(0, 0, 1, 1);
			if (lightSprite != null)
			{
			var rect = lightSprite.textureRect;
			rect.center+=lightSprite.textureRectOffset;
			// Converts the sprite's pixel rect into 0..1 UVs; a 64x128 area at (64,0) in a 256x256
			// texture gives (0.25, 0, 0.25, 0.5).
			var spriteSize = new Vector2(lightSprite.texture.width, lightSprite.texture.height);
			//根据精灵的纹理尺寸和纹理矩形信息，计算出精灵的实际纹理范围。、
			spriteRect = new Rect(rect.min.x / spriteSize.x, rect.min.y / spriteSize.y, rect.width / spriteSize.x,
				 rect.height / spriteSize.y);
			}
			//让每个顶点都指向_CenterPos
			int vertexIndex = 0;
			for (int i = 0; i < edgeVertsCnt; i++)
			{
			//顺指针计算偏移向量
			var pos = _edgeVerts[i] - _centerPos;
				// Rotating the unit direction 90 degrees about z gives its left perpendicular, so
				// direction (1,0) gives (0,1).
				var normal = (Quaternion.Euler(0, 0, 90)*(Vector3)pos.normalized).ToVector2();
				var offset = normal * lightWidth;
				var vertex0 = pos + normal * lightWidth;
				var vertex1 = pos - normal * lightWidth;
				var vertex2 = -normal *lightWidth;
				var uv0 = new Vector2(spriteRect.min.x, spriteRect.min.y);
				var uv1 = new Vector2(spriteRect.min.x, spriteRect.max.y);
				var uv2 = new Vector2(spriteRect.max.x, spriteRect.max.y);
				var uv3 = new Vector2(spriteRect.max.x, spriteRect.min.y);
				// The corners are ±normal*lightWidth at the center and at the edge point, so each
				// beam is 2*lightWidth wide at both ends. The texture's v runs from center to edge
				// and its u across the width.
				vh.AddVert(offset, Color.white, uv0);
				vh.AddVert(vertex0, Color.white, uv1);
				vh.AddVert(vertex1, Color.white, uv2);
				vh.AddVert(vertex2, Color.white, uv3);
				// Two triangles cover corners 0-1-2 and 0-2-3 of the current quad. vertexIndex
				// advances by 4 per edge point, so the indices always stay on the latest quad.
				vh.AddTriangle(vertexIndex, vertexIndex + 1, vertexIndex + 2);
				vh.AddTriangle(vertexIndex, vertexIndex + 2, vertexIndex + 3);
				// 增加顶点数
				vertexIndex += 4;
			}
		}
	}
}
