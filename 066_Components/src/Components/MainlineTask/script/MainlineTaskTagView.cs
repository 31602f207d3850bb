/*
 * Marks a prop as a task when something is shown and the prop is not a PropertySeed, then passes
 * the inverse of that to the task view's shell refresh.
 */
using Components.Prop;
using Components.Prop.View;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.MainlineTask.script
{
    public class MainlineTaskTagView : MonoBehaviour, IPropShowTagView
    {
        [SerializeField] private PropTaskView propTask;

        public void RefreshViewIn(PropAndRewardObject obj) {
            bool isTask = obj.PropToShow != null && !(obj.prop is PropertySeed);
            propTask.RefreshShellInProp(!isTask);
        }
    }
}
