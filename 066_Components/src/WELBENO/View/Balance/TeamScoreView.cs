/*
 * Writes a team score into a UI text as plain text; the Anim playlist is exposed to callers.
 */
using Components.UIAnimation;
using UnityEngine;
using UnityEngine.UI;

namespace WELBENO.View.Balance
{
  public class TeamScoreView : MonoBehaviour
  {
    public UIAnimationInOutPlaylist Anim;
    [SerializeField]
    private Text teamScoreText;

    public void Show(int teamScore)
    {
      this.teamScoreText.text = teamScore.ToString();
    }
  }
}
