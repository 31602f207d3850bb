/*
 * Debug tools, triggered through ClickMe, for trying out direct-event views. RunTestCase builds
 * six sample view models, fills in the inspector's gender, button count, effect level and event
 * type, and then publishes one of them. RunRawJsonMsg passes a stored raw message to the event
 * dispatcher. SendEdnMsgToUser parses an EDN string and sends it to a named user. The first two
 * share testIndex, which steps forward and wraps after each call.
 */
#nullable enable

using Cheers;
using Components.User;
using Cysharp.Text;
using GameBase.Http;
using Nornerio.CoreData;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.User;
using Zalnotia;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ServerEvent.View
{
    public class DirectEventDebugger : MonoBehaviour
    {
        [SerializeField] public ServerEventType testEventType;
        [SerializeField] public StoredAvatarGenderType testGenderType;
        [SerializeField] public long               testEffectLevel;
        /// <summary>
        /// The index is read before it is advanced, so it must already be valid for the array the
        /// next call uses: below six for RunTestCase and below the rawJsonMsg length for
        /// RunRawJsonMsg.
        /// </summary>
        [SerializeField] public int                testIndex;
        [SerializeField] public int                testButtonCount = 1;

        [SerializeField] string[] rawJsonMsg;

        [ClickMe]
        public void RunTestCase()
        {
            (string title, DirectEventViewModel vm)[] list = new[]
            {
                ("信息+地点+来源+按钮", new DirectEventViewModel {
                    From     = "用户三四五",
                    userOfFrom = new UserData(""),
                    Location = "地点三四五六七八九十",
                    Message  = "一二三四五六七八九十一二三四五六七八九十一二三四五六七八九十一二三四五六七八九十"
                }),
                ("仅信息+按钮", new DirectEventViewModel {Message = "一二三四五六七八九十"}),
                ("信息+地点+按钮", new DirectEventViewModel {Location = "地点三四五六七八九十", Message = "一二三四五六七八九十"}),
                ("信息+来源+按钮", new DirectEventViewModel {From         = "文本三四五", Message  = "一二三四五六七八九十"}),
                ("信息+地点+来源+按钮", new DirectEventViewModel {From = "用户三四五", userOfFrom = new UserData(""), Location = "地点三四五六七八九十", Message = "一二三四五六七八九十"}),
                ("信息+地点+来源+按钮", new DirectEventViewModel {From = "用户三四五", userOfFrom = new UserData(""), Location = "地点三四五六七八九十", Message = "一二三四五六七八九十一二三四五六七八九十"})
            };

            foreach (var item in list) {
                if (item.vm.userOfFrom != null) {
                    // GetUpdater returns a function that is applied to the existing user, giving
                    // the sample sender the inspector's avatar gender; entries without a sender
                    // are left alone.
                    item.vm.userOfFrom = UserData.GetUpdater(new UserPropInfo {
                        avatarGender = testGenderType,
                    })(item.vm.userOfFrom);
                }

                // With a count of 3 the titles are 1按钮三四, 2按钮三四 and 3按钮三四. A count of 0 gives an
                // empty array, and a negative count makes Enumerable.Range throw.
                item.vm.Buttons = Enumerable.Range(1, testButtonCount)
                                            .Select(i => new DirectEventViewModel.ButtonModel {Title = i + "按钮三四", OnClick = () => { }})
                                            .ToArray();
                item.vm.OnClickLocation = () => Debug.Log("OnClickLocation");
                item.vm.OnClickFrom     = () => Debug.Log("OnClickFrom");
                item.vm.EffectLevel     = testEffectLevel;
                item.vm.EventType       = testEventType;
            }

            App.viewModelPubsub.Publish(list[testIndex].vm);
            testIndex++;
            if (testIndex >= list.Length) {
                testIndex = 0;
            }
        }

        [ClickMe]
        public void RunRawJsonMsg()
        {
            ServerEventCommNew.DispatchRawEvent(rawJsonMsg[testIndex]);
            testIndex++;
            if (testIndex >= rawJsonMsg.Length) {
                testIndex = 0;
            }
        }

        [SerializeField] string toUserName;
        [SerializeField] string toUserEdnMsg;

        [ClickMe]
        public void SendEdnMsgToUser()
        {
            // An empty name falls back to the current user, so the message is sent to oneself.
            if (string.IsNullOrEmpty(toUserName)) {
                toUserName = App.database.CurrentUsername;
            }

            ObservableHttp.ForceRun(ClientSendEventComm.SendEventToOtherClient(toUserName, Edn.Parse(toUserEdnMsg)));
        }
    }
}
