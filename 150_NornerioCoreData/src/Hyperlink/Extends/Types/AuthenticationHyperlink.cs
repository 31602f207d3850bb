/*
 * Authentication prompt link holding message texts, whether cancelling is allowed, links to open
 * after success and a CompleteAction callback. The callback has no CommField binding, so it can
 * only be set in code. Equality and hashing cover every field, the callback included.
 */
using Nornerio.CoreData.Pattern;
using System;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 验证身份超链接
    /// </summary>
    public class AuthenticationHyperlink : AHyperlink
    {
        /// <summary>
        /// 身份标识提示
        /// </summary>
        [CommField("authentication/msg")]
        public string Message;

        /// <summary>
        /// 身份验证按钮提示
        /// </summary>
        [CommField("authentication/btn-msg")]
        public string ButtonMessage;

        /// <summary>
        /// 校验完成后打开
        /// </summary>
        [CommField("authentication/complete-open")]
        public IHyperlink[] CompleteOpen;

        /// <summary>
        /// 能否取消授权
        /// </summary>
        [CommField("authentication/can-cancel")]
        public bool CanCancelAuth;

        /// <summary>
        /// 点击取消时的提示文案
        /// </summary>
        [CommField("authentication/msg-when-click-cancel")]
        public string MsgWhenClickCancel;

        /// <summary>
        /// 校验成功后的行为
        /// </summary>
        public Action CompleteAction;

        public AuthenticationHyperlink()
        {
            Type = HyperlinkType.Authentication;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Requires the exact runtime type, so a subclass instance is never equal to this one.
            if (obj.GetType() != GetType()) { return false; }
            return Equals((AuthenticationHyperlink)obj);
        }

        protected bool Equals(AuthenticationHyperlink other)
        {
            // CompleteOpen is compared by reference and CompleteAction as a delegate, as
            // GetHashCode mixes them in.
            return Message == other.Message && ButtonMessage == other.ButtonMessage && CompleteOpen == other.CompleteOpen && CanCancelAuth == other.CanCancelAuth && MsgWhenClickCancel == other.MsgWhenClickCancel && CompleteAction == other.CompleteAction;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Fields are mixed in the same order that Equals checks them, each step
                // multiplying by 397 and XORing. Null strings and a null callback add 0.
                int hashCode = (Message != null ? Message.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ButtonMessage != null ? ButtonMessage.GetHashCode() : 0);
                // The array contributes its reference hash, so two separate arrays with equal
                // contents give different hashes.
                hashCode = (hashCode * 397) ^ (CompleteOpen != null ? CompleteOpen.GetHashCode() : 0);
                // A bool hashes to 1 for true and 0 for false.
                hashCode = (hashCode * 397) ^ CanCancelAuth.GetHashCode();
                hashCode = (hashCode * 397) ^ (MsgWhenClickCancel != null ? MsgWhenClickCancel.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (CompleteAction != null ? CompleteAction.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
