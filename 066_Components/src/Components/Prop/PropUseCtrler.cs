/*
 * Runs a prop use as a chain of steps: preprocessing gathers user input such as address or
 * nickname, RequireUse calls the server, OpenAfterUseLink follows the prop's after-use link, and
 * SendUsePropEvent notifies the view. Each step receives the previous step's result through Then.
 * A nickname rejected for sensitive words loops back into nickname preprocessing and tries the use
 * again. IsValidToUse separately checks a prop's game and scene limits.
 */
using System;
using Components.Prop.View;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using Nornerio.Protocol.ResponseProtocol;
using UniRx;
using Components.GlobalScene;
using System.Linq;
using Components.ExceptionTrack;
using GameBase;
using DG.Tweening;
using Common;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern.Extends;
using UnityEngine.Assertions;

namespace Components.Prop
{
    /// <summary>
    /// 道具数据管理
    /// </summary>
    public class PropUseCtrler : SubCtrler
    {
        private const string TAG = "#Prop#UseCtrler";
        /// <summary>
        /// Must be assigned before UseProperty is called; RequireUse also uses it to ask for the
        /// nickname again after a rejected use.
        /// </summary>
        public PropPreProcessCtrler preProcessCtrler;

        /// <summary>
        /// 使用道具 
        /// </summary>
        /// <param name="propToUse"></param>
        public IObservable<PropUseEffect> UseProperty(Property propToUse,
            RewardSelectOption option = null, bool showWaitingTip = false, int networkRetryTimes = 3)
        {
            // Collects everything the later steps need; the option name is null when no reward
            // option was chosen.
            var data = new PropPreProcessData
            {
                prop = propToUse,
                rewards = propToUse.rewards,
                showWaitingTip = showWaitingTip,
                networkRetryTimes = networkRetryTimes,
                optionName = option == null ? null : option.name,
            };

            return preProcessCtrler.PreProcess(data)
                .Then(RequireUse)
                .Then(OpenAfterUseLink)
                .Then(SendUsePropEvent);
        }

        /// <summary>
        /// Checks a prop's game limits against the current scene. A DiYuDaZuo limit requires the
        /// Home scene and is checked first; a XiaoXiaoLe limit passes directly inside the
        /// XiaoXiaoLe scene. Example: limits listing both games while in the XiaoXiaoLe scene
        /// return false, because the DiYuDaZuo check runs first.
        /// </summary>
        public static bool IsValidToUse(Property prop)
        {
            if (prop == null)
            {
                return true; // 至少可以用吧?
            }

            var limit = prop.limit;
            if (limit?.Games != null)
            {
                var games = limit?.Games;
                if (games.Contains(ServerGameType.DiYuDaZuo))
                {
                    var sceneType = App.database.NowUserScene.SceneType;
                    if (sceneType != SceneType.Home)
                    {
                        return false;
                    }
                }

                if (games.Contains(ServerGameType.XiaoXiaoLe))
                {
                    var sceneType = App.database.NowUserScene.SceneType;
                    if (sceneType == SceneType.XiaoXiaoLe)
                    {
                        return true;
                    }
                }
            }

            // No limit means usable; otherwise both the current server game and the scene's bet
            // range must match.
            return limit == null
                   || (limit.InRightGame(App.database.ServerGameType)
                       && limit.InRightBetRange(App.database.NowUserScene.ServerGameName));
        }

        private IObservable<PropUseEffect> SendUsePropEvent(PropUseEffect useEffect)
        {
            var e = new UsePropertyEvent()
            {
                UseEffect = useEffect
            };

            // The view is notified without blocking, and the effect passes on unchanged.
            PushToViewNoBlocking(e);

            return Observable.Return(useEffect);
        }

        private bool couldPropBeUsed(Property prop)
        {
            return prop.status == PropertyStatus.used;
        }

        private IObservable<PropUseEffect> RequireUse(PropPreProcessData data)
        {
            // Cleared first so that the final Catch re-enters nickname input only when this
            // attempt's error set it.
            data.sensitiveWords = null;
            data.CreateWaiting("使用中...");
            return App.dataUpdater.UseProp(
                    data.prop,
                    data.addressId,
                    data.phoneRedeemInfo,
                    data.nickName,
                    data.optionName
                )
                .ToObservable()
                .ObserveOnMainThread()
                .Catch((ErrorRespException errorRespExp) =>
                {
                    data.sensitiveWords = null;
                    // 无法走正常的流程Translate
                    if (!errorRespExp.HasServerError
                        && errorRespExp.resp.errorReason == Nornerio.CoreData.SystemContext.ErrorReason.containSensitiveWords)
                    {
                        // A sensitive-word rejection is recorded on data and turned into a
                        // preprocessing error instead of passing on as a server error.
                        data.sensitiveWords = errorRespExp.resp.sensitiveWords;
                        throw new PropPreProcessException(PropPreProcessErrorResult.NicknameContainSensitiveWords);
                    }

                    // Other server errors are rethrown, which lets the OnErrorRetry below
                    // resubscribe the upstream up to networkRetryTimes times.
                    throw errorRespExp;
                })
                .OnErrorRetry(
                    (ErrorRespException errorRespExp) => { },
                    data.networkRetryTimes)
                .Select(propUseEffect =>
                {
                    data.ClearWaiting();
                    GAImportProp.UsePropFinish(propUseEffect.PropUsed.name, true);
                    // The nickname input view is hidden after every successful use.
                    PushToViewNoBlocking(new NickNameInputView.Model()
                    {
                        isShow = false
                    });
                    return propUseEffect;
                })
                .Catch((Exception exp) =>
                {
                    data.ClearWaiting();
                    GAImportProp.UsePropFinish(data.prop.name, false);
                    // With sensitive words recorded, the nickname is asked for again and
                    // RequireUse runs anew; every other error is rethrown after the waiting state
                    // is cleared.
                    if (!data.sensitiveWords.IsNullOrEmpty())
                    {
                        return preProcessCtrler.PreProcessNickName(data).Then(RequireUse);
                    }

                    throw exp;
                });
        }

        private IObservable<PropUseEffect> OpenAfterUseLink(PropUseEffect effect)
        {
            // The after-use link is opened without awaiting it, so the effect is returned
            // immediately.
            var usedProp = effect.PropUsed;

            // 处理使用后的跳链
            App.openerHub.OpenAsync(usedProp.afterUse);
            return Observable.Return(effect);
        }
    }
}
