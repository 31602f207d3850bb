/*
 * Holds shared Edn attribute keys for prop-related requests, mostly as static readonly fields,
 * plus one computed key for a red-packet web page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Zalnotia;

namespace Nornerio.CoreData.Pattern.Extends.Prop
{
    [ExcludeFromCodeCoverage]
    public static class PullKeys
    {
        /// <summary>
        /// Unlike the fields below, this getter builds a new Edn on every access by calling
        /// StrRedPacketWebpage.
        /// </summary>
        public static Edn KwRedPacketUrl
        {
            get { return StrRedPacketWebpage().ToKw(); }
        }

        /// <summary>
        /// Joins the result of Kw.NsWechat.Wechat() with "/authorize-url"; the part before the
        /// slash comes entirely from that call.
        /// </summary>
        public static string StrRedPacketWebpage()
        {
            var strBuilder = new StringBuilder(Kw.NsWechat.Wechat());
            strBuilder.Append('/');
            strBuilder.Append("authorize-url");
            return strBuilder.ToString();
        }

        /// <summary>
        /// These keywords are built once at type load and shared.
        /// </summary>
        public static readonly Edn KwUserAddresses = "user/addresses".ToKw();

        public static readonly Edn KwUserNickName = "user/nick-name".ToKw();

        public static readonly Edn KwPhoneRedeemPhoneNumber = "phone-redeem/phone-number".ToKw();
        public static readonly Edn KwAddressId = "address/id".ToKw();
        public static readonly Edn KwAddressContactName = "address/contact-name".ToKw();
        public static readonly Edn KwAddressPhone = "address/phone".ToKw();
        public static readonly Edn KwAddressStreet = "address/street".ToKw();
        public static readonly Edn KwOpName = "op/name".ToKw();
        public static readonly Edn KwOpPull = "op/pull".ToKw();
        public static readonly Edn KwEntityId = "entity/id".ToKw();

        public static readonly Edn KwThirdKey = "third/keys".ToKw();
        public static readonly Edn KwOptionName = "option/name".ToKw();
    }
}
