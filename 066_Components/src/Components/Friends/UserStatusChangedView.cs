/*
 * Shows one user-status notice per model and, when an animator is assigned, awaits its show/hide
 * cycle before UpdateView completes. The text is either a plain Message when no UserData is given,
 * or the user's latest activity, rewritten with the game's short name and server for game
 * hyperlinks. TestPushAStatus builds a fake activity and pushes it onto the UserActivity pub
 * queue.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using Components.User;
using Components.UI.PlayerList;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using GameSigns = Common.GameSigns;
using Cheers;
using HyperlinkExtends = Nornerio.CoreData.Hyperlink.Extends;

namespace Components.Friends
{
    public class UserStatusChangedView : ModelingView<UserStatusChangedView.Model>
    {
        public class Model
        {
            public UserData UserData;
            public string Message = null;
            public PlayerListLayoutType ListLayoutType;
        }
        [SerializeField] private Animator _animator;
        [SerializeField] private Text _textMessage;
        [SerializeField] private string _animShowStatus;
        [SerializeField] private string _animHideStateName;
        [SerializeField] private PlayerListLayoutType listLayoutType;

        public override async Task UpdateView(Model model)
        {
            // Each instance handles only models whose layout type matches its serialized
            // listLayoutType; others finish immediately.
            if (model.ListLayoutType != listLayoutType)
            {
                return;
            }
            
            // Without UserData only the plain Message is shown, and an empty one shows nothing.
            if (model.UserData == null)
            {
                if (!string.IsNullOrEmpty(model.Message))
                {
                    await ShowMessageAsync(model.Message);
                }

                return;
            }

            var activity = model.UserData.LatestActivity;
            string message = activity.Message;
            // The nickname is preferred, falling back to the account username when it is missing
            // or empty.
            var userName = model.UserData.UserInfo?.nickName;
            if (string.IsNullOrEmpty(userName))
            {
                userName = model.UserData.Username;
            }
            
            var link = activity.Location as HyperlinkExtends.Types.GameHyperlink;
            if (link != null)
            {
                var config = Configs.GetGameConfig(GameSigns.GetGameSign(link.gameType));
                // If no game config is found, the null short name concatenates as empty, leaving
                // just the server name.
                var serverName = config?.ShortGameName + link.serverName;
                // Only these three types are rewritten; other activity types keep activity.Message
                // as-is, even for game hyperlinks.
                switch (activity.Type)
                {
                    case UserActivityType.BigWin:
                        message = userName + "\n在" + serverName + "获得大胜！";
                        break;
                    case UserActivityType.EnterServer:
                        message = userName + "\n进入了" + serverName;
                        break;
                    case UserActivityType.LeaveServer:
                        message = userName + "\n离开了" + serverName;
                        break;
                }
            }

            await ShowMessageAsync(message);
        }

        async Task ShowMessageAsync(string message)
        {
            ShowMessage(message);
            // Without an animator the method returns right after setting the text.
            if (_animator != null)
            {
                await StartCoroutine(WaitAnim());
            }
        }

        IEnumerator WaitAnim()
        {
            yield return new WaitForSeconds(1);
            // After a fixed one-second delay, polls every frame until layer 0 is in the hide
            // state, so the await ends only once the notice has reached that state.
            while (_animator.GetCurrentAnimatorStateInfo(0).shortNameHash != Animator.StringToHash(_animHideStateName)) {
                yield return null;
            }
        }

        public void ShowMessage(string message)
        {
            // An empty message keeps the previous text but still fires the show trigger.
            if (!string.IsNullOrEmpty(message))
            {
                _textMessage.text = message;
            }
            if (_animator != null)
            {
                _animator.SetTrigger(_animShowStatus);
            }
        }

        
        [ClickMe]
        void TestPushAStatus()
        {
            // Even indices produce EnterServer and odd ones LeaveServer; ListLayoutType stays at
            // its default, so only views whose listLayoutType is that default value display this
            // test model.
            int index = UnityEngine.Random.Range(0, 100);
            string userName = string.Format("李铁柱{0}号", index);
            var model = new UserStatusChangedView.Model()
            {
                UserData = new UserData(userName)
            };
            var updater = UserData.GetUpdater(new UserActivity()
            {
                Type = (index % 2) == 0 ? UserActivityType.EnterServer : UserActivityType.LeaveServer,
                Location = new HyperlinkExtends.Types.GameHyperlink(){gameType = Nornerio.CoreData.Games.ServerGameType.TopScore, serverName = "超级高手"},
                UserName = userName,
            });
            // The updater applies the activity to the user data before the model is queued.
            updater.Invoke(model.UserData);
            App.viewModelPubsub.AttachPubQueue("UserActivity").AddToTail(model);
        }

    }
}
