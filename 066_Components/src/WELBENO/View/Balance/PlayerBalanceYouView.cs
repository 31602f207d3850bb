/*
 * Shows or hides a flag whose sprite is chosen by level.
 */
using Components.UI;
using Components.UIAnimation;
using UnityEngine;

namespace WELBENO.View.Balance
{
  public class PlayerBalanceYouView : MonoBehaviour
  {
    public UIAnimationInOutPlaylist Anim;
    [SerializeField]
    private FlagView youFlagView;
    [SerializeField]
    private Sprite[] youSprites;

    public void SetYouLevel(int youLevel)
    {
      // Negative levels hide the flag. Level n shows youSprites[n], so youLevel must be below the
      // sprite array length.
      if (youLevel < 0)
      {
        this.youFlagView.Show(false, -1f);
      }
      else
      {
        this.youFlagView.Show(true, -1f);
        this.youFlagView.Show(this.youSprites[youLevel]);
      }
    }
  }
}
