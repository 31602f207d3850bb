namespace Components.UniShare
{
    /// <summary>
    /// The app's client of the platform share service; App creates the one instance.
    /// </summary>
    public class UniShareClient
    {
        private int _lastReqId;

        /// <summary>
        /// No platform app is reachable from this client, so no platform is valid and every
        /// request answers Fail.
        /// </summary>
        public bool IsClientValid(SocialPlatform platform)
        {
            return false;
        }

        public int ShareContent(SocialPlatform platform, ShareContent content, ShareHandler handler)
        {
            var reqId = ++_lastReqId;
            handler(reqId, ResponseState.Fail, platform, null);
            return reqId;
        }

        public void GetAuthInfo(SocialPlatform platform, AuthHandler handler)
        {
            handler(++_lastReqId, ResponseState.Fail, platform, null);
        }

        public void GetUserInfo(SocialPlatform platform, UserInfoHandler handler)
        {
            handler(++_lastReqId, ResponseState.Fail, platform, null);
        }
    }
}
