/*
 * Carries a verify-code image, its key and its session token between the refresh, display and
 * check steps.
 */
namespace Components.Register
{
    using UnityEngine;

    public class TCodeData
    {
        public string code = "";
        public Texture2D tex;
        public string token = "";
        public bool valid;
        public string key = "";
        public string message = "";
    }
}
