/*
 * Drives a carrier holding a gift box and a main appearance along a set of path points, lets the
 * player click the box, then flies the carrier off. UpdateView stops earlier motion, rebuilds box
 * and appearance, starts the path move chosen by type and binds the click; a model with IsShow
 * false destroys the whole object instead. Reaching the path end reports finalPosTarget's position
 * to MoveComplete, both path end and click lead to FlyAway, and OpenBoxEffect detaches the box and
 * plays its open animation at most once per box.
 */
using System;
using System.Linq;
using Components.Attributes;
using Components.Audio;
using Components.Effects;
using Components.Prop;
using Components.UI;
using Components.Wingman;
using DG.Tweening;
using Nornerio.CoreData.Hyperlink.Transportation;
using NaughtyBezierCurves;
using UnityEngine;
using UnityEngine.Events;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Transportation.Scripts
{
    public partial class Transportation : MonoBehaviour
    {
        // ReSharper disable once MemberCanBePrivate.Global
        public class Model
        {
            // ReSharper disable once MemberCanBePrivate.Global
            public Action<Vector3> MoveComplete;
            // ReSharper disable once MemberCanBePrivate.Global
            public Action          Click;
            // ReSharper disable once MemberCanBePrivate.Global
            public Transform[]     PathPoints;
            // ReSharper disable once MemberCanBePrivate.Global
            public GiftBoxType     GiftBoxType;
            // ReSharper disable once MemberCanBePrivate.Global
            public string MainAppearanceBody;
            // ReSharper disable once MemberCanBePrivate.Global
            public bool            EnableClickWhenMoving;
            // ReSharper disable once MemberCanBePrivate.Global
            public bool            IsShow;
        }

        /// <summary>
        /// Units per second, since every tween using it is speed based: longer paths take longer.
        /// </summary>
        [SerializeField]
        private float moveSpeed;
        [AllowNoneAttribute]
        [SerializeField]
        private Transform moveTarget;

        [SerializeField]
        private GiftBoxView[] giftBoxPrefabs;
        [SerializeField]
        private Transform     giftBoxParent;
        private GiftBoxView   _nowGiftBox;

        [SerializeField]
        private Transform mainParent;
        private GameObject _mainAppearance;

        [SerializeField]
        private FlagView btnGift;
        [SerializeField]
        private AudioClip clickAudio;

        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once FieldCanBeMadeReadOnly.Global
        [SerializeField]
        public TransportationType          type;
        [SerializeField]
        private PropAndRewardObjectConfig  appearanceConfig;
        [SerializeField]
        private PropAndRewardObjectConfig.ApprCfg defaultApprCfg;
        [SerializeField]
        private Vector3 flyAwayDistance = new Vector3(0, 10, 0);

        [AllowNoneAttribute, SerializeField]
        private BezierCurve3D bezierCurveHelper;

        /// <summary>
        /// Its position, not the last path point, is what MoveComplete receives.
        /// </summary>
        [SerializeField]
        private Transform finalPosTarget;

        private Tween _movePathTween;

        public void UpdateView(Model model)
        {
            // The path tween has neither this view as id nor as target, so it is killed separately
            // from the FlyAway tweens that DOTween.Kill(this) catches.
            _movePathTween?.Kill(false);
            DOTween.Kill(this, false);
            if (!model.IsShow)
            {
                ExtUnity.SafeDestroy(gameObject);
                return;
            }

            NewGiftBox(model.GiftBoxType);
            NewMain(model.MainAppearanceBody);

            MovePath(model);

            void ClickCallback()
            {
                OpenBoxEffect();
                model.Click?.Invoke();
                _movePathTween?.Kill(false);

                // Clearing the 3D tap handler stops further clicks while the carrier flies away
                // from where it was stopped.
                if (btnGift.btn3D != null)
                    btnGift.btn3D.SetTapHandler(null);

                FlyAway(transform.position);
            }

            // The button is shown from the start only when clicks are allowed during motion;
            // otherwise the linear path shows it on arrival.
            btnGift.SetSingleListener(ClickCallback)
                   .Show(model.EnableClickWhenMoving);
        }

        private void NewGiftBox(GiftBoxType giftBoxType)
        {
            // A type with no matching prefab falls back to the first entry, so giftBoxPrefabs
            // cannot be empty.
            var prefab = giftBoxPrefabs.FirstOrDefault(g => g.giftBoxType == giftBoxType);
            prefab = prefab ? prefab : giftBoxPrefabs[0];
            if (_nowGiftBox)
                ExtUnity.SafeDestroy(_nowGiftBox.gameObject);
            _nowGiftBox = Instantiate(prefab, giftBoxParent);
        }

        private void NewMain(string appearanceBody)
        {
            // A null or empty body uses the default appearance; any other body is looked up in
            // appearanceConfig.
            IApprProvider apprProvider = string.IsNullOrEmpty(appearanceBody)
                ? (IApprProvider) defaultApprCfg
                : appearanceConfig.GetApprPrefab(appearanceBody);
            ExtUnity.SafeDestroy(_mainAppearance);
            _mainAppearance = apprProvider.Instantiate(mainParent).gameObject;
        }

        private void MovePath(Model model)
        {
            var pathPoints = model.PathPoints;
            // With no points the carrier stays put and MoveComplete is never called; the same
            // holds for any type other than the two balloon types.
            if (pathPoints == null || pathPoints.Length == 0)
                return;
            switch (type)
            {
                case TransportationType.BalloonLinear:
                    MoveLinear(pathPoints, model.MoveComplete);
                    break;
                case TransportationType.BalloonBezier:
                    MoveBezier(pathPoints, model.MoveComplete);
                    break;
            }
        }

        private void MoveLinear(Transform[] pathPoints, Action<Vector3> moveComplete)
        {
            var path = pathPoints.Select(pp => pp.position).ToArray();
            // Snapping to the first point makes the path start there instead of at the carrier's
            // current position.
            moveTarget.transform.position = path[0];
            _movePathTween = moveTarget
                             .DOPath(path, moveSpeed, PathType.Linear)
                             .SetSpeedBased()
                             .OnComplete(() =>
                                         {
                                             // Linear arrival reports, flies off from the last
                                             // point and enables the button, but leaves the box
                                             // closed until a click.
                                             moveComplete?.Invoke(finalPosTarget.position);
                                             FlyAway(path[path.Length - 1]);
                                             if (btnGift)
                                                 btnGift.Show(true);
                                         });
        }

        private void MoveBezier(Transform[] pathPoints, Action<Vector3> moveComplete)
        {
            bezierCurveHelper.KeyPoints.Clear();
            // The helper's key points are replaced by each path point's BezierPoint3D component in
            // path order, so the curve is rebuilt on every move.
            bezierCurveHelper.KeyPoints.AddRange(pathPoints.Select(pp => pp.GetComponent<BezierPoint3D>()));
            _movePathTween = moveTarget.transform.UniformBezierMotion(bezierCurveHelper, moveSpeed)
                                       .OnComplete(() =>
                                                   {
                                                       // Unlike the linear path, Bezier arrival flies off
                                                       // from this view's own position and opens the box
                                                       // without a click.
                                                       FlyAway(transform.position);
                                                       OpenBoxEffect();
                                                       moveComplete?.Invoke(finalPosTarget.position);
                                                   });
        }

        /// <summary>
        /// The carrier leaves from the given position by flyAwayDistance at the move speed and is
        /// hidden once gone. The tween targets this view, so a new model stops it.
        /// </summary>
        private void FlyAway(Vector3 from)
        {
            // With moveSpeed 5 and the default offset (0, 10, 0) the rise takes 10 / 5 = 2
            // seconds.
            moveTarget.position = from;
            moveTarget.DOMove(from + flyAwayDistance, moveSpeed)
                      .SetSpeedBased()
                      .SetTarget(this)
                      .OnComplete(() =>
                      {
                          if (_mainAppearance)
                              _mainAppearance.SetActive(false);
                      });
        }

        private void OpenBoxEffect(Action afterOpen = null)
        {
            // _nowGiftBox is cleared below, so a second call, such as a click after the Bezier
            // end, does nothing.
            if (!_nowGiftBox)
                return;
            App.audioPlayer.PlayOneShot(clickAudio);
            var openingBox = _nowGiftBox;
            _nowGiftBox = null;
            // Unparenting keeps the box in place while the carrier moves away and lets it outlive
            // a destroy of this object until its open animation ends.
            openingBox.transform.SetParent(null);
            openingBox.PlayOpen(() =>
                                 {
                                     afterOpen?.Invoke();
                                     if (openingBox)
                                         ExtUnity.SafeDestroy(openingBox.gameObject);
                                 });
        }
    }
}
