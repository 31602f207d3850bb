/*
 * Spawns one carrier prefab for the given type, starts it along the path, and on arrival spawns a
 * TransportContent with the seed returned at that moment. Box clicks reach ClickTransportation
 * with a null entity, while clicks on the seed content pass the registered seed entity. Each call
 * creates a new carrier without removing earlier ones, and a positive ShowDurationInS removes the
 * carrier after that time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using Components.EntityHub;
using DG.Tweening;
using Nornerio.CoreData.Hyperlink.Transportation;
using UniRx;
using UnityEngine;

namespace Components.Transportation.Scripts
{
    public class TransportationView : ModelingView<TransportationView.Model>
    {
        public class Model
        {
            // ReSharper disable once MemberCanBePrivate.Global
            // ReSharper disable once UnusedAutoPropertyAccessor.Global
            public TransportationType        Type;
            // ReSharper disable once MemberCanBePrivate.Global
            public Func<string>              SeedInBox;
            // ReSharper disable once MemberCanBePrivate.Global
            // ReSharper disable once UnusedAutoPropertyAccessor.Global
            public float                     ShowDurationInS;
            // ReSharper disable once MemberCanBePrivate.Global
            public Transform[]               PathPoints;
            // ReSharper disable once MemberCanBePrivate.Global
            public Action<IEntity>           ClickTransportation;
            // ReSharper disable once MemberCanBePrivate.Global
            public Action<Vector3>           MoveOver;
            // ReSharper disable once MemberCanBePrivate.Global
            public GiftBoxType               GiftBoxType;
            // ReSharper disable once MemberCanBePrivate.Global
            public string MainAppearanceBody;
            // ReSharper disable once MemberCanBePrivate.Global
            public bool                      EnableClickWhenMoving;
        }

        [SerializeField]
        private Transportation[] prefabs;

        [SerializeField]
        private TransportContent transportContentPrefab;

        public override Task UpdateView(Model model)
        {
            // An unmatched type falls back to the first prefab; the error is logged only when that
            // entry is itself missing.
            var prefab = prefabs.FirstOrDefault(p => p.type == model.Type);
            if (prefab == null)
                prefab = prefabs[0];
            if (prefab == null)
            {
                global::DebugWrapper.LogError("#TransportationView#缺少正确的预设。");
                return Task.CompletedTask;
            }

            var instance = Instantiate(prefab, transform);
            // The seed handler is added before MoveOver is copied into MoveComplete; delegates are
            // immutable, so adding it later would leave the carrier calling only the old callback.
            model.MoveOver += async pos =>
                              {
                                  // The seed id is asked for on arrival, not when the view is
                                  // built; an empty id means no content appears.
                                  var seedId = model.SeedInBox();
                                  if (string.IsNullOrEmpty(seedId))
                                      return;
                                  var content = Instantiate(transportContentPrefab, transform);
                                  await content.UpdateView(
                                      new TransportContent.Model
                                      {
                                          IsShow = true,
                                          CreatePosition = pos,
                                          SeedId = seedId,
                                          OnClick = model.ClickTransportation,
                                          ShowDurationInS = model.ShowDurationInS
                                      });
                              };
            instance.UpdateView(new Transportation.Model
                                {
                                    IsShow = true,
                                    MoveComplete = model.MoveOver,
                                    Click = () => model.ClickTransportation(null),
                                    PathPoints = model.PathPoints,
                                    GiftBoxType = model.GiftBoxType,
                                    MainAppearanceBody = model.MainAppearanceBody,
                                    EnableClickWhenMoving = model.EnableClickWhenMoving
                                });
            // The timer is keyed to the carrier, so a later UpdateView on this view does not
            // cancel it; IsShow false makes the carrier destroy itself, and the content spawned on
            // arrival runs its own timer of the same length.
            if (model.ShowDurationInS > 0)
                DOTween.Sequence().AppendInterval(model.ShowDurationInS)
                       .AppendCallback(() => instance.UpdateView(new Transportation.Model {IsShow = false}))
                       .SetId(instance);
            return Task.CompletedTask;
        }
    }
}
