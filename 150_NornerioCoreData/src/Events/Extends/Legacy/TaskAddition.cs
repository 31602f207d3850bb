/*
 * Holds the display extras for a task: titles and progress texts, per-phase effect levels, show
 * tags, rich descriptions, interactions and hyperlink triggers. Most keys use the addition/ prefix
 * and mirror the task/ keys of TaskData.
 */
using System;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    [Serializable]
    public class TaskAddition
    {
        [CommField("addition/title")]
        public string title;

        [CommField("addition/progress-description")]
        public string customDescription;

        [CommField("addition/progress-detail")]
        public string detailDescription;

        [CommField("addition/progress-finish-description")]
        public string finishDescription;
        
        /// <summary>
        /// The one key in this class that sits under task/ rather than addition/.
        /// </summary>
        [CommField("task/effect-level")]
        public long taskEffectLevel;

        /// <summary>
        /// Each of the four phase levels passes TaskData.UndefinedEffectLevel (long.MinValue) as
        /// the attribute's second argument, the same value TaskData gives its own phase levels.
        /// </summary>
        [CommField("addition/start-effect-level", TaskData.UndefinedEffectLevel)]
        public long startEffectLevel;

        [CommField("addition/progress-effect-level", TaskData.UndefinedEffectLevel)]
        public long progressEffectLevel;

        [CommField("addition/finish-effect-level", TaskData.UndefinedEffectLevel)]
        public long finishEffectLevel;

        [CommField("addition/expired-effect-level", TaskData.UndefinedEffectLevel)]
        public long expiredEffectLevel;

        [CommField("addition/show-tags")]
        public TaskShowTag[] showTags;

        /// <summary>
        /// Boolean keys end in a question mark, as hide-progress-bar? below does too.
        /// </summary>
        [CommField("addition/mainline-task?")]
        public bool isMainlineTask;

        [CommField("addition/hide-progress-bar?")]
        public bool hideProgressBar;

        [CommField("addition/descriptions")]
        public RichDescription[] descriptions;

        [CommField("addition/interaction")]
        public ServerEventInteractionData interaction;

        [CommField("addition/mini-tip")]
        public string miniTip;
        [CommField("addition/pay-feedback-interaction")]
        public ServerEventInteractionData payFeedbackInteraction;

        [CommField("addition/pay-recheck-interaction")]
        public ServerEventInteractionData payRecheckInteraction;

        [CommField("addition/triggers")]
        public HyperlinkTrigger[] Triggers;
    }
}
