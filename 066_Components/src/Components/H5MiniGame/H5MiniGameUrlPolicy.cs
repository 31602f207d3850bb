/*
 * Decides which urls the mini game view may load. Urls that H5MiniGameLocalServerHost accepts as
 * local pass at once; any other url must be an absolute https url on one fixed host, with a path
 * starting with a listed prefix. TryValidate returns the parsed Uri and, when it refuses, a short
 * error text.
 */
using System;

namespace Components.H5MiniGame
{
    public static class H5MiniGameUrlPolicy
    {
        private const string AllowedHost = "miniapp.example";

        private static readonly string[] AllowedPathPrefixes =
        {
            "/activity-prop/",
            "/vhelp/"
        };

        public static bool TryValidate(string url, out Uri uri, out string error)
        {
            uri = null;
            error = null;
            if (string.IsNullOrEmpty(url))
            {
                error = "url is empty";
                return false;
            }

            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                error = "url is not absolute";
                return false;
            }

            // Local urls are accepted before the https, host and path checks, so those checks
            // never apply to them.
            if (H5MiniGameLocalServerHost.IsAllowedLocalUrl(uri))
            {
                return true;
            }

            if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            {
                error = "url must use https";
                return false;
            }

            // The host must equal AllowedHost exactly apart from case, so subdomains are refused.
            if (!string.Equals(uri.Host, AllowedHost, StringComparison.OrdinalIgnoreCase))
            {
                error = "host is not allowed: " + uri.Host;
                return false;
            }

            if (!IsAllowedPath(uri.AbsolutePath))
            {
                error = "path is not allowed: " + uri.AbsolutePath;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every prefix ends with a slash, so /vhelp/index.html passes while /vhelpdesk does not;
        /// matching ignores case.
        /// </summary>
        private static bool IsAllowedPath(string path)
        {
            foreach (var prefix in AllowedPathPrefixes)
            {
                if (path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
