/*
 * Drives the avatar-creation scene. Once the view finishes loading, it records the current scene,
 * clears the home avatar, sets up the room view and pushes the chooser view with a callback. When
 * a sex is confirmed, the matching free seed from the database is bought and, if needed, used. A
 * waiting indicator covers this and is removed on either success or failure.
 */
using System;
using Common;
using Components.DataCenter;
using Components.Prop;
using Components.RoomStoredItems;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.Avatar {
    public class AvatarChooseSceneController : QueuedModelingViewController {
        public AvatarChooseSceneController(IPub pub) : base(pub) {
        }

        public override void ViewLoadFinish() {
            App.dataUpdater.UpdateNowSceneData(new UserScene {SceneType = SceneType.CreateAvatarScene});

            base.ViewLoadFinish();

            InitView();
        }

        private void InitView() {
            // home
            PushToView(new Home2.HomePlayerAvatarView.Model() {
                Clear = true
            });

            HostRoomViewController.SetMyRoomView(m => PushToView(m));

            PushToView(new AvatarChooseView.Model {
                OnChoosen = OnChoosen,
                appName = App.database.gameConfig.App.GameName
            });
        }

        private void OnChoosen(GameBase.TSex sex) {
            // Only sxFemale picks the female seed; every other value falls back to the male seed.
            var seed = sex is GameBase.TSex.sxFemale
                ? App.database.FreeFemaleGenderSeed
                : App.database.FreeMaleGenderSeed;

            Waiting.CreateInstance("正在创建角色，请稍等");

            BuyAndUseProp(seed)
                .Subscribe(prop => {
                        Waiting.ClearInstance();
                        AppController.Instance.LoadServerScene();
                    },
                    err => {
                        Waiting.ClearInstance();
                        MessageBox.ShowMessage("创建角色失败，请重试！");
                        DebugWrapper.LogException(err);
                    });
        }

        private IObservable<Property> BuyAndUseProp(PropertySeed seed) {
            var buyAndUse = App.dataUpdater.BuyProp(seed, null);
            // Seeds marked autoUse return the purchase stream unchanged. The rest chain a UseProp
            // call, deliver its result on the main thread and map it to the used prop, so
            // subscribers get a Property either way.
            if (!seed.autoUse) {
                buyAndUse = buyAndUse
                    .Then(prop => App.dataUpdater
                        .UseProp(prop)
                        .ToObservable()
                        .ObserveOnMainThread())
                    .Select(e => e.PropUsed);
            }

            return buyAndUse;
        }
    }
}
