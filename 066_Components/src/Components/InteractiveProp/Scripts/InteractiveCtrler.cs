/*
 * Runs the interactive prop flow between seats: a player sends a prop to another seat, the
 * receiver gets a prompt to accept or refuse it, and the accept or deny animation plays. Each step
 * pushes a Model to a view through PushToView, and the callbacks in those models chain the steps.
 * Picking a target leads to the send animation, and the end of sending leads to the prompt or to
 * delayed cleanup. Each target seat has one lock-guarded context object, shared by the entities
 * sent there and by their delayed-destroy tweens. UnregisterAndDestroyReceivedEntities uses that
 * object both to cancel the tweens and to find the entities. The local sender path also uploads
 * the request to the server as EDN keyword pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Components.Avatar;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity;
using Components.Extend;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using DG.Tweening;
using Nornerio.CoreData.Events.Extends;
using Zalnotia;
using Components.Timeline;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.User;
using UnityEngine;

namespace Components.InteractiveProp.Scripts
{
    public class InteractiveCtrler : SubCtrler
    {
        /// <summary>
        /// Maps a view seat index to an object created on first request. The object serves only as
        /// an identity: it is the DOTween id for delayed cleanup and the context tag on entities
        /// sent to that seat.
        /// </summary>
        private readonly Dictionary<int, object> _receiveInteractiveContext = new();
        private readonly TimelineId _receiveTimelineId = TimelineId.Grab;

        /// <summary>
        /// Returns the same object for a given index on every call, so tweens and entities tagged
        /// earlier can be found later. The lock keeps two callers from creating different objects
        /// for one seat.
        /// </summary>
        private object ReceiveInteractiveContext(int index)
        {
            lock (_receiveInteractiveContext)
            {
                if (!_receiveInteractiveContext.ContainsKey(index))
                {
                    _receiveInteractiveContext[index] = new object();
                }

                return _receiveInteractiveContext[index];
            }
        }
        
        /// <summary>
        /// Plays an incoming request's flight from seat fromIndex to seat toIndex. It hides any
        /// open prompt, lets the selector build the path automatically, and hands over to
        /// OnDesktopEnd when the send animation ends.
        /// </summary>
        public void FlyDesktopEffect(ServerInteractiveRequestEventData effectEvent, EffectShowHyperlink link, int fromIndex,
            int toIndex)
        {
            PushToView(new InteractiveDeskAcceptor.Model
            {
                isShow = false
            });
            PushToView(new InteractiveSelect3DView.Model
            {
                isShow = true,
                fromUser = fromIndex,
                toUser = toIndex,
                onConfirmSelect = (curve, _, _) =>
                {
                    // Clears whatever an earlier interaction left at the target seat, and kills
                    // its pending destroy tween, before the new prop is tagged with the same
                    // context.
                    UnregisterAndDestroyReceivedEntities(toIndex);
                    PushToView(new InteractiveSendView.Model
                    {
                        clear = false,
                        avatar = RoomPlayerAvatar.GetInstance(false).Avatars[fromIndex],
                        path = curve,
                        onSendEnd = () => { OnDesktopEnd(effectEvent, fromIndex, toIndex, link); },
                        effectShow = link,
                        entityContext = ReceiveInteractiveContext(toIndex)
                    });
                }
            });
        }

        /// <summary>
        /// Local sender path. The selector runs in manual mode because fromUser and toUser keep
        /// their default of -1, and the callback receives the chosen user name and seat.
        /// </summary>
        public void FlyDesktopEffect(InteractiveSenderHyperlink hyperlink)
        {
            PushToView(new InteractiveDeskAcceptor.Model
            {
                isShow = false
            });
            PushToView(new InteractiveSelect3DView.Model
            {
                isShow = true,
                onConfirmSelect = (curve, userName, toIndex) =>
                {
                    // Choosing one's own seat hides the line and clears the curve's key points.
                    // The count check therefore ends the flow with nothing sent or uploaded, and
                    // the first check covers a missing or destroyed curve.
                    if (!curve || curve.KeyPointsCount == 0)
                    {
                        return;
                    }
                    UnregisterAndDestroyReceivedEntities(toIndex);
                    PushToView(new InteractiveSendView.Model
                    {
                        clear = false,
                        avatar = RoomPlayerAvatar.GetInstance(false).Avatars[0],
                        path = curve,
                        onSendEnd = () =>
                        {
                            PushToView(new InteractiveSelect3DView.Model { isShow = false });
                            var context = ReceiveInteractiveContext(toIndex);
                            // The sent prop stays for 10 seconds after landing. The sequence uses
                            // the seat's context as its id, so a new send to that seat can kill it
                            // early.
                            DOTween.Sequence()
                                .AppendInterval(10).AppendCallback(() =>
                                {
                                    UnregisterAndDestroyReceivedEntities(toIndex);
                                }).SetId(context);
                        },
                        effectShow = new EffectShowHyperlink
                        {
                            EffectShowType = hyperlink.InteractiveType.ToEffectShowType(),
                            PositionHyperlink = hyperlink.PositionHyperlink,
                            Duration = hyperlink.Duration,
                            Interval = hyperlink.Interval,
                            AcceptorName = userName,
                            InitiatorName = App.database.CurrentUsername
                        },
                        entityContext = ReceiveInteractiveContext(toIndex)
                    });
                    // The server request goes out right after the local send animation starts, not
                    // after it ends.
                    UploadInteractiveRequest(hyperlink, userName);
                }
            });
        }

        /// <summary>
        /// Sends the target user, auto-accept flag, interactive type, both button texts, duration
        /// and interval as EDN keyword pairs. A null hyperlink sends nothing.
        /// </summary>
        public void UploadInteractiveRequest(InteractiveSenderHyperlink hyperlink, string userName)
        {
            if (hyperlink == null)
            {
                return;
            }

            ClientSendEventComm.UploadAction(
                Keyword.Action.InteractiveRequest,
                hyperlink.Type.GetCommField().GetBindName(),
                null,
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("event/to"), EdnHelper.ToEString(userName)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("event/auto-accept"), Zalnotia.Edn.NewEBool(hyperlink.AutoAccept)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("interactive/type"),
                    EdnHelper.ParseKw(hyperlink.InteractiveType.GetCommField().GetBindName())),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("interactive/agree-text"), EdnHelper.ToEString(hyperlink.AgreeText)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("interactive/disagree-text"), EdnHelper.ToEString(hyperlink.DisagreeText)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("interactive/duration"), Zalnotia.Edn.NewEInteger(hyperlink.Duration)),
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("effect-show/interval"), Zalnotia.Edn.NewEInteger(hyperlink.Interval))
            );
        }

        // 效果完成之后，由自带效果的那个人执行
        private void OnDesktopEnd(ServerInteractiveRequestEventData effectEvent, int fromIndex, int toIndex,
            EffectShowHyperlink link)
        {
            // 隐藏选择器
            PushToView(new InteractiveSelect3DView.Model { isShow = false });
            // 效果结束，销毁物体
            DOTween.Sequence().AppendInterval((effectEvent.Show?.Duration ?? 0) / 1000f).AppendCallback(() =>
                {
                    // Show.Duration is in milliseconds and is turned into seconds for the
                    // interval, so 3000 waits 3 s. With no Show the interval is 0.
                    UnregisterAndDestroyReceivedEntities(toIndex);
                }).SetId(ReceiveInteractiveContext(toIndex));

            // Null when the sender is not a UserHyperlink; the buttons then get an Owner with a
            // null name.
            var fromUserName = (effectEvent.From as UserHyperlink)?.username;
            var allButtons = effectEvent.Interaction?.Buttons;
            // With no interaction buttons there is no prompt to show, and only the scheduled
            // cleanup remains.
            if (allButtons == null)
            {
                return;
            }

            // 更新OnClick数据，记录发送者名字；复制效果时长
            foreach (var button in allButtons)
            {
                // Only response hyperlinks are changed. They are edited in place so the later
                // OpenAsync calls carry the sender's name and the effect timing.
                if (button.OnClick is InteractiveResponseHyperlink hyperlink)
                {
                    hyperlink.Owner = new UserPropInfo { userName = fromUserName };
                    hyperlink.Duration = effectEvent.InteractiveDuration;
                    hyperlink.Interval = effectEvent.EffectShowInterval;
                }
            }

            // Interaction is non-null here because of the earlier return. The first Accept and the
            // first Refuse button are used; either may be null, and then OpenAsync receives null.
            var btnAgree = effectEvent.Interaction.Buttons.FirstOrDefault(data =>
                data.OnClick is InteractiveResponseHyperlink { RespondType: RespondType.Accept });
            var btnDisagree = effectEvent.Interaction.Buttons.FirstOrDefault(data =>
                data.OnClick is InteractiveResponseHyperlink { RespondType: RespondType.Refuse });
            if (effectEvent.AutoAccept) // 启用了自动接受
            {
                // Auto-accept skips the prompt and opens the accept action at once.
                App.openerHub.OpenAsync(btnAgree?.OnClick);
            }
            else // 弹出确认窗，播放动画
            {
                // durationMs also closes the prompt on its own timer inside the acceptor view.
                PushToView(new InteractiveDeskAcceptor.Model
                {
                    isShow = true,
                    durationMs = effectEvent.Show?.Duration ?? 0,
                    agreeText = btnAgree?.Title,
                    onClickAgree = () => App.openerHub.OpenAsync(btnAgree?.OnClick),
                    disagreeText = btnDisagree?.Title,
                    onClickDisagree = () =>
                    {
                        // Refusing first flies the prop back toward the sender's seat and then
                        // opens the refuse action.
                        PlaySelfAvatarDenyEffect(link, fromUserName, fromIndex);
                        App.openerHub.OpenAsync(btnDisagree?.OnClick);
                    }
                });
            }
        }

        /// <summary>
        /// Narrows the entities the hub finds for the link to those tagged with the seat's context;
        /// index defaults to seat 0.
        /// </summary>
        private IEnumerable<IEntity> GetReceivedEntities(EffectShowHyperlink link, int index = 0)
        {
            return App.database.EntityHub
                .FindSafeUnityEntities(link)
                .Where(e => e.ContainsContext(ReceiveInteractiveContext(index)));
        }

        /// <summary>
        /// Scans every hub entity for the seat's context tag.
        /// </summary>
        private IEnumerable<IEntity> GetReceivedEntities(int index = 0)
        {
            return App.database.EntityHub
                .Where(entity => entity.ContainsContext(ReceiveInteractiveContext(index)));
        }

        private void UnregisterAndDestroyReceivedEntities(int index = 0)
        {
            // Killing the tweens first stops an older delayed cleanup from firing after new
            // entities have been tagged for the same seat.
            DOTween.Kill(ReceiveInteractiveContext(index));
            // ToList copies the matches first, so the hub is not being enumerated while entities
            // are unregistered from it.
            foreach (var entity in GetReceivedEntities(index).ToList())
            {
                App.database.EntityHub.UnregisterAndDestroyGameObject(entity.Id);
            }
        }
        
        /// <summary>
        /// toUser and toSeat are the sender's name and seat. If the avatar now at that seat belongs
        /// to someone else, the received prop is destroyed instead of flown back.
        /// </summary>
        private void PlaySelfAvatarDenyEffect(EffectShowHyperlink link, string toUser, int toSeat)
        {
            var entity = GetReceivedEntities(link).FirstOrDefault();
            if (toUser != RoomPlayerAvatar.GetInstance(false).Avatars[toSeat].UserName)
            {
                if (entity != null)
                {
                    App.database.EntityHub.UnregisterAndDestroyGameObject(entity.Id);
                }
                return;
            }

            // The prop flies from seat 0, the local player, back to the sender's seat.
            PlayAvatarDenyEffect(link, entity, 0, toSeat);
        }

        // 其他人的接受效果
        public void PlayAvatarAcceptEffect(EffectShowHyperlink link, IEntity entity)
        {
            // This first push has clear set, which resets any accept animation already running for
            // the acceptor before the pick-up starts.
            PushToView(new InteractiveAcceptAnimView.Model { clear = true, avatarName = link.AcceptorName });
            // The avatar picks the entity up with the Grab timeline, and AutoDestroy lets the view
            // remove the entity when done.
            PushToView(new AvatarPickUpEntityView.Model
            {
                Entity = entity,
                EffectShowType = link.EffectShowType,
                TimelineId = _receiveTimelineId,
                UserName = link.AcceptorName,
                AutoDestroy = true
            });
            // Duration and interval arrive in milliseconds and are divided by 1000, so 1500
            // becomes 1.5 s.
            PushToView(new InteractiveAcceptAnimView.Model
            {
                avatarName = link.AcceptorName,
                duration = link.Duration / 1000f,
                interval = link.Interval / 1000f,
                type = link.EffectShowType
            });
        }

        /// <summary>
        /// Reuses the automatic selector for the return path. Unlike a fresh send, the existing
        /// entity is flown, and the send view destroys it at the end.
        /// </summary>
        public void PlayAvatarDenyEffect(EffectShowHyperlink link, IEntity entity, int fromSeat, int toSeat)
        {
            PushToView(new InteractiveSelect3DView.Model
            {
                isShow = true,
                fromUser = fromSeat,
                toUser = toSeat,
                onConfirmSelect = (curve, _, _) =>
                {
                    PushToView(new InteractiveSendView.Model
                    {
                        clear = false,
                        avatar = RoomPlayerAvatar.GetInstance(false).Avatars[fromSeat],
                        path = curve,
                        entity = entity,
                        effectShow = link,
                        autoDestroy = true,
                        onSendEnd = () => { PushToView(new InteractiveSelect3DView.Model { isShow = false }); }
                    });
                }
            });
        }
    }
}
