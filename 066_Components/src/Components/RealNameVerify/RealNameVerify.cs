/*
 * Defines real-name verification states and the validator contract that works with them. Validate
 * takes whether cancelling is allowed, plus the current status and reason, and yields a status
 * paired with a string. Check yields a VerifyResult, and CancelValidate returns nothing.
 */
using System.Threading.Tasks;
using UnityEngine.UI;

namespace Components.RealNameVerify
{
    /// <summary>
    /// Only the first four members carry CommField keys; IsMinor, Canceled and Null have none.
    /// Values run from Verified at 0 to Null at 6.
    /// </summary>
    public enum VerifyStatus
    {
        /// <summary>
        /// 已实名认证
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("verified")]
        Verified = 0,
        
        /// <summary>
        /// 未实名认证
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("unverified")]
        Unverified,
        
        /// <summary>
        /// 实名认证中
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("verifying")]
        Verifying,
        
        /// <summary>
        /// 实名认证失败
        /// </summary>
        [Nornerio.CoreData.Pattern.CommField("verify-failed")]
        VerifyFailed,

        /// <summary>
        /// 未成年
        /// </summary>
        IsMinor,
        
        /// <summary>
        /// 取消验证
        /// </summary>
        Canceled,

        /// <summary>
        /// 尚无认证状态
        /// </summary>
        Null,
    }

    public interface IValidator
    {
        Task<(VerifyStatus, string)> Validate(bool cancelable, VerifyStatus currentStatus, string reason);
        Task<VerifyResult> Check();

        void CancelValidate();
    }
    
    internal interface IVerifyResult
    {
        VerifyResult verifyResult { get; }
    }
}
