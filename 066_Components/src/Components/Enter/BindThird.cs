/*
 * Runs the third-party bind flow, with a waiting overlay around each network step. It gets
 * authorization data for a channel, then asks the server whether that identity is already linked
 * to an account, or creates and links a new account. GetBindAccountAsync(type) chains
 * GetAuthDataAsync into the request-based overload and returns the request and the result together
 * in a BindInfo.
 */
namespace Components.Enter
{
    using System;
    using System.Threading.Tasks;
    using Nornerio.CoreData.Authorization;
    using Nornerio.Protocol.API.OAuth;
    using UnityEngine;
    using UniRx;
    using Nornerio.CoreData.Authorization.Extends;

    public static class BindThird
    {
        /// <summary>
        ///  获取绑定授权接口
        /// </summary>
        public static async Task<IOauthData> GetAuthDataAsync(ThirdOauthType type)
        {
            // Only the WeChat and phone-number channels are handled; any other value is logged and
            // raised as ArgumentOutOfRangeException.
            switch (type)
            {
                case ThirdOauthType.WeChat:
                    {
                        return await WX.Auth();
                    }
                case ThirdOauthType.PhoneNumber:
                    {
                        return await Phone.Auth();
                    }
                default:
                    {
                        var err = $"不支持的第三方授权类型:{type}.";
                        Debug.LogError(err);
                        throw new ArgumentOutOfRangeException(nameof(type), type, err);
                    }
            }

        }

        /// <summary>
        ///  绑定第三方账号 获取是否绑定账号接口
        /// </summary>
        public static async Task<BindInfo> GetBindAccountAsync(ThirdOauthType type)
        {
            // Phone-number authorization publishes its own input view, so the waiting overlay is
            // skipped for it.
            if (type != ThirdOauthType.PhoneNumber)
            {
                Waiting.CreateInstance("正在请求第三方授权，请稍候...");
            }
            IOauthData bindRequest;
            // The finally clears the overlay even when authorization throws, for example on a
            // cancelled SMS entry, so the exception reaches the caller with no overlay left on
            // screen.
            try
            {
                bindRequest = await GetAuthDataAsync(type);
            }
            finally
            {
                Waiting.ClearInstance();
            }

            var bindResult = await GetBindAccountAsync(bindRequest);
            return new BindInfo
            {
                BindRequest = bindRequest,
                BindResult = bindResult
            };
        }


        public static async Task<BindResult> GetBindAccountAsync(IBindRequest bindRequest)
        {
            try
            {
                Waiting.CreateInstance("正在查询绑定账号信息，请稍候...");
                var result = await ThirdServiceComm.IsBindAccount(bindRequest);
                Waiting.ClearInstance();

                return result;
            }
            finally
            {
                Waiting.ClearInstance();
            }
        }

        public static async Task<BindResult> CreateAndBindAccountAsync(IBindRequest bindRequest)
        {
            try
            {
                Waiting.CreateInstance("正在创建账号，请稍候...");
                var result = await ThirdServiceComm.CreateAccountAndBind(bindRequest);
                Waiting.ClearInstance();

                // A reply that is not bound becomes a BindException of kind AutoRegFail carrying
                // the server's ErrorMessage; the finally still clears the overlay.
                if (!result.IsBound)
                {
                    throw new BindException(BindException.Type.AutoRegFail, result.ErrorMessage);
                }

                return result;
            }
            finally
            {
                Waiting.ClearInstance();
            }
        }
    }
}
