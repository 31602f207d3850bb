/*
 * Shows a one-shot task effect only when the model's event type and effect type both equal this
 * instance's serialized values, so several instances can each respond to their own pair. It clears
 * propRoot, spawns the model's prop or a placeholder, and formats the message into
 * beforeDescription. It then stays visible for the length of the animator's current state on layer
 * 0 before hiding.
 */
using System;
using System.Threading.Tasks;
using Components.Attributes;
using Components.Audio;
using Components.Extend;
using Components.Prop;
using Components.UI;
using Nornerio.CoreData.Events;
using UnityEngine;
using ViewComponents.Async;

namespace Components.ServerEvent
{
    public class TaskEffectShowView : ModelingView<TaskEffectShowView.Model>
    {
        [SerializeField] private TaskEffectType effectType;
        [SerializeField] private TaskEventType eventType;

        [SerializeField] private PropAndRewardObjectConfig propConfig;
        [SerializeField] private Transform propRoot;

        [SerializeField] private FlagView taskDescription;
        [SerializeField] private string beforeDescription;

        [SerializeField] private Animator animator;

        [AllowNone]
        [SerializeField] private AudioClip showPlayAudio;

        public class Model
        {
            public TaskEffectType TaskEffectType;
            public Nornerio.CoreData.Prop.Property Property;
            public TaskEventType EventType;
            public string Message;
        }

        public override async Task UpdateView(Model model)
        {
            if (eventType != model.EventType)
                return;

            if (effectType != model.TaskEffectType)
                return;

            gameObject.SetActive(true);

            if (showPlayAudio != null)
            {
                App.audioPlayer.PlayOneShot(showPlayAudio);
            }

            Nornerio.CoreData.Prop.Property prop = model.Property ?? new Nornerio.CoreData.Prop.Property
            {
                _appearance = new Nornerio.CoreData.Prop.PropertyAppearance { Body = "task" }
            };

            propRoot.DestroyAllChildren();
            PropAndRewardObject created = propConfig.CreateProp(prop, propRoot);

            // beforeDescription is used as a format string, and the model's Message fills its {0}
            // slot.
            taskDescription.txtInfo.text = string.Format(beforeDescription,model.Message);

            // The state length is read right after activation, so it reflects whichever state the
            // animator is in at that moment.
            await new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);

            gameObject.SetActive(false);
            Destroy(created);
        }
    }
}
