/*
 * Shows a user's honors as one entry per priority level, rebuilt on each call, or hides itself
 * when there are none. Honors are grouped by their seed's Priority, with missing or non-honor
 * seeds counted as 0, and the groups run in ascending order. Priorities 2, 0, 2 give an entry for
 * 0 holding one honor, then an entry for 2 holding two.
 */
using System;
using System.Linq;
using Components.Extend;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;

namespace Components.Honor
{
    public class HonorEntryGroupView : MonoBehaviour
    {
        [SerializeField] private HonorEntryView honorEntryPrefab;
        [SerializeField] private Transform honorRoot;
        [SerializeField] private Vector3 infoPosition;
        [SerializeField] private Vector2 infoPivot;
        
        public void ShowHonors(UserItem[] honors, Action<string> onClick = null,Action<string,string> btnOnClick = null)
        {
            if (honors.IsNullOrEmpty())
            {
                gameObject.SetActive(false);
                return;
            }

            honorRoot.DestroyChildren();
            var groups = honors.GroupBy(honor => (honor.Seed as UserHonorItemSeed)?.Priority ?? 0).OrderBy(i => i.Key);
            foreach (var honorGrp in groups)
            {
                honorEntryPrefab.CheckedInstantiate(honorRoot).ShowHonors(honorGrp.ToArray(),infoPosition,infoPivot,onClick,btnOnClick);
            }
            gameObject.SetActive(true);

        }
    }
}
