/*
 * Rotates each quad's UVs by angleDiv90 quarter turns: every vertex takes the UV of the corner
 * angleDiv90 steps further round the same six-vertex quad.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UVRotation : BaseMeshEffect
{
    static readonly int uv_index_Length = 4;
    static readonly int[] uv_index = new int[] {0,1,2, 4};

    static readonly int[] index = new int[] { 0, 1, 2, 2, 3, 4 };

    public int angleDiv90;

    public Image image;

    public override void ModifyMesh(VertexHelper vh)
    {
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);



        var uv = stream.Select((v) => v.uv0).ToList();

        for (int i = 0; i < stream.Count; i++)
        {
            // index turns a slot into a corner number (4 wraps to 0), and uv_index finds a slot
            // holding that corner; with angleDiv90 = 1, slot 0 reads slot 1's UV.
            stream[i] = setUV(stream[i], uv[(i / 6) * 6 + (uv_index[(index[i % 6] + angleDiv90) % (uv_index_Length)])]);
        }

        vh.Clear();
        vh.AddUIVertexTriangleStream(stream);
    }

    UIVertex setUV(UIVertex ver, Vector2 uv)
    {
        ver.uv0 = uv;
        return ver;
    }
}
