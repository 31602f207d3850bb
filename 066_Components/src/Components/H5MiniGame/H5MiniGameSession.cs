/*
 * Holds the state for one opening of a mini game page: the username captured at creation, a random
 * nonce the page must echo, the preloaded price info, and a flag that lets only one prop purchase
 * run at a time. PreloadHostContextAsync fills the price info that BuildHostContextScript hands to
 * the page along with the nonce. HandleUsePropAsync checks the nonce, the login and the busy flag,
 * in that order, before spending a seed.
 */
using System;
using System.Threading.Tasks;

namespace Components.H5MiniGame
{
    internal sealed class H5MiniGameSession
    {
        private readonly string _username;
        private bool _isUsePropInProgress;
        private H5MiniGameHostPropInfo[] _props;

        public string Nonce { get; }

        private H5MiniGameSession(string username)
        {
            _username = username;
            // A new GUID in N format (32 hex digits, no hyphens), so each session has its own
            // nonce.
            Nonce = Guid.NewGuid().ToString("N");
        }

        public static bool TryCreate(out H5MiniGameSession session, out string error)
        {
            session = null;
            error = null;
            string username;
            if (!TryGetCurrentUsername(out username))
            {
                error = "user is not logged in";
                return false;
            }

            session = new H5MiniGameSession(username);
            return true;
        }

        public bool IsLoginStillValid
        {
            get
            {
                string username;
                // Names are compared ignoring case, so only a logout or a switch to a different
                // username invalidates the session.
                return TryGetCurrentUsername(out username) && string.Equals(_username, username, StringComparison.OrdinalIgnoreCase);
            }
        }

        public async Task PreloadHostContextAsync()
        {
            try
            {
                _props = await H5MiniGamePropUseService.GetHostPropInfosAsync();
            }
            catch (Exception)
            {
                // Failures are swallowed, and the host context script is then built with null
                // props.
                _props = null;
            }
        }

        public string BuildHostContextScript()
        {
            return H5MiniGameBridge.BuildHostContextScript(Nonce, _props);
        }

        public async Task HandleUsePropAsync(
            string reqId,
            string seedId,
            string nonce,
            Action<string, bool, string> resolve)
        {
            if (string.IsNullOrEmpty(reqId))
            {
                // Without a request id there is nothing to address an answer to, so the page gets
                // no reply at all.
                return;
            }

            if (!string.Equals(nonce, Nonce, StringComparison.Ordinal))
            {
                resolve(reqId, false, "invalid-nonce");
                return;
            }

            if (!IsLoginStillValid)
            {
                resolve(reqId, false, "invalid-session");
                return;
            }

            // A second request while one is still awaiting the backend is answered busy instead of
            // being queued.
            if (_isUsePropInProgress)
            {
                resolve(reqId, false, "busy");
                return;
            }

            _isUsePropInProgress = true;
            try
            {
                var result = await H5MiniGamePropUseService.UseBySeedAsync(seedId);
                resolve(reqId, result.Ok, result.Reason);
            }
            finally
            {
                // The flag is cleared in finally, so an exception from the purchase or from
                // resolve does not leave the session busy for good.
                _isUsePropInProgress = false;
            }
        }

        public void ResetTransientState()
        {
            _isUsePropInProgress = false;
        }

        private static bool TryGetCurrentUsername(out string username)
        {
            username = null;
            try
            {
                // Any exception while reading the username counts as not logged in, as does a null
                // or empty name.
                username = App.database.CurrentUsername;
            }
            catch (Exception)
            {
            }

            return !string.IsNullOrEmpty(username);
        }
    }

    internal sealed class H5MiniGameHostPropInfo
    {
        public string SeedId;
        public long Price;
        public string PriceType;
        public string PriceText;
        public string PriceLabel;
    }
}
