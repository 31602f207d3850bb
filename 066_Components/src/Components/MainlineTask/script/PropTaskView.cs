/*
 * One task slot in a list. Refresh binds a task and clears the selected and interacted flags only
 * when the bound task changes; a null task hides the slot. It rebinds the click to pass this view,
 * destroys the previous prop model and builds a new one from the seed or prop, depending on
 * status, and shows the task marker only for Task status. RefreshShellInProp swaps to a prop or
 * seed shell and disables the click. SetSelected and SetInteracted keep the public flags in step
 * with their highlight objects.
 */
using System;
using Components.AnimationTool;
using Components.Prop;
using Components.TopicApp.PropTaskApp;
using Components.UI;
using UnityEngine;

namespace Components.MainlineTask.script
{
    public class PropTaskView : MonoBehaviour
    {
        [SerializeField] private Animator anim;
        [SerializeField] private GameObject taskRoot;
        [SerializeField] private GameObject propRoot;
        [SerializeField] private GameObject seedRoot;
        [SerializeField] private GameObject selectedRoot;
        [SerializeField] private GameObject interactedRoot;
        [SerializeField] private Transform propViewRoot;
        [SerializeField] private PropAndRewardObjectConfig propViewConfig;
        
        [SerializeField] private FlagView vClick;
        private PropAndRewardObject _propView;
        public PropTask Task { get; private set; }
        public bool IsSelected { get; private set; }
        public bool IsInteracted { get; private set; }
        
        public void Refresh(PropTask task, Action<PropTaskView> onClick)
        {
            // Compared by reference, so refreshing with the same task keeps selection and
            // interaction; this runs before a null task hides the slot.
            if (Task != task)
            {
                SetSelected(false);
                SetInteracted(false);
            }
            
            this.Task = task;
            if (task == null)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            // The handler receives this view, so callers can read its Task and flags.
            vClick.SetSingleListener(() =>
            {
                onClick(this);
            });

            // The previously created model is destroyed on every refresh, so repeated refreshes
            // don't stack prop views under propViewRoot.
            if (_propView != null)
            {
                Destroy(_propView.gameObject);
                _propView = null;
            }
            
            propRoot.SetActive(false);
            seedRoot.SetActive(false);
            taskRoot.SetActive(false);
                    
            Nornerio.CoreData.Prop.Property property = null;
            switch (task.GetStatus())
            {
                case PropTask.Status.Seed:
                    property = task.Seed;
                    break;
                case PropTask.Status.Prop:
                    property = task.Prop;
                    break;
                case PropTask.Status.Task:
                    taskRoot.SetActive(true);
                    property = task.Prop;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }

            // A Seed task without a seed, or another task without a prop, builds no model.
            if (property != null)
            {
                _propView = propViewConfig.CreateProp(property, propViewRoot, false);
            }
        }

        /// <summary>
        /// Shows the prop or seed shell, hides the task marker and the click button.
        /// </summary>
        public void RefreshShellInProp(bool isSeed)
        {
            propRoot.SetActive(!isSeed);
            seedRoot.SetActive(isSeed);
            taskRoot.SetActive(false);
            vClick.Show(false);
        }
        
        public void SetSelected(bool isSelected)
        {
            IsSelected = isSelected;
            
            selectedRoot.SetActive(IsSelected);
            // Selecting fires the Show trigger and deselecting fires Idle, alongside the selected
            // highlight.
            anim.SetTrigger(isSelected ? AnimatorHash.Show : AnimatorHash.Idle);
        }
        
        public void SetInteracted(bool isInteracted)
        {
            IsInteracted = isInteracted;
            
            interactedRoot.SetActive(IsInteracted);
        }
    }
}
