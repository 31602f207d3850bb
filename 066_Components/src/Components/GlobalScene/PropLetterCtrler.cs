/*
 * Shows incoming letters and runs the letter-sending popup, redrawing each view by pushing a fresh
 * Model, where IsShow false hides it. For an incoming letter it fetches the friend list, and the
 * confirm button becomes a reply only when the sender is a friend and the user holds a valid chat
 * right. The reply opens the send view with that friend as receiver. Sending keeps the receiver
 * and text in _sendEdit across repeated view pushes, validates them, filters the text for
 * sensitive words, then fires the letter event. Each close path invokes the caller's callback and
 * resets _sendEdit.
 */
using System.Linq;
using System.Threading.Tasks;
using Components.Prop.View;
using Components.SensitiveWords;
using Components.ServerEvent;
using Components.User;
using Components.UserStoreInfo;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UniRx;
using UnityEngine;

namespace Components.GlobalScene
{
    public class PropLetterCtrler : SubCtrler
    {
        /// <summary>
        /// Outlives each redraw of the send view, so redisplaying it with an error tip keeps the
        /// receiver and typed text; only CloseSendLetter swaps in a new empty instance.
        /// </summary>
        private SendEditInfo _sendEdit = new SendEditInfo();

        public FriendsViewCtrler FriendsViewCtrler;

    #region 接收信

        public void ReceiveLetter(string senderName, string textContent)
        {
            // The continuation is scheduled on the synchronization context captured at call time,
            // so the view pushes below run on the caller's thread rather than the task's.
            FriendsViewCtrler.GetAllFriends().ContinueWith(t =>
            {
                if (t.IsFaulted || t.IsCanceled)
                {
                    if (t.Exception != null)
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(t.Exception, "获取好友列表失败");
                    }
                    // If the friend list can't be fetched, the letter still shows, with the raw
                    // sender name and a plain confirm button.
                    ShowReceiveLetter(senderName, textContent, CloseReceiveLetter, "确认");
                    return;
                }
                var friends = t.Result;
                if (friends.Any())
                {
                    // The match is an exact comparison of Username against the sender name. The
                    // reply option appears only when a friend matches and a chat right is present.
                    var senderFriend = friends.FirstOrDefault(friend => friend.Username == senderName);
                    if (senderFriend != null && App.database.UserInfo.GetValidChatRight(App.database) != null)
                    {
                        ShowReceiveLetter(senderFriend.GetNickOrName(), textContent,
                        () =>
                        {
                            CloseReceiveLetter();
                            // The null callback means nothing extra runs when a reply opened from
                            // here finishes or is cancelled.
                            SelectReceiver(senderFriend.UserInfo, null);
                        }, "回复");
                        return;
                    }
                }
                ShowReceiveLetter(senderName, textContent, CloseReceiveLetter, "确认");
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowReceiveLetter(string senderName, string textContent, System.Action onConfirm, string confirmText)
        {
            PushToView(new LetterReceiveView.Model
            {
                IsShow = true,
                SenderUserName = senderName,
                TextContent = textContent,
                OnClose = CloseReceiveLetter,
                OnConfirm = onConfirm,
                ConfirmText = confirmText
            });
        }

        private void CloseReceiveLetter()
        {
            PushToView(new LetterReceiveView.Model
            {
                IsShow = false
            });
        }

        #endregion

    #region 发送信

        private void ShowSendLetter(System.Action onSendFinish, string receiverName = "", string textContent = "", string errorTip = "")
        {
            LetterPropReport.Create();
            // The chat right is read once when the view opens. GetRemainTime re-evaluates its
            // expiry against the server time on every call.
            var chatRight = App.database.UserInfo.GetValidChatRight(App.database);
            PushToView(new LetterSendView.Model
            {
                IsShow = true,
                OnClose = () =>
                {
                    StopSendLetter(onSendFinish);
                },
                ReceiverName = receiverName,
                TextContent = textContent,
                ErrorTip = errorTip,
                OnEditTextContentEnd = OnEditTextContentEnd,
                OnSend = () =>
                {
                    OnSend(onSendFinish);
                },
                GetRemainTime = () => chatRight.GetExpireTime().GetRemainTime(App.database.NowMsInPropSvr)
            });
        }

        public void SelectReceiver(UserPropInfo receiver, System.Action onSendFinish)
        {
            _sendEdit.receiver = receiver;
            // The current draft text is carried over, so choosing another receiver keeps what was
            // already typed.
            ShowSendLetter(onSendFinish, GetNickName(receiver), _sendEdit.textContent);
        }

        private void OnEditTextContentEnd(string textContent)
        {
            _sendEdit.textContent = textContent;
        }

        private void OnSend(System.Action callback)
        {
            // On a validation failure the view is pushed again with the error tip, and the draft
            // stays intact.
            if (!IsSendInfoValid(out var error))
            {
                ShowSendLetter(callback, GetNickName(_sendEdit.receiver), _sendEdit.textContent, error);
                return;
            }
            SensitiveWordsComm.SensitiveWordsFilter(_sendEdit.textContent).Subscribe(
                data =>
                {
                    LetterPropReport.Send();
                    var sent = false;
                    // The letter carries the filtered Treated text, not the raw draft, and names
                    // the current user as sender.
                    ClientSendEventComm.SendLetterEvent(_sendEdit.receiver.userName, App.database.UserInfo.userName, data.Treated)
                    .Subscribe(
                        _ =>
                        {
                            // Only a delivered value plays the send animation; the completion
                            // handler then skips its own close.
                            sent = true;
                            CloseSendLetter(callback, true);
                        },
                        e =>
                        {
                            // On an error the view closes without the send animation, and the
                            // failure is logged.
                            CloseSendLetter(callback);
                            DebugWrapper.LogExceptionWithExtraMessage(e, "发送信件事件失败");
                        },
                        () =>
                        {
                            if (!sent)
                            {
                                CloseSendLetter(callback);
                            }
                        }
                    );
                },
                e =>
                {
                    // On a filter failure only a message box appears. The send view and _sendEdit
                    // stay untouched, so the user can press send again.
                    ConfirmationBox.ShowMessage("网络异常，发送失败",
                        (_, __) => { }, ConfirmationBoxButtons.Yes, null, ButtonLayoutType.OKButtonOnRight);
                    DebugWrapper.LogExceptionWithExtraMessage(e, "接口调用失败：SensitiveWordsFilter, parms:" + _sendEdit.textContent);
                }
            );
        }

        private bool IsSendInfoValid(out string error)
        {
            // A null receiver and an empty userName both count as missing.
            if (string.IsNullOrEmpty(_sendEdit.receiver?.userName))
            {
                error = "用户不能为空！";
                return false;
            }
            if (string.IsNullOrEmpty(_sendEdit.textContent))
            {
                error = "内容不能为空！";
                return false;
            }
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Shows the nickname when present, otherwise the userName. A null user yields an empty
        /// string, as on first opening with no receiver.
        /// </summary>
        private string GetNickName(UserPropInfo user)
        {
            if (user == null)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(user.nickName))
            {
                return user.nickName;
            }
            return user.userName;
        }

        private void StopSendLetter(System.Action callback)
        {
            LetterPropReport.Cancel();
            CloseSendLetter(callback);
        }

        private void CloseSendLetter(System.Action callback, bool playAnim = false)
        {
            // The callback runs before the draft is cleared and the hide model, with its optional
            // animation flag, is pushed.
            callback?.Invoke();
            _sendEdit = new SendEditInfo();
            PushToView(new LetterSendView.Model
            {
                PlaySendAnim = playAnim,
                IsShow = false
            });
        }

        private class SendEditInfo
        {
            public UserPropInfo receiver;
            public string textContent;
        }

        #endregion
    }
}
