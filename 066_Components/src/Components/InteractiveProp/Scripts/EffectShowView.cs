/*
 * Shows an effect tied to one avatar for the model's duration, after checking that the model
 * targets this view's type and user unless it is forced. Each call replaces the previous effect.
 * When its wait ends, the effect is removed only if no newer model arrived meanwhile. Depending on
 * the model's type, it follows the avatar's chest each frame, sets a text label, plays a sound and
 * publishes an avatar victory pose.
 */
using System;
using System.Threading.Tasks;

using Components.Attributes;
using Components.Audio;
using Components.Avatar;
using Components.ResourceDatabase;

using Home3D;

using Nornerio.CoreData.Hyperlink.Extends.Types;

using UniRx;

using UnityEngine;

using ViewComponents.Async;

namespace Components.InteractiveProp.Scripts
{
    public class EffectShowView : EffectShowBaseView
    {
        [AllowNone]
        [SerializeField]
        private AvatarPlayer avatarPlayer;

        [AllowNone]
        [SerializeField]
        private GameObject effectPrefab;

        [AllowNone]
        [SerializeField]
        private EffectShowType type;

        private IDisposable _delayDestroy;
        private IDisposable _updatePosition;

        private GameObject _effectGo;

        /// <summary>
        /// Holds the latest model being shown. After the wait it is compared by reference to tell
        /// whether a later call has taken over.
        /// </summary>
        private EffectShowView.Model _model;

        [SerializeField]
        private Vector3 positionOffset;

        [Serializable]
        public class Model
        {
            public string UserName;
            public string InitiatorName;
            public EffectShowType ShowType;
            public long Duration;
            public bool IsForce;
        }

        /// <summary>
        /// When this is empty, models for any user pass the filter. Otherwise only models with this
        /// user name pass, unless forced.
        /// </summary>
        [HideInInspector]
        public string userName;

        protected override async Task ShowEffect(EffectShowView.Model model)
        {
            if (model.ShowType != type && !model.IsForce)
            {
                return;
            }

            if (!string.IsNullOrEmpty(userName) && !model.IsForce && model.UserName != userName)
            {
                return;
            }

            // A zero or negative duration clears whatever effect is showing instead of starting a
            // new one.
            if (model.Duration <= 0)
            {
                DestroyEffect();
                return;
            }

            _model = model;
            CreateEffect();
            // Duration is in milliseconds, so 2500 waits 2.5 seconds.
            await new WaitForSeconds(model.Duration / 1000f);
            // If model A arrives and model B arrives during A's wait, A's wait ends with _model
            // pointing to B, so B's effect is left in place.
            if (ReferenceEquals(_model, model))
            {
                DestroyEffect();
            }
        }

        private void CreateEffect()
        {
            // Removes any previous effect and stops its position updates before spawning the new
            // one.
            DestroyEffect();

            if (effectPrefab != null)
            {
                _effectGo = Instantiate(effectPrefab, transform);
            }

            // Branches on the model's type, which can differ from the configured type when the
            // model is forced. Enum values not listed here throw.
            switch (_model.ShowType)
            {
                case EffectShowType.Flower:
                    App.AudioManager.PlayOneShot(AudioTag.SoundEffectStartPlay);
                    UpdateEffectPosition();
                    PlayAvatar();
                    break;
                case EffectShowType.Zan:
                    if (_effectGo.GetComponentInChildren<UnityEngine.UI.Text>() != null)
                    {
                        _effectGo.GetComponentInChildren<UnityEngine.UI.Text>().text = "来自" + _model.InitiatorName + "的赞";
                    }

                    PlayAvatar();
                    App.AudioManager.PlayOneShot(AudioTag.SoundEffectStartPlay);
                    break;
                case EffectShowType.FlyKiss:
                    UpdateEffectPosition();
                    break;
                case EffectShowType.UnKnown:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void UpdateEffectPosition()
        {
            // Runs every frame until disposed. Once the avatar is no longer valid, the effect and
            // this subscription are removed.
            _updatePosition = Observable.EveryUpdate().Subscribe(_ =>
            {
                if (!avatarPlayer.isValid)
                {
                    DestroyEffect();
                    return;
                }

                // Places the effect at the avatar's chest point plus the inspector offset.
                _effectGo.transform.position = avatarPlayer.poi[AvatarPoi.Interest.Chest].position + positionOffset;
            });
        }

        private void PlayAvatar()
        {
            App.viewModelPubsub.Publish(new Home3DAvatarShowView.Model()
            {
                showType = Home3DAvatarShowView.ShowType.Victory
            });
        }

        private void DestroyEffect()
        {
            if (_effectGo)
            {
                Destroy(_effectGo);
            }

            // Here Dispose only ends the subscriptions; _model is left as it was.
            Dispose();
        }

        public override void Dispose()
        {
            _delayDestroy?.Dispose();
            _updatePosition?.Dispose();
        }
    }
}
