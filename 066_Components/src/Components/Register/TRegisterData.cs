/*
 * Holds the registration form fields plus the token from the verify-code request. Clear sets every
 * string to empty and Sex to sxUnknown.
 */
namespace Components.Register
{
    using GameBase;

    public struct TRegisterData
    {
        public string UserName;
        public string Password;
        public string Identifer;
        public string RealName;
        public string RegionCode;
        public TSex Sex;
        public string Token;
        public void Clear()
        {
            this.UserName = "";
            this.Password = "";
            this.Identifer = "";
            this.RealName = "";
            this.RegionCode = "";
            this.Sex = TSex.sxUnknown;
            this.Token = "";
        }
    }
}
