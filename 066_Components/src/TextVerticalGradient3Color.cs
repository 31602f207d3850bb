/*
 * Recolours the mesh in two passes over its vertices: the first finds the lowest and highest y,
 * the second turns each vertex's y into a 0..1 height and blends the colours by it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a text's mesh from top to bottom through three colours; the centre colour sits at half
/// height. The vertex alpha is kept.
/// </summary>
public class TextVerticalGradient3Color : BaseMeshEffect
{
    public Color colorTop = Color.white;
    public Color colorCenter = Color.white;
    public Color colorBottom = Color.white;

    public override void ModifyMesh(VertexHelper vh)
    {
        // An inactive effect or an empty mesh leaves the vertices as they are.
        if (!IsActive() || vh.currentVertCount == 0)
            return;

        UIVertex vertex = new UIVertex();
        float minY = float.MaxValue, maxY = float.MinValue;
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            minY = Mathf.Min(minY, vertex.position.y);
            maxY = Mathf.Max(maxY, vertex.position.y);
        }

        float height = maxY - minY;
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // A flat mesh puts every vertex at the centre colour; with minY 0, maxY 40 and y 30, t
            // is 0.75, halfway from centre to top.
            float t = height > 0 ? (vertex.position.y - minY) / height : 0.5f;
            Color color = t >= 0.5f
                ? Color.Lerp(colorCenter, colorTop, (t - 0.5f) * 2)
                : Color.Lerp(colorBottom, colorCenter, t * 2);
            // Multiplies instead of replacing, so a vertex alpha of 128 roughly halves the
            // gradient's alpha.
            color.a *= vertex.color.a / 255f;
            vertex.color = color;
            vh.SetUIVertex(vertex, i);
        }
    }
}
