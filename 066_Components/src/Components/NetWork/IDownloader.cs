/*
 * Download status values and a downloader contract. DownloadFile returns a long task id, which
 * GetDownloadStatus and CancelDownload take; completion arrives as a bool and, when a handler is
 * given, progress as bytes and an int.
 */
using System;
using UnityEngine;

namespace Components.Network
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadStatusType
    {
        Null = 0,
        Pending = 1,
        Downloading = 2,
        Paused = 3,
        Success = 4,
        Fail = 5,
    }

    public interface IDownloader
    {
        long DownloadFile(string url, string path, Action<bool> onFinish, Action<Byte[], int> onProcess = null);

        string TempPath(string path, long size);

        /// <summary>
        /// 获取当前下载状态
        /// </summary>
        DownloadStatus GetDownloadStatus(long taskId);

        /// <summary>
        /// 取消下载
        /// </summary>
        /// <param name="taskId"></param>
        void CancelDownload(long taskId);
    }
}
