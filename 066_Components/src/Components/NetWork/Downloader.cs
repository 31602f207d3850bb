/*
 * Defines the progress value reported by downloads, plus helpers for downloading. These are a
 * lazily created shared IDownloader, a HEAD request that reports a remote file's size, and a
 * formatter that turns byte counts into short unit strings.
 */
using System;
using BestHTTP;

namespace Components.Network
{
    /// <summary>
    /// 下载进度
    /// </summary>
    public struct DownloadStatus
    {
        /// <summary>
        /// 下载状态
        /// </summary>
        public DownloadStatusType status;

        /// <summary>
        /// 当前大小 B
        /// </summary>
        public long sizeNow;

        /// <summary>
        /// 总大小 B
        /// </summary>
        public long sizeAll;

        /// <summary>
        /// 是否已结束（成功或失败）
        /// </summary>
        public bool isFinished => status == DownloadStatusType.Success || status == DownloadStatusType.Fail;
    }

    public class Downloader
    {
        static IDownloader instance;
        /// <summary>
        /// The first read creates an HttpDownloader and every later read returns that same object.
        /// </summary>
        public static IDownloader Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new Http.HttpDownloader();
                }

                return instance;
            }
        }

        /// <summary>
        /// 回调文件大小，出错时回调 0
        /// </summary>
        public static void GetFileSize(string url, Action<long> onResult)
        {
            // A HEAD request fetches only the headers; the callback reads Content-Length from
            // them.
            var request = new HTTPRequest(new Uri(url), HTTPMethods.Head, (req, resp) =>
            {
                var size = 0L;
                try
                {
                    var str = resp?.GetFirstHeaderValue("content-length");
                    // A missing or empty header gives 0; a value that is not a number throws and
                    // is logged, and the size stays 0.
                    size = string.IsNullOrEmpty(str) ? 0L : long.Parse(str);
                    
                }
                catch (Exception e)
                {
                    if (req.Exception != null)
                    {
                        DebugWrapper.LogExceptionWithExtraMessage(req.Exception, $"[Downloader]GetFileSize_raw with {req.State}");
                    }
                    DebugWrapper.LogExceptionWithExtraMessage(e, $"[Downloader]GetFileSize with {req.State}");
                }
                finally
                {
                    // The callback runs in finally, so it fires exactly once whether the parse
                    // succeeds or fails.
                    onResult.Invoke(size);
                }
            });
            // DisableCache makes BestHTTP skip its cache so the size comes from the server.
            request.DisableCache = true;
            request.Send();
        }

        public static string FriendlySize(double size)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB", "PB" };
            int baseValue = 1024;

            int unitIndex = 0;

            // Divides by 1024 until the value drops below 1024; for example, 1536 becomes 1.5 at
            // index 1, giving "1.5KB", and 500 gives "500.0B".
            while (unitIndex < units.Length && size >= baseValue)
            {
                size /= baseValue;
                unitIndex++;
            }

            return size.ToString("0.0") + units[unitIndex];
        }
    }
}
