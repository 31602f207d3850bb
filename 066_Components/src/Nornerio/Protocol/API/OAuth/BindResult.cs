using Nornerio.CoreData.Pattern;

namespace Nornerio.Protocol.API.OAuth
{
    /// <summary>
    /// Whether a third-party identity has a game account, and which.
    /// </summary>
    public struct BindResult
    {
        [CommField("bound?")] public bool IsBound;
        [CommField("username")] public string AccountName;
        [CommField("message")] public string ErrorMessage;
        [CommField("phone-number")] public PhoneNumberInfo PhoneNumber;

        /// <summary>
        /// The phone number bound to the account, when the identity is a phone.
        /// </summary>
        public struct PhoneNumberInfo
        {
            [CommField("number")] public string Number;
        }
    }
}
