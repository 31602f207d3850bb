/*
 * Shows friend-home notices one at a time, and a badge with their count. The list view clamps the
 * requested index and keeps the model and the current position. Prev and next buttons move the
 * position, and closing a notice, from the close button or from a notice's own button, reports it
 * through the model's OnClose callback before removing it from the array. FriendNewMessageView
 * draws one notice: its text, title, prop appearance and action buttons. FriendNewMessageMarkView
 * shows the count, capped at 99, and hides itself at zero.
 */
using Components.Prop;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events.Extends;
using System.Threading.Tasks;
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Friends
{
    public class FriendNewMessageListView : ModelingView<FriendNewMessageListView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool show;
            /// <summary>
            /// Requested starting notice; out-of-range values are clamped.
            /// </summary>
            public int index;
            
            /// <summary>
            /// Receives each notice as it is closed, before it is removed from the list.
            /// </summary>
            public Action<FriendNewMessageView.Model> OnClose;
            
            public FriendNewMessageView.Model[] messages;
        }

        /// <summary>
        /// Kept from the last UpdateView; OnClose replaces its messages array as notices are
        /// removed.
        /// </summary>
        private Model _model;
        /// <summary>
        /// Position in _model.messages; becomes -1 once the last notice is closed.
        /// </summary>
        private int _currentIndex;
        
        [SerializeField] private FlagView vCloseBtn;
        [SerializeField] private FriendNewMessageView friendNewMessageView;
        [SerializeField] private FlagView vNextBtn;
        [SerializeField] private FlagView vPrevBtn;
        public override Task UpdateView(Model model)
        {
            // A show flag of false or no notices hides the whole list, and the other fields are
            // left unchanged.
            if (!model.show || model.messages.SafeLength() == 0)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            // Clamping example: index 5 with 3 notices shows notice 2, and -1 shows notice 0.
            var index = model.index;
            if (index < 0)
            {
                index = 0;
            }
            else if (index > model.messages.Length - 1)
            {
                index = model.messages.Length - 1;
            }

            _model = model;
            _currentIndex = index;
            //上一条按钮
            vPrevBtn.Show(index > 0).SetSingleListener(() =>
            {
                // Button visibility is recomputed in UpdateMessage, so prev is hidden again once
                // index 0 is reached.
                _currentIndex--;
                UpdateMessage();
            });
            //下一条按钮
            vNextBtn.Show(index < model.messages.Length - 1).SetSingleListener(() =>
            {
                _currentIndex++;
                UpdateMessage();
            });
            //关闭按钮
            vCloseBtn.SetSingleListener(OnClose);
            
            UpdateMessage();
            
            gameObject.SetActive(true);
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Redraws the notice at _currentIndex and the prev and next buttons from the current
        /// array.
        /// </summary>
        private void UpdateMessage()
        {
            if (_model.messages.SafeLength() < 1)
            {
                gameObject.SetActive(false);
            }

            // Reached after the last notice is removed, since OnClose then moves the index from 0
            // to -1; only the single-notice view is hidden here.
            if (_currentIndex < 0)
            {
                friendNewMessageView.gameObject.SetActive(false);
                return;
            }
            //上一条
            vPrevBtn.Show(_currentIndex > 0);
            //下一条
            vNextBtn.Show(_currentIndex < _model.messages.SafeLength() - 1);
            
            friendNewMessageView.gameObject.SetActive(true);
            var m = _model.messages[_currentIndex];
            // Each shown notice gets a close action that runs this list's close, so its own
            // buttons remove it from the list too.
            m.OnClose = new Action(delegate { OnClose(); });
            friendNewMessageView.UpdateView(m);
        }
        
        /// <summary>
        /// 关闭当前提示
        /// </summary>
        private void OnClose()
        {
            //先通知
            _model.OnClose?.Invoke(_model.messages[_currentIndex]);
            //再移除（让当前提示不显示）
            var rr = System.Linq.Enumerable.ToList(_model.messages);
            // Example: with 3 notices, closing index 2 leaves 2, so the index moves to 1; closing
            // index 0 keeps 0, which now shows the former second notice.
            rr.RemoveAt(_currentIndex);
            if (rr.Count == _currentIndex)
            {
                _currentIndex--;
            }

            _model.messages = rr.ToArray();
            //刷新显示
            UpdateMessage();
        }
        
        private void Hide()
        {
            gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Draws one notice; each call clears the props and buttons made by the previous call before
    /// building new ones.
    /// </summary>
    public class FriendNewMessageView: ModelingView<FriendNewMessageView.Model>
    {
        [Serializable]
        public class Model: DirectEventViewModel
        {
            public ServerFriendHomeEventData OriginalData;
            public Action OnClose;
        }


        [SerializeField]
        private FlagView content;

        [SerializeField]
        private FlagView title;

        [SerializeField]
        private Transform btnRootTR;

        [SerializeField]
        private FlagView vBtnPrefab;
        
        [SerializeField]
        Transform propRootTR;
           
        [SerializeField]
        FlagView propName;
        
        [SerializeField]
        private PropAndRewardObjectConfig propAndRewardObjectConfig;

        public override Task UpdateView(Model model) {
            content.Show(model.Message, false);
            // A null title falls back to the default text.
            title.Show(model.Title ?? "消息", false);
            
            propRootTR.DestroyAllChildren();
            btnRootTR.DestroyAllChildren();
            
            propName.Show(model.PropData?.name);
            
            if (model.PropData?.Appearance != null)
            {
                // A prop model is built under propRootTR only when the notice has prop data with
                // an appearance.
                propAndRewardObjectConfig.CreateAppearance(model.PropData?.Appearance, propRootTR);
            }
            
            
            //显示按钮
            if (model.Buttons.SafeLength() > 0)
            {
                foreach (var btnModel in model.Buttons)
                {
                    // One button per entry, made from the prefab under btnRootTR.
                    var nb = Instantiate(vBtnPrefab, btnRootTR).Show(btnModel.Title, false);
                    //注册按钮事件
                    nb.SetSingleListener(() =>
                    {
                        btnModel.OnClick();
                        // The notice closes only for buttons marked to close on click; other
                        // buttons just run their action.
                        if (btnModel.AutoCloseEventWhenClick)
                        {
                            model.OnClose?.Invoke();
                        }
                    });
                }
            }
            
            return Task.CompletedTask;
        }
    }
    
    public class FriendNewMessageMarkView: ModelingView<FriendNewMessageMarkView.Model>
    {
        [Serializable]
        public class Model
        {
            public long number;
        }

        [SerializeField]
        private FlagView messageCount;
        public override Task UpdateView(Model model)
        {
             // Counts over 99 show "99", and counts of zero or less hide the badge.
             messageCount.Show(model.number > 99 ? "99" : model.number.ToString(), false);
             gameObject.SetActive(model.number > 0);

            return Task.CompletedTask;
        }
    }
}
