/*
 * Shows the tag for one team id and hides all the others.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WELBENO.View.Balance
{
  public class TeamIdView : MonoBehaviour
  {
    [SerializeField]
    private List<GameObject> teamIdTags;

    public void Show(int teamId)
    {
      this.teamIdTags.ForEach((System.Action<GameObject>) (go => go.SetActive(false)));
      // Every tag is hidden first, so an out-of-range id such as -1 leaves none shown.
      if (teamId < 0 || teamId >= this.teamIdTags.Count)
        return;
      this.teamIdTags[teamId].SetActive(true);
    }
  }
}
