/*
 * Ties real-name checks to login and to hyperlinks. When the delivery config requires it, a user's
 * first login triggers a status check and, if the check demands it, the validator's input flow. A
 * real-name hyperlink skips the check and opens the flow directly, using its own closeable flag
 * and message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common;
using Components.Topic;
using Components.TopicModel;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using JetBrains.Annotations;

namespace Components.RealNameVerify
{
    // ReSharper disable once UnusedType.Global
    public class RealNameVerifyApp : ATopicApp, Nornerio.CoreData.Hyperlink.IHyperlinkOpener
    {
        [CanBeNull]
        private readonly IValidator _validator;

        /// <summary>
        /// Read once from the delivery config; false means no topic is subscribed at all.
        /// </summary>
        private readonly bool _needCheck;

        public Type Key { get; } = typeof(RealnameVerifyHyperlink);

        public RealNameVerifyApp(IValidator validator, AppDeliveryConfig appDeliveryConfig)
        {
            _validator = validator;
            _needCheck = appDeliveryConfig.NeedCheckRealname;
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            if (!_needCheck) {
                yield break;
            }
            yield return topics.Subscribe<AuthSuccessTopic>(async topic => {
                if (!topic.IsUserFirstLogin) { return; }
                // A user switch ends any popup still waiting for the previous user's input.
                if (topic.IsUserChanged) { _validator.CancelValidate(); }

                var user = Database.UserInfos[topic.NewUsername];
                // Realname Status 如果为 Undefined 则表示用户没有实名认证数据；
                // 此时不会提示用户进行实名认证。
                if (user != null && user.RealnameStatus == VerifyStatus.Null) return;
                
                await CheckAndVerify();
            });
        }

        /// <summary>
        /// Without forceVerify, a status that needs no verification is only written to the
        /// database; otherwise the validator prompts, starting from the checked status. Forced mode
        /// skips the check and starts from Unverified.
        /// </summary>
        private async Task CheckAndVerify(bool forceVerify = false, bool closeable = false, string forceErrMsg = null)
        {
            if (!forceVerify)
            {
                var checkResult = await _validator?.Check();
                var status = checkResult.status;
                if (!checkResult.mustVerify) {
                    DatabaseUpdater.UpdateUserRealnameStatus(status);
                    return;
                }
                await _validator?.Validate(closeable, status, forceErrMsg);
            } else
            {
                await _validator?.Validate(closeable, VerifyStatus.Unverified, forceErrMsg);
            }
        }

        public async Task<Nornerio.CoreData.Hyperlink.IHyperlink> OpenAsync(Nornerio.CoreData.Hyperlink.IHyperlink hyperlink)
        {
            // Other hyperlink types are not handled here and yield null.
            if (!(hyperlink is RealnameVerifyHyperlink realnameVerifyHyperlink))
            {
                return null;   
            }
            
            await CheckAndVerify(true, realnameVerifyHyperlink.closeable, realnameVerifyHyperlink.text);
            return hyperlink;
        }
    }
}
