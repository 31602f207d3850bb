/*
 * Publishes a guide view model when a login switches to a different user. Its HideGuide check
 * hides a guide whose key has no hyperlink in the game archive.
 */
using System;
using System.Threading.Tasks;
using Components.Guide.Scripts;
using Components.TopicModel;
using Components.Topic;
using Nornerio.Bamboo.PubSub;

namespace Components.TopicApp
{
    public class GuideUIApp : ATopicApp
    {
        protected override System.Collections.Generic.IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<LoginSuccessTopic>(OnLoginSuccess);
        }

        private void OnLoginSuccess(LoginSuccessTopic obj)
        {
            // A login by the same user publishes nothing.
            if (obj.IsUserChanged)
            {
                PublishViewModel(new GuidePointViewCtrl.Model()
                {
                    HideGuide = HideGuide,
                });
            }
        }

        async Task<bool> HideGuide(string s)
        {
            // Example: a key with no stored hyperlink returns null, so this yields true and the
            // guide is hidden.
            return await App.gameArchive.GetGuideHyperlink(s) == null;
        }
    }
}
