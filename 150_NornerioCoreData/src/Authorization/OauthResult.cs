/*
 * Defines the shared vocabulary for third-party login. It covers which app a login comes from,
 * which provider it uses, and the two kinds of token request. OauthResult holds the reply. Most
 * enum members are paired with a string key through CommField; Game, Facebook and Google have
 * none. ITokenRequest and IBindRequest leave the request body and the bind or unbind fields to
 * whoever implements them.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Authorization
{
    /// <summary>第三方登录Oauth的种类，在这些地方跳转时可能需要Web到hjd端的转换。</summary>
    public enum ThirdOauthAppType
    {
        /// <summary>
        /// Unknown is -1 here, not 0, so a field of this type that was never assigned reads as Web
        /// (0) rather than Unknown.
        /// </summary>
        [UnknownField]
        Unknown = -1,

        /// <summary>页面登录</summary>
        [CommField("web")]
        Web = 0,

        /// <summary>聊天斗地主</summary>
        [CommField("nornerio")]
        Nornerio = 1,

        /// <summary>朗天斗地主</summary>
        [CommField("ltddz")]
        Ltddz = 2,

        /// <summary>和心乐园斗地主</summary>
        [CommField("nornerio-hxly")]
        NornerioHxly = 3,

        /// <summary>应用宝下的朗天斗地主</summary>
        [CommField("ltddz-yingyongbao")]
        LtddzYingYongBao = 4,

        /// <summary>应用宝下的聊天斗地主</summary>
        [CommField("nornerio-yingyongbao")]
        NornerioYingYongBao = 5,

        [CommField("nornerio-qihoo360")]
        NornerioQihoo360 = 6,

        [CommField("nornerio-oppo")]
        NornerioOppo = 7,
        /// <summary>游戏内登录（104 OauthDataHelper 的默认值）；服务器名未知，故无 CommField。</summary>
        Game = 8,
    }

    /// <summary>OAuth登录方式的种类</summary>
    public enum ThirdOauthType
    {
        /// <summary>
        /// Unlike ThirdOauthAppType, this Unknown is 0, so an unassigned field of this type does
        /// read as Unknown.
        /// </summary>
        [UnknownField]
        Unknown = 0,

        [CommField("weixin")]
        WeChat = 1,

        [CommField("apple")]
        Apple = 2,

        [CommField("huawei")]
        Huawei = 3,

        [CommField("phone")]
        PhoneNumber = 4, //手机号一键登陆

        /// <summary>小米</summary>
        [CommField("xiaomi")]
        Xiaomi = 5, //小米

        [CommField("mobile-qq")]
        QQ = 6, //QQ

        [CommField("qihoo-360")]
        Qihoo360 = 7,

        [CommField("oppo")]
        Oppo = 8,
        /// <summary>ID-token 登录（104 OauthDataHelper）；provider 名未知，故无 CommField。</summary>
        Facebook = 9,
        /// <summary>
        /// Google, like Facebook above it, has no CommField key.
        /// </summary>
        Google = 10,
    }

    public interface ITokenRequest
    {
        string BuildPostStr();

        TokenRequestType Type();
    }

    public enum TokenRequestType
    {
        Account = 0,
        Third = 1
    }

    public interface IBindRequest
    {
        Dictionary<string, string> BindRequestInfo();
        Dictionary<string, string> UnbindRequestInfo();
    }

    /// <summary>
    /// A default OauthResult has Result false and both strings null.
    /// </summary>
    public struct OauthResult
    {
        [CommField("result")]
        public bool Result;
        [CommField("error-type")]
        public string ErrorType;
        [CommField("message")]
        public string ErrorMessage;
    }
}
