/*
 * Drives a GuidePointView from the game archive. While enabled, it is subscribed to the view-model
 * pub/sub and asks the archive for the hyperlink stored under the point's guideID, showing a
 * bubble when one exists. Clicking the bubble removes that hyperlink, publishes a guide click
 * topic and reads the archive again. UpdateView lets a published model clear the bubble first, and
 * SetActive runs the enable or disable path on request.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using Cheers;
using Components.DataCenter;
using Components.Topic.ActionTopic;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Pattern.Extends;
using Home3D;
using Zalnotia;

namespace Components.Guide.Scripts
{
    public class GuidePointViewCtrl : ModelingView<GuidePointViewCtrl.Model>, IActiveDelegate
    {
        public class Model
        {
            /// <summary>
            /// Receives the point's guideID; returning true clears the current bubble before the
            /// archive is read again.
            /// </summary>
            public Func<string,Task<bool>> HideGuide;
        }
        [SerializeField]
        private GuidePointView pointView;

        [SerializeField]
        private string testText ="测试文字最多六十字！测试文字最多六十字！测试文字最多六十字！测试文字最多六十字！测试文字最多六十字！测试文字最多六十字！测试文字最多六十字！";

        [SerializeField] private string buttonText;

        private void OnEnable()
        {
            App.viewModelPubsub.Subscribe(this);
            ShowGuide();
        }

        private void OnDisable()
        {
            App.viewModelPubsub.UnSubscribe(this);
            pointView.DestroyGuideView();
        }

        private async void ShowGuide()
        {
            var guideHyperlink = await App.gameArchive.GetGuideHyperlink(pointView.guideID);
            if (guideHyperlink == null)
            {
                return;
            }

            // The await can finish after this object was deactivated, so a late result must not
            // create a bubble.
            if (!gameObject.activeInHierarchy)
            {
                pointView.DestroyGuideView();
                return;
            }

            pointView.UpdateView(new GuidePointView.Model()
            {
                GuideId = pointView.guideID,
                Text = guideHyperlink.Text,
                ButtonText = guideHyperlink.ButtonText,
                OnClickButton = () =>
                {
                    App.gameArchive.RemoveGuideHyperlink(pointView.guideID);
                    // Null seed and guide ids become empty strings before they are written into
                    // the topic's key-value pairs.
                    guideHyperlink.SeedId = guideHyperlink.SeedId ?? "";
                    pointView.guideID = pointView.guideID ?? "";
                    App.Topics.Publish(new ActionClickTopic(ClickId.Guide, ExtendGlobalDataCenter.GetBasicContext(App.database),
                        new RawEdnKeyValues(new[] { new Tuple<Edn, Edn>(EdnHelper.ParseKw("seed/id"),
                                Edn.NewEString(guideHyperlink.SeedId)),
                            new Tuple<Edn, Edn>(EdnHelper.ParseKw("hyperlink/guide-id"),
                                EdnHelper.ParseKw(pointView.guideID)),
                            new Tuple<Edn, Edn>(EdnHelper.ParseKw("operation-result"),
                                EdnHelper.ParseKw("operation-result/ok")) })));
                    // Re-reads the archive for the same guideID, so the bubble reflects what is
                    // stored under it after the removal.
                    ShowGuide();
                }
            });
        }

        public override async Task UpdateView(Model model)
        {
            if (model.HideGuide != null)
            {
                if (await model.HideGuide?.Invoke(pointView.guideID))
                {
                    pointView.UpdateView(new GuidePointView.Model(){ClearGuide = true});
                }
            }

            // Runs whether or not the bubble was cleared, so a hidden point shows again if the
            // archive still holds a hyperlink for it.
            ShowGuide();
        }
        [ClickMe]
        public void TestGuide()
        {
            App.openerHub.OpenAsync(new GuideHyperlink()
            {
                GuideId = pointView.guideID,
                Text = testText,
                ButtonText = buttonText
            });
        }

        public void SetActive(bool active)
        {
            if (active)
            {
                OnEnable();
            }
            else
            {
                OnDisable();
            }
        }
    }
}
