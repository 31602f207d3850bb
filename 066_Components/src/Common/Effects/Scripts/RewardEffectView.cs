using System;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components;
using Components.Avatar;
using Components.Prop.View;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Home3D;
using Nornerio.CoreData.StoredItem;
using Nornerio.UI.Unity;
using UnityEngine;
using ViewComponents.Async;

namespace Common.Effects.Scripts
{
    public class RewardEffectView : ModelingView<RewardEffectView.Model>
    {
        
        [SerializeField] private StoredItemType[] storedItemTypes;
        [SerializeField] private bool allowAllSceneType;
        [SerializeField] private SceneType[] sceneTypes;
        [SerializeField] private string particleName;
        [SerializeField] private AvatarShowType showType;
        private static bool _isShowing;
        private SceneType _nowSceneType;
        private Model _model;
        
        public override async Task UpdateView(Model model)
        {
            try
            {
                // _isShowing is static, so while one celebration runs, rewards arriving at any
                // RewardEffectView instance are dropped, not queued.
                if (_isShowing) return;
                
                if (!storedItemTypes.Contains(model.Type)) return;
                if (!sceneTypes.Contains(App.database.NowUserScene.SceneType) && !allowAllSceneType) return;
                _model = model;
                _isShowing = true;
                _nowSceneType = App.database.NowUserScene.SceneType;
                // Waits frame by frame until the game reaches InGame. If the user scene changes
                // meanwhile, the flag is released and the effect is abandoned.
                while (true)
                {
                    if (App.database.NowUserScene.SceneType != _nowSceneType)
                    {
                        _isShowing = false;
                        return;
                    }

                    if (App.database.CurrentGameStatus == Components.DataCenter.GameStatus.PlayingGame) break;
                    await new WaitForEndOfFrame();
                }

                gameObject.SetActive(true);
                App.uniReport.Report(new[] { "StoredItemRewardEffect", model.Type.ToString() });
                // The particle completion callback hides this object and releases the static flag.
                // Until the particle view calls OnCompleted, no further reward effect can start.
                App.viewModelPubsub.Publish(new ParticleShowView.Model
                {
                    IsShow = true,
                    ParticleName = particleName,
                    OnCompleted = () =>
                    {
                        gameObject.SetActive(false);
                        _isShowing = false;
                    }
                });
                // The banner publish is awaited, so the sound and the avatar pose only follow once
                // it returns.
                await App.viewModelPubsub.Publish(new NewRewardUIView.Model { RewardNameStr = _model.TitleName});
                App.AudioManager.PlayOneShot(Components.ResourceDatabase.AudioTag.SoundMagicMove, Audio.AudioSourceType.Sound);
                if (showType != AvatarShowType.None)
                {
                    App.viewModelPubsub.Publish(new Home3DAvatarShowView.Model()
                    {
                        AvatarAnimMix = MakeAvatarAnim(showType),
                        stopPlaySettedAnimations = App.database.NowUserScene.SceneType == SceneType.RoomScene
                    });
                }
            }
            catch (Exception _)
            {
                //ignore
                _isShowing = false;
            }
        }

        private AvatarAnimMix MakeAvatarAnim(AvatarShowType type)
        {
            switch (type)
            {
                case AvatarShowType.Victory:
                    return AvatarAnimMix.Make(gesture: AvatarGesture.Victory, 
                        emotion: null, 
                        stance: null,
                        clip: "victory0");
                case AvatarShowType.DressUp:
                    return AvatarAnimMix.Make(gesture: AvatarGesture.BreakDance, 
                        emotion: null, 
                        stance: null);
                case AvatarShowType.None:
                    return null;
                default:
                    // Only Victory, DressUp and None are handled. Any other value throws, and
                    // UpdateView's catch turns that into a skipped effect.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        private void Disable()
        {
            gameObject.SetActive(false);
            _isShowing = false;
        }
        
        public class Model
        {
            public string TitleName;
            public StoredItemType Type;
        }
    }
}
