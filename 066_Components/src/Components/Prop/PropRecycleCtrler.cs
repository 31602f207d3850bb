/*
 * Runs the pre-processing a prop recycle needs and then requests the recycle. PropPreProcessCtrler
 * chains four steps over one shared PropPreProcessData: shipping address, phone number, address
 * upload and nickname. A step whose reward type is absent passes the data on unchanged; otherwise
 * it opens a view and continues from the view's callback. A missing user answer ends the chain
 * with a PropPreProcessException. PropRecycleCtrler builds the data from the prop's recycle
 * rewards, runs the chain, then calls RecycleProp. If the server rejects the nickname for
 * sensitive words, it re-asks for the nickname and recycles again.
 */
using Common;
using Nornerio.CoreData;
using Nornerio.CoreData.Prop;
using Components.AddressBookManager;
using System;
using Nornerio.Protocol.ResponseProtocol;
using System.Linq;
using UniRx;
using Components.Prop.View;
using Nornerio.CoreData.User;

namespace Components.Prop
{
    /// <summary>
    /// Carries the reason pre-processing stopped. ToString puts that reason in front of the base
    /// text so it appears in logs.
    /// </summary>
    public class PropPreProcessException : Exception
    {
        public PropPreProcessErrorResult errorResult;
        public PropPreProcessException(PropPreProcessErrorResult errorResult)
        {
            this.errorResult = errorResult; 
        }

        public override string ToString()
        {
            return $"PropPreProcessErrorResult:{errorResult}, base:{base.ToString()}";
        }
    }

    /// <summary>
    /// Mutable state filled in step by step by the pre-process chain and read by RequireRecycle.
    /// The same instance is reused when the nickname step is repeated.
    /// </summary>
    public class PropPreProcessData
    {
        public Property prop;
        public PropertyReward[] rewards;

        /// <summary>
        /// Gates every waiting overlay the steps create and clear, so the create and clear calls
        /// stay paired.
        /// </summary>
        public bool showWaitingTip;
        /// <summary>
        /// Passed to Retry during address upload and to OnErrorRetry during recycle;
        /// RecycleProperty overrides the default 1 with 3.
        /// </summary>
        public int networkRetryTimes = 1;
        public void CreateWaiting(string tip)
        {
            if(showWaitingTip)
                Waiting.CreateInstance(tip);
        }
        public void ClearWaiting()
        {
            if (showWaitingTip)
                Waiting.ClearInstance();
        }

        public string phoneRedeemInfo;
        public string nickName;
        public ShippingAddress goodsInfo;
        public string addressId;

        public string[] sensitiveWords;

        public string optionName;
    }

    public class PropPreProcessCtrler : SubCtrler
    {
        const string TAG = "#Prop#PropPreProcessCtrler";
        /// <summary>
        /// Read from the login info on every access, so each view model gets the current user name.
        /// </summary>
        private string username
        {
            get
            {
                return AppController.Instance.getUserLoginInfo().userName;
            }
        }

        /// <summary>
        /// Step order matters: UploadAddress needs goodsInfo from PreProcessGoods, and recycling
        /// needs addressId from UploadAddress.
        /// </summary>
        public IObservable<PropPreProcessData> PreProcess(PropPreProcessData data)
        {
            return PreProcessGoods(data)
                .Then(PreProcessPhoneRedeem)
                .Then(UploadAddress)
                .Then(PreProcessNickName);
        }

        IObservable<PropPreProcessData> PreProcessGoods(PropPreProcessData data)
        {
            return Observable.Create<PropPreProcessData>(obs=> 
            {
                if (PropertyReward.FilterRewards(data.rewards, true, true, true).Any(r => r.type == PropertyRewardType.goods) is false)
                {
                    obs.OnNext(data);
                    return UniRx.Disposable.Empty;
                }

                // The subscription returns an empty disposable, so unsubscribing neither closes
                // the view nor stops its callback from pushing into obs.
                PushToViewNoBlocking(new ShippingAddressBookView.Model
                {
                    userName = username,
                    getShippingAddressCallBack = (addr) =>
                    {
                        // A null address means the user gave none, which ends the chain with
                        // noAddr.
                        if(addr == null)
                        {
                            obs.OnError(new PropPreProcessException(PropPreProcessErrorResult.noAddr));
                        }
                        else
                        {
                            data.goodsInfo = addr;
                            obs.OnNext(data);
                        }
                    }
                });

                return UniRx.Disposable.Empty;
            });
        }

        IObservable<PropPreProcessData> PreProcessPhoneRedeem(PropPreProcessData data)
        {
            return Observable.Create<PropPreProcessData>(obs =>
            {
                if (PropertyReward.FilterRewards(data.rewards, true, true, true).Any(r => r.type == PropertyRewardType.telephoneCharge) is false)
                {
                    obs.OnNext(data);
                    return UniRx.Disposable.Empty;
                }

                PushToViewNoBlocking(new PhoneChargeView.Model
                {
                    userName = username,
                    acceptPhoneNumberCallback = (phoneNumber) =>
                    {
                        // Stored before the check, so an empty number is kept in the data even
                        // though the chain fails with noPhone.
                        data.phoneRedeemInfo = phoneNumber;
                        if (string.IsNullOrEmpty(phoneNumber))
                        {
                            obs.OnError(new PropPreProcessException(PropPreProcessErrorResult.noPhone));
                        }
                        else
                        {
                            obs.OnNext(data);
                        }
                    }
                });

                return UniRx.Disposable.Empty;
            });
        }

        IObservable<PropPreProcessData> UploadAddress(PropPreProcessData data)
        {
            return Observable.Create<PropPreProcessData>(obs =>
            {
                // Upload happens only when the goods step collected an address; otherwise
                // addressId stays null for the recycle request.
                if(data.goodsInfo == null)
                {
                    obs.OnNext(data);
                }
                else
                {
                    data.CreateWaiting("地址上传中...");

                    //如果有地址则将地址id传进去更新，如果没有地址id则直接创造新地址传进去
                    string addressId = App.database.UserInfo?.addresses?.FirstOrDefault()?.id;

                    App.dataUpdater.UpdateAddress(username, data.goodsInfo.name, data.goodsInfo.phoneNumber, data.goodsInfo.place, addressId)
                        .ToObservable()
                        .ObserveOnMainThread()
                        .Select(info=> 
                        {
                            // Picks the address to use from the response. With no existing id, the
                            // first returned address is taken. With an existing id "a1", only the
                            // entry with id "a1" is taken.
                            return info.addresses.FirstOrDefault(addr=> 
                            {
                                return addressId == null || addr.id == addressId;
                            });
                        })
                        .Retry(data.networkRetryTimes)
                        .Subscribe(respAddr=>
                        {
                            data.ClearWaiting();
                            data.addressId = respAddr.id;
                            obs.OnNext(data);
                        }, err =>
                        {
                            data.ClearWaiting();
                            obs.OnError(err);
                        });
                }
                return UniRx.Disposable.Empty;
            });
            
        }

        public IObservable<PropPreProcessData> PreProcessNickName(PropPreProcessData data)
        {
            return Observable.Create<PropPreProcessData>(obs =>
            {
                if (PropertyReward.FilterRewards(data.rewards, true, true, true).Any(r => r.type == PropertyRewardType.nickName) is false)
                {
                    obs.OnNext(data);
                    return UniRx.Disposable.Empty;
                }

                // Sensitive words are set only on a re-prompt after the server rejected a
                // nickname, so analytics can tell a first prompt from a retry.
                GAImportProp.ShowNickNameInput(data.sensitiveWords.IsNullOrEmpty() is false);

                PushToViewNoBlocking(new NickNameInputView.Model
                {
                    isShow = true,
                    sensitiveWords = data.sensitiveWords,
                    acceptNickNameCallback = (nickName) =>
                    {
                        data.nickName = nickName;
                        // An empty nickname counts as a cancel and ends the chain with noNickName.
                        if (string.IsNullOrEmpty(nickName))
                        {
                            GAImportProp.CancelNickNameInput();
                            obs.OnError(new PropPreProcessException(PropPreProcessErrorResult.noNickName));
                        }
                        else
                        {
                            GAImportProp.ConfirmNickNameInput();
                            obs.OnNext(data);
                        }
                    }
                });
                return UniRx.Disposable.Empty;
            });
        }

    }

    public class PropRecycleCtrler : SubCtrler
    {
        const string TAG = "#Prop#PropRecycleCtrler";

        public PropPreProcessCtrler preProcessCtrler;

        /// <summary>
        /// Recycling starts only when the caller subscribes. Errors from pre-processing or the
        /// server reach the subscriber, except a sensitive-word rejection, which loops back to the
        /// nickname prompt.
        /// </summary>
        public IObservable<PropUseEffect> RecycleProperty(Property propToRecycle, bool showWaitingTip = false, int networkRetryTimes = 3)
        {
            var data = new PropPreProcessData
            {
                prop = propToRecycle,
                rewards = propToRecycle.propRecycle.rewards,
                showWaitingTip = showWaitingTip,
                networkRetryTimes = networkRetryTimes,
            };

            return preProcessCtrler.PreProcess(data)
                .Then(RequireRecycle);
        }

        /// <summary>
        /// True only for a waiting or ok prop whose propRecycle is non-null and enabled.
        /// </summary>
        public bool couldPropBeRecycled(Property prop)
        {
            return 
                (prop.status == PropertyStatus.waiting || prop.status == PropertyStatus.ok) &&
                prop.propRecycle is PropertyRecycle && prop.propRecycle.enable;
        }

        /// <summary>
        /// Also serves as the retry target after a nickname re-prompt, so it resets state each time
        /// it runs.
        /// </summary>
        IObservable<PropUseEffect> RequireRecycle(PropPreProcessData data)
        {
            // Cleared before each request so only the latest rejection can trigger a re-prompt in
            // the final Catch.
            data.sensitiveWords = null;
            data.CreateWaiting("回收中...");
            return App.dataUpdater.RecycleProp(
                    data.prop,
                    data.addressId,
                    data.phoneRedeemInfo,
                    data.nickName
                ).ToObservable()
                .ObserveOnMainThread()
                .Catch<PropUseEffect, ErrorRespException>(errorRespExp=> 
                {
                    data.sensitiveWords = null;
                    if (errorRespExp.HasServerError is false)
                    {
                        switch (errorRespExp.resp.errorReason)
                        {
                            case Nornerio.CoreData.SystemContext.ErrorReason.containSensitiveWords:
                                data.sensitiveWords = errorRespExp.resp.sensitiveWords;
                                throw new PropPreProcessException(PropPreProcessErrorResult.NicknameContainSensitiveWords);
                            default:
                                break;
                        }
                    }
                    throw errorRespExp;
                })
                .OnErrorRetry<PropUseEffect, ErrorRespException>((errorRespExp) =>
                {
                    
                }, data.networkRetryTimes)
                .Select(propUseEffect =>
                {
                    data.ClearWaiting();

                    GAImportProp.RecyclePropFinish(propUseEffect.PropUsed.name, true);

                    // Hides the nickname input that may still be shown from a sensitive-word
                    // re-prompt.
                    PushToViewNoBlocking(new NickNameInputView.Model
                    {
                        isShow = false
                    });

                    return propUseEffect;
                })
                .Catch<PropUseEffect, Exception>(exp =>
                {
                    data.ClearWaiting();
                    GAImportProp.RecyclePropFinish(data.prop.name, false);
                    if (data.sensitiveWords.IsNullOrEmpty() is false)
                    {
                        return preProcessCtrler.PreProcessNickName(data)
                            .Then(RequireRecycle);
                    }

                    HandleException(exp);
                    throw exp;
                });
        }

        /// <summary>
        /// Only ErrorRespException messages are shown; other exceptions are left to the caller,
        /// since RequireRecycle rethrows after calling this.
        /// </summary>
        public void HandleException(Exception exp)
        {
            if(exp is ErrorRespException errorRespExp)
            {
                MessageBox.ShowMessage(errorRespExp.Message);
            }
        }


    }

}
