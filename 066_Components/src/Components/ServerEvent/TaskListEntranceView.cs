/*
 * Entrance button for the task list. For a model, it shows at most one of its flag buttons, the
 * one whose index matches the model's status, and binds every button's click to the model's
 * OnClick. The unread badge shows only when some button is visible and the count is positive.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.ServerEvent
{
    public class TaskListEntranceView : ModelingView<TaskListEntranceView.Model>
    {
        /// <summary>
        /// The values are used as indexes into showBtns, so their order must match the serialized
        /// button array.
        /// </summary>
        public enum Status
        {
            Store = 0,
            List = 1,
            Gift = 2
        }

        [Serializable]
        public class Model
        {
            public bool IsShow;
            public Action OnClick;
            public int UnreadCount;
            public Status status = Status.List;
        }

        [SerializeField] private GameObject unreadTipGO; //小红点
        [SerializeField] private Text unreadTipText; //数量
        [SerializeField] private FlagView[] showBtns;
        
        public override Task UpdateView(Model model)
        {
            bool isAnyShow = false;
            for (int i = 0; i < showBtns.Length; i++)
            {
                // Example: IsShow true with status Gift shows showBtns[2] and hides the rest. With
                // only two buttons, none is shown and the badge stays hidden.
                var isShow = model.IsShow && i == (int)model.status;
                isAnyShow |= isShow;
                showBtns[i].Show(isShow).SetSingleListener(() =>
                {
                    model.OnClick?.Invoke();
                });
            }
            
            unreadTipGO.SetActive(isAnyShow && model.UnreadCount > 0);
            unreadTipText.text = model.UnreadCount.ToString();

            return Task.CompletedTask;
        }
    }
}
