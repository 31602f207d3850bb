/*
 * Plays an avatar animation for one seat. UpdateView fetches the RoomPlayerAvatar instance and, if
 * it is null, logs an error and returns. Otherwise it takes the player view at SeatType and plays
 * AnimMix on its animator. The task is already complete when returned.
 */
using Common;
using Components;
using Components.Avatar;
using System.Threading.Tasks;

namespace PokerGames.Common
{
    public class RoomPlayerAnimModelingView : ModelingView<RoomPlayerAnimModelingView.Model>
    {
        RoomPlayerAvatar AvatarHub
        {
            get { return RoomPlayerAvatar.GetInstance(false); }
        }

        public override Task UpdateView(Model model)
        {
            var avatarHub = AvatarHub;
            if (null == avatarHub)
            {
                DebugWrapper.LogError("#RoomPlayerAnimModelingView# 无法获取RoomPlayerAvatar实例！");
                return Task.CompletedTask;
            }

            var playerView = avatarHub[model.SeatType];
            playerView.anim.Play(model.AnimMix, true);

            return Task.CompletedTask;
        }

        public class Model
        {
            public GameBase.TSeatType SeatType;         // 玩家座位
            public AvatarAnimMix AnimMix;               // 动画数据
        }
    }
}
