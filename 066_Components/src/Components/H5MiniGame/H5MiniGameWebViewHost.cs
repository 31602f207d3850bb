/*
 * Runs the full open sequence for a mini game link. It validates the url, creates a session, shows
 * the loading overlay and mutes main audio, preloads price info, and may prepare a cached local
 * package served by a local server. It then hands the final url to the browser host, with progress
 * moving through fixed stages from 0.02 to 0.95. Each failure return hides the overlay, leaves the
 * mute and stops any local server it started. The exception path hides the overlay and leaves the
 * mute before rethrowing.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.H5MiniGame
{
    public static class H5MiniGameWebViewHost
    {
        public static bool Show(H5MiniGameHyperlink hyperlink)
        {
            if (hyperlink == null)
            {
                return false;
            }

            // Fire and forget: true only means the link was non-null, and a fault of the
            // background task is only logged.
            ShowAsync(hyperlink).ContinueWith(task =>
            {
                if (task.IsFaulted && task.Exception != null)
                {
                    DebugWrapper.LogException(task.Exception);
                }
            });
            return true;
        }

        public static async Task<bool> ShowAsync(H5MiniGameHyperlink hyperlink)
        {
            if (hyperlink == null)
            {
                return false;
            }

            Uri uri;
            string error;
            if (!H5MiniGameUrlPolicy.TryValidate(hyperlink.Url, out uri, out error))
            {
                return false;
            }

            H5MiniGameSession session;
            if (!H5MiniGameSession.TryCreate(out session, out error))
            {
                return false;
            }

            var usingLocalPackage = false;
            // Tracks whether the mute entered here is still held, so the catch block leaves it at
            // most once.
            var mainAudioMuted = false;
            H5MiniGameLoading.Show();
            H5MiniGameMainAudioMute.Enter();
            mainAudioMuted = true;
            H5MiniGameLoading.SetProgress(0.02f);
            try
            {
                await session.PreloadHostContextAsync();
                H5MiniGameLoading.SetProgress(0.05f);

                var openUrl = uri.AbsoluteUri;
                // Only https urls with /h5-games/ anywhere in the path go through the package
                // cache; all others load directly.
                if (ShouldPrepareLocalPackage(uri))
                {
                    var progress = new Progress<float>(value =>
                    {
                        // Package progress from 0 to 1 is mapped onto 0.05 to 0.90 of the overlay.
                        H5MiniGameLoading.SetProgress(MapProgress(value, 0.05f, 0.90f));
                    });
                    var prepareResult = await H5MiniGamePackageCache.PrepareAsync(uri, progress);
                    if (!prepareResult.Success)
                    {
                        H5MiniGameLoading.Hide();
                        H5MiniGameMainAudioMute.Exit();
                        mainAudioMuted = false;
                        return false;
                    }

                    var package = prepareResult.Package;
                    H5MiniGameLoading.SetProgress(0.92f);
                    openUrl = H5MiniGameLocalServerHost.Start(
                        package.WebRoot,
                        package.EntryPath,
                        package.Query,
                        package.GameId);
                    usingLocalPackage = true;
                    Uri localUri;
                    // The local url is checked again by the same policy, and on refusal the server
                    // just started is stopped.
                    if (!H5MiniGameUrlPolicy.TryValidate(openUrl, out localUri, out error))
                    {
                        H5MiniGameLocalServerHost.StopCurrent();
                        H5MiniGameLoading.Hide();
                        H5MiniGameMainAudioMute.Exit();
                        mainAudioMuted = false;
                        return false;
                    }
                }
                else
                {
                    // A server left over from an earlier open is stopped when this link loads
                    // remotely.
                    H5MiniGameLocalServerHost.StopCurrent();
                }

                H5MiniGameLoading.SetProgress(0.95f);
                // When the view opens, the overlay and the mute are left active.
                var opened = H5MiniGameZFBrowserHost.ShowValidated(openUrl, hyperlink, session);
                if (!opened && usingLocalPackage)
                {
                    H5MiniGameLocalServerHost.StopCurrent();
                }

                if (!opened)
                {
                    H5MiniGameLoading.Hide();
                    H5MiniGameMainAudioMute.Exit();
                    mainAudioMuted = false;
                }

                return opened;
            }
            catch
            {
                // Cleanup happens before rethrowing; Show's continuation then logs the fault.
                H5MiniGameLoading.Hide();
                if (mainAudioMuted)
                {
                    H5MiniGameMainAudioMute.Exit();
                }

                throw;
            }
        }

        private static bool ShouldPrepareLocalPackage(Uri uri)
        {
            return
                string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) &&
                uri.AbsolutePath.IndexOf("/h5-games/", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static float MapProgress(float progress, float min, float max)
        {
            // Clamps to 0..1, then interpolates: 0.5 mapped onto 0.05..0.90 gives 0.475, and 1.3
            // gives 0.90.
            var normalized = Math.Max(0f, Math.Min(1f, progress));
            return min + (max - min) * normalized;
        }
    }
}
