/*
 * The first instance to wake becomes Instance; later ones destroy only this component, not their
 * GameObject.
 */
using Components.Config;
using UnityEngine;

[DisallowMultipleComponent]
public class UIAudioClipCenter : MonoBehaviour
{
  public static UIAudioClipCenter Instance;
  public UIAudioResConfig Config;

  private void Awake()
  {
    if (Instance != null)
    {
      Destroy(this);
      return;
    }
    Instance = this;
  }
}
