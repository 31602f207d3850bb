/*
 * When a login succeeds, fetches the free male and free female gender seeds named in the operation
 * config, one after the other, and stores them on the database. Only after both are stored does it
 * check the user: a user without a gender is sent to the avatar-creation scene, provided both
 * seeds came back non-null. A missing config or a missing seed id ends the handler early with
 * nothing stored.
 */
using System.Collections.Generic;
using Common;
using Components.Topic;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.Avatar {
    using TopicModel;

    public class AvatarChooseApp : ATopicApp {
        protected override IEnumerable<System.IDisposable> SubscribeTopic(PubSub topics) {
            yield return topics.Subscribe<LoginSuccessTopic>(async () => {
                if (App.database.OperationConfig is null) {
                    return;
                }

                var freeMaleGenderSeedId = App.database.OperationConfig.FreeMaleGenderSeed;
                var freeFemaleGenderSeedId = App.database.OperationConfig.FreeFemaleGenderSeed;
                if (freeMaleGenderSeedId is null || freeFemaleGenderSeedId is null) {
                    return;
                }

                App.database.FreeMaleGenderSeed =
                    await App.dataUpdater.GetOrSyncSeed(freeMaleGenderSeedId).ToTask();

                App.database.FreeFemaleGenderSeed =
                    await App.dataUpdater.GetOrSyncSeed(freeFemaleGenderSeedId).ToTask();
                
                if (ExtUserData.HasGender(App.database.UserInfo)) {
                    return;
                }

                if (App.database.FreeMaleGenderSeed is { } && App.database.FreeFemaleGenderSeed is { }) {
                    SceneLoader.Instance.Load(SceneType.CreateAvatarScene);
                }
            });
        }
    }
}
