/*
 * Describes a real-name status reply by its CommField keys. AllKeysToPull builds the pull list
 * from those simple fields, and CheckResp and VerifyResp hold the result under keys matching the
 * two operation names.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;

namespace Components.RealNameVerify
{
    public class VerifyResult
    {
        [CommField("auth-status")]
        public VerifyStatus status;
        [CommField("message")]
        public string message;
        [CommField("must-verify?")]
        public bool mustVerify;
        [CommField("id-num")]
        public string idNum;
        [CommField("real-name")]
        public string realName;

        /// <summary>
        /// Has no CommField key; it is set locally when the request fails, not read from the reply.
        /// </summary>
        public bool isNetError;

        public static Edn AllKeysToPull()
        {
            return EdnHelper.GeneratePullStrForSimpleFields<VerifyResult>();
        }
    }

    public class CheckResp : IVerifyResult
    {
        [CommField("real-name-info")]
        public VerifyResult verifyResult { get; set; }
    }

    public class VerifyResp : IVerifyResult
    {
        [CommField("real-name-auth")]
        public VerifyResult verifyResult { get; set; }
    }
}
