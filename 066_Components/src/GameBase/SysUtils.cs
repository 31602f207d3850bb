using UnityEngine;

namespace GameBase
{
    public static class SysUtils
    {
        /// <summary>
        /// This device's id, as the account server knows it.
        /// </summary>
        public static string getUDID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Opens the system settings page of this app.
        /// </summary>
        public static void openSetting()
        {
            Application.OpenURL("app-settings:");
        }
    }
}
