/*
 * Builds floating honor badges for an avatar, each opening a detail panel that closes itself after
 * a few seconds. UpdateView discards the previous root along with its pending auto-close. It then
 * creates a fresh root holding one detail panel and one badge per anchor, each placed by copying
 * that anchor's local transform. The root is attached to the given parent only at the end.
 */
using System;
using System.Collections.Generic;
using Components.Extend;
using DG.Tweening;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Events;
using Tween = DG.Tweening.Tween;
using Sequence = DG.Tweening.Sequence;

namespace Components.Honor.Script
{
    public class HonorOnAvatarView : MonoBehaviour
    {
        [SerializeField] private HonorSingleView honorPrefab;
        [SerializeField] private Transform[] honorAnchors;
        [SerializeField] private Transform anchor;
        private Transform honorRoot;
        [SerializeField] private HonorInfoView infoViewPrefab;
        [SerializeField] private Transform detailAnchor;
        [SerializeField] private int autoCloseSeconds = 3;
        [SerializeField] private AudioClip clickAudio;
        private HonorInfoView _infoView;
        
        public void UpdateView(IList<UserItem> honorItems, Transform parent, Action<string> onClick = null,Action<string,string> btnOnClick = null)
        {
            if (honorRoot != null)
            {
                if (_infoView != null)
                {
                    DOTween.Kill(_infoView);
                }
                Destroy(honorRoot.gameObject);
            }

            // Badges are capped by the number of anchors. With no honors, the old root is already
            // gone and nothing new is built.
            var nShow = Mathf.Min(honorItems.Count, honorAnchors.Length);
            if (nShow == 0)
            {
                return;
            }
            honorRoot = new GameObject("avatarHonors").transform;
            _infoView = infoViewPrefab.CheckedInstantiate(honorRoot);
            CopyTransformProp(detailAnchor, _infoView.transform);

            for (int i = 0; i < nShow; i++)
            {
                //动画播放时gameObject没了
                if (honorRoot == null)
                {
                    return;
                }
                var singleView = honorPrefab.CheckedInstantiate(honorRoot);
                CopyTransformProp(honorAnchors[i], singleView.transform);
                var seedItem = honorItems[i];
                singleView.Show(seedItem.Seed as UserHonorItemSeed, false, new UnityEngine.Events.UnityAction(() =>
                {
                    // Killing first fires the old countdown's Hide before ShowHonor reactivates
                    // the panel. The new sequence, tagged with the panel, hides it after
                    // autoCloseSeconds one-second loops or when it is killed.
                    DOTween.Kill(_infoView);
                    _infoView.ShowHonor(seedItem, btnOnClick);
                    App.audioPlayer.PlayOneShot(clickAudio);
                    onClick?.Invoke((seedItem.Seed as UserHonorItemSeed)?.Id);
                    DOTween.Sequence()
                           .SetId(_infoView)
                           .AppendInterval(1)
                           .SetLoops(autoCloseSeconds)
                           .onKill = _infoView.Hide;
                }));
            }
            // Passing false for worldPositionStays keeps the root's local values, which are then
            // set from anchor.
            honorRoot.SetParent(parent,false);
            CopyTransformProp(anchor, honorRoot);
        }

        /// <summary>
        /// Copies only local position, rotation and scale, so the two transforms match in world
        /// space only under equivalent parents.
        /// </summary>
        private void CopyTransformProp(Transform from, Transform to)
        {
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
        }
    }
}
