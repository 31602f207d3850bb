/*
 * Attaches each chosen seat's hand of cards to its avatar's hand and plays the take-card
 * animation, or undoes this when the model asks for a reset. For each seat two new GameObjects are
 * made: a parent that Update moves every frame onto the avatar's chosen point of interest, and a
 * child with the offset, rotation and scale that becomes the card area's root under the follow
 * layout. While active, the view listens for avatar replacement on the room's player manager and
 * rebinds that seat; a reset restores the original layout and stops listening.
 */
using Components.Card;
using Components.Prop;
using ViewComponents.Async;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using Common;
using GameBase;
using System.Linq;
using UnityEngine.Events;

namespace Components.Avatar
{
    [Serializable]
    public class CardIntoHandViewModel
    {
        public TSeatType[] applySeats;
        public bool Reset;
    }
    //牌插入手中
    public class CardIntoHandView : ModelingView<CardIntoHandViewModel>
    {
        /// <summary>
        /// Indexed by the seat enum's integer value, so it needs an entry for every seat a model
        /// can name.
        /// </summary>
        [SerializeField, ArrayLabel("座位0手牌", "座位1手牌", "座位2手牌", "座位3手牌", "座位4手牌")] private CardArea[] source;

        [SerializeField] private Vector3 scale = Vector3.one * 0.1f;
        [SerializeField] private Components.Avatar.AvatarPoi.Interest followPoi;
        [Header("跟随参数")]
        [SerializeField] private Vector3 positionOffset;
        [SerializeField] private Vector3 rotateOffset;
        [SerializeField] private CardsLayout originalLayout;
        [SerializeField] private CardsLayout followLayout;

        /// <summary>
        /// Per seat, the avatar the hand follows and the parent Transform that Update moves;
        /// SetFollowTarget compares the stored avatar to skip rebuilding.
        /// </summary>
        private Dictionary<TSeatType, Tuple<AvatarPlayer, Transform>> _followTransforms =
            new Dictionary<TSeatType, Tuple<AvatarPlayer, Transform>>();

        private CardIntoHandViewModel _viewModel;
        private RoomPlayerAvatar PlayerManager => RoomPlayerAvatar.GetInstance(false);

        public override Task UpdateView(CardIntoHandViewModel model)
        {
            // Without a room player manager the model is dropped and not stored.
            if (PlayerManager == null)
                return Task.CompletedTask;
            _viewModel = model;
            if (model.Reset)
            {
                // 终结动画//归位
                _viewModel.applySeats.ForEach(seat =>
                {
                    ResetFollowTarget(seat);
                    PlayerManager[seat]?.PlayIdle();
                });
                PlayerManager.onAvatarUpdated.RemoveListener(ReBindingCardAndAvatar);
                return Task.CompletedTask;
            }

            // 接下来播摸牌动画
            _viewModel.applySeats.ForEach(seat =>
            {
                var avatarPlayer = PlayerManager[seat];
                if (avatarPlayer == null)
                    return;
                SetFollowTarget(seat, avatarPlayer);
                PlayTakeCardAnim(avatarPlayer);
            });
            // Removing before adding keeps a single subscription when UpdateView runs again
            // without a reset.
            PlayerManager.onAvatarUpdated.RemoveListener(ReBindingCardAndAvatar);
            PlayerManager.onAvatarUpdated.AddListener(ReBindingCardAndAvatar);
            return Task.CompletedTask;
        }

        private void ReBindingCardAndAvatar(TSeatType seatType, AvatarPlayer player)
        {
            // Avatar updates for seats outside the last model are ignored; for the others the card
            // area is rebuilt before it gets the new root.
            if (_viewModel.applySeats.Contains(seatType) == false)
                return;
            if (CardManager.Instance != null)
                CardManager.Instance.RebuildArea(source[(int) seatType]);
            SetFollowTarget(seatType, player);
            PlayTakeCardAnim(player);
        }

        private void PlayTakeCardAnim(AvatarPlayer player)
        {
            player.anim.Play(
                AvatarAnimMix.Make(AvatarGesture.TakeCard2Hand, AvatarStance.HoldCard).OnKill((bool finish) => { }),
                true);
        }

        private async Task DelayPlayTakeCardAnim(AvatarPlayer player)
        {
            await new WaitForSeconds(1);
            PlayTakeCardAnim(player);
        }

        private void SetFollowTarget(TSeatType seatType, AvatarPlayer player)
        {
            CardArea area = source[(int) seatType];
            if (_followTransforms.ContainsKey(seatType))
            {
                // The same avatar leaves the existing objects in place; a different one has its
                // old parent destroyed, which also removes the old child root.
                if (_followTransforms[seatType].Item1 == player)
                    return;
                Destroy(_followTransforms[seatType].Item2.gameObject);
            }

            Transform tf = new GameObject().transform; //跟的位置
            Transform parentTf = new GameObject().transform; //跟的位置

            parentTf.parent = transform;
            _followTransforms[seatType] = new Tuple<AvatarPlayer, Transform>(player, parentTf);

            tf.parent = parentTf;
            tf.localPosition = positionOffset;
            tf.localScale = scale;
            tf.localRotation = Quaternion.Euler(rotateOffset);
            area.safeLayout = followLayout;
            area.SetRoot(tf,true);
        }

        private void ResetFollowTarget(TSeatType seatType)
        {
            CardArea area = source[(int) seatType];
            area.safeLayout = originalLayout;
            area.SetRoot(null,true);
            _followTransforms.Remove(seatType);
        }

        /// <summary>
        /// Copies the world position and rotation of each avatar's point of interest onto its
        /// parent every frame; the child's local offsets then place the cards relative to it.
        /// </summary>
        public void Update()
        {
            _followTransforms.ForEach((kv, i) =>
            {
                kv.Value.Item2.position = kv.Value.Item1.poi[this.followPoi].position;
                kv.Value.Item2.rotation = kv.Value.Item1.poi[this.followPoi].rotation;
            });
        }
    }
}
