/*
 * Plays an item's enable effect. When the model asks for it, the animator's object is turned off
 * and on again to restart its animation, and the optional clip plays. After a fixed delay the
 * model's finish callback runs.
 */
using System;
using System.Threading.Tasks;
using Components.Attributes;
using Components.Audio;
using DG.Tweening;
using UnityEngine;
using ViewComponents.Async;

namespace Components.ActivatableStoredItem
{
    public class StoredItemEnableEffect : ModelingView<StoredItemEnableEffect.Model>
    {
        #region 配置

        [Serializable]
        public class Model
        {
            public bool isPlayAnim;
            public Action OnAnimFinish;
        }

        [SerializeField, AllowNone] AudioClip _audioClip;
        [SerializeField] private Animator _anim;
        [SerializeField] private float _delayTime;

        public override async Task UpdateView(Model model)
        {
            if (model.isPlayAnim)
            {
                // Deactivating and then reactivating the animator object restarts its animation
                // from the beginning.
                _anim.gameObject.SetActive(false);
                _anim.gameObject.SetActive(true);
                if (_audioClip != null)
                {
                    App.audioPlayer.PlayOneShot(_audioClip, AudioSourceType.BGM);
                }
            }
            // The wait and the callback run even when isPlayAnim is false. OnAnimFinish must be
            // set, or Invoke throws.
            await new WaitForSeconds(_delayTime);
            model.OnAnimFinish.Invoke();
        }
        #endregion
    }
}
