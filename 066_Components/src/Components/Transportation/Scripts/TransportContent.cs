/*
 * Shows a seed prop on a clickable button at a given position, registered in the entity hub, until
 * it is clicked, times out or is hidden. UpdateView awaits the seed data before building the prop,
 * and DestroyWithAnim plays the hide animation and removes the view one second later.
 * _needToDestroy holds the id of the entity this view still owns; a click hands the entity to the
 * caller and clears the id, so teardown leaves that entity alive.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using Components.Audio;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity;
using Components.EntityHub.ExtendUnity.Entities;
using Components.Prop;
using Components.UI;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UniRx;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Object = UnityEngine.Object;

namespace Components.Transportation.Scripts
{
    public class TransportContent : ModelingView<TransportContent.Model>
    {
        public class Model
        {
            // ReSharper disable once MemberCanBePrivate.Global
            public Vector3 CreatePosition;
            // ReSharper disable once MemberCanBePrivate.Global
            public string SeedId;
            // ReSharper disable once MemberCanBePrivate.Global
            public Action<IEntity> OnClick;
            // ReSharper disable once MemberCanBePrivate.Global
            public float ShowDurationInS;
            // ReSharper disable once MemberCanBePrivate.Global
            public bool IsShow;
        }

        [SerializeField]
        private FlagView  _btnSeed;
        [SerializeField]
        private Animator  _anim;
        [SerializeField]
        private PropAndRewardObjectConfig _cfg;
        [SerializeField]
        private AudioClip _onShow;
        /// <summary>
        /// Hash of the state played on hide; it is passed to Animator.Play, so it has to name a
        /// state in the controller.
        /// </summary>
        private int       _hideAnimTriggerHash = Animator.StringToHash("hide");

        public static readonly object EntityContext = new object();
        private                Guid?  _needToDestroy;

        public override async Task UpdateView(Model model)
        {
            // Cancels a pending auto-hide or delayed destruction from an earlier call, since both
            // carry this view as their id.
            DOTween.Kill(this, false);
            if (!model.IsShow)
            {
                DestroyWithAnim();
                return;
            }

            App.audioPlayer.PlayOneShot(_onShow);
            var entityParent = _btnSeed.btn3D.transform;
            transform.position = model.CreatePosition;
            var p = await App.dataUpdater.GetOrSyncSeed(model.SeedId).ToTask();
            var seedObj = _cfg.CreateProp(p, entityParent, false);
            var seedEntity = App.database.EntityHub.RegisterSeed(model.SeedId, seedObj, EntityContext);
            // Runs before _needToDestroy is overwritten, so it removes the entity from a previous
            // call and not the one just registered.
            DestroyChild();
            _needToDestroy = seedEntity.Id;
            _btnSeed.SetSingleListener(() =>
                                       {
                                           // Clearing the id and detaching the prop keep
                                           // DestroyChild and the later destroy of this object
                                           // from taking the clicked entity with them.
                                           _needToDestroy = null;
                                           entityParent.DetachChildren();
                                           seedObj.gameObject.SetActive(false);
                                           model.OnClick(seedEntity);
                                           DestroyWithAnim();
                                       });

            // A duration of zero or less leaves the content up until it is clicked or hidden by a
            // new model.
            if (model.ShowDurationInS > 0)
                DOTween.Sequence().AppendInterval(model.ShowDurationInS).AppendCallback(DestroyWithAnim)
                       .SetId(this);
        }

        private void DestroyWithAnim()
        {
            // Listeners are removed first so the button cannot fire again during the one-second
            // hide.
            _btnSeed.RemoveAllListener();
            _anim.Play(_hideAnimTriggerHash);
            DOTween.Sequence().AppendInterval(1f).AppendCallback(() =>
                                                                 {
                                                                     DestroyChild();
                                                                     ExtUnity.SafeDestroy(gameObject);
                                                                 }).SetId(this);
        }

        private void DestroyChild()
        {
            if (_needToDestroy != null)
            {
                App.database.EntityHub.UnregisterAndDestroyGameObject(_needToDestroy.Value);
            }
        }
    }
}
