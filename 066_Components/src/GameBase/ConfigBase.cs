/*
 * Compile-time constants for the remote endpoints used for sign-on, registration, code fetching,
 * per-platform update configs, reporting, tokens and the download page.
 */
namespace GameBase
{
    public class ConfigBase
    {
        public const string csSSOUrl = "https://api.gameportal.example/sso/json/invoke";
        public const string csRegisterUrl = "https://api.gameportal.example/acc/json/invoke";
        public const string csFetchCodeUrl = "https://api.gameportal.example/vcode/fetch-yzm";
        public const string csUpdateConfigsUrlAndroid = "http://vol.gamestudio.example/androidApk/UpdateConfigs.txt";
        public const string csUpdateConfigsUrlPC = "http://vol.gamestudio.example/androidApk/pc_nornerioUpdateConfigs.txt";
        public const string csUpdateConfigsUrlIos = "http://vol.gamestudio.example/androidApk/ios_nornerioUpdateConfigs.txt";
        public const string csUpdateConfigsUrlMac = "http://vol.gamestudio.example/androidApk/mac_nornerioUpdateConfigs.txt";
        /// <summary>
        /// Holds six placeholders, {0} to {5}, that are filled with String.Format before use.
        /// </summary>
        public const string csReportInfoUrl = "https://mobile.gameportal.example/{0}/{1}/{2}/{3}/{4}/{5}";
        public const string csRootTokenUrl = "https://auth.gameportal.example/token";
        public const string mainAppAndroidUrl = "https://dy.gameportal.example/downloads.html";
    }
}
