/*
 * Each frame, sets the alpha of a RawImage backlight from the shared CardBacklightController, so
 * all enabled backlights pulse in step between their starting alpha and fadedOutAlpha. Start
 * records the starting alpha, then drops the alpha to fadedOutAlpha. Enabling and disabling the
 * component switches the RawImage on and off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Card
{
  [RequireComponent(typeof(RawImage))]
  public class CardBacklight : MonoBehaviour
  {
    /// <summary>
    /// When enabled, the light will instantly jump to original alpha, then fade out/in
    /// </summary>
    public bool beginWithOriginalAlpha = false;

    /// <summary>
    /// Faded out alpha
    /// </summary>
    [Range(0f, 1f)]
    public float fadedOutAlpha = 0.5f;

    private RawImage _lightRenderer;
    private SpriteRenderer _lightSource;
    private float _originalAlpha;

    public Color color
    {
      get
      {
        return _lightRenderer.color;
      }
      set
      {
        _lightRenderer.color = value;
      }
    }
    void Awake()
    {
      _lightSource = GetComponent<SpriteRenderer>();
      _lightRenderer = GetComponent<RawImage>();
    }

    void Start()
    {
      // Read once in Start, before any alpha change. Later writes through color never update it.
      _originalAlpha = color.a;
      SetLightSourceAlpha(fadedOutAlpha);
    }

    void OnEnable()
    {
      _lightRenderer.enabled = true;
    }

    private void SetLightSourceAlpha(float alpha)
    {
      var currentColor = color;
      currentColor.a = alpha;
      color = currentColor;
    }

    void OnDisable()
    {
      _lightRenderer.enabled = false;
    }

    void Update()
    {
      // While the RawImage is off, the controller is not asked and the alpha stays at its last
      // value.
      if (!_lightRenderer.enabled)
        return;

      var currentAlpha = CardBacklightController.Instance.GetAplha(_originalAlpha, fadedOutAlpha, beginWithOriginalAlpha);
      SetLightSourceAlpha(currentAlpha);
    }
  }
}
