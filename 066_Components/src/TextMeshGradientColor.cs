/*
 * Fetches this object's TextMesh and MeshRenderer and sets a two-entry Colors array, red then
 * yellow, on the renderer's material.
 */
using UnityEngine;

public class TextMeshGradientColor : MonoBehaviour
{
  public TextMesh textMesh;
  public MeshRenderer meshRenderer;
  public Shader shader;
  [Cheers.ClickMe]
  public void Test()
  {
    textMesh = GetComponent<TextMesh>();
    meshRenderer = GetComponent<MeshRenderer>();
    meshRenderer.material.SetColorArray("Colors", new Color[] { Color.red, Color.yellow });
  }
}
