/*
 * Downloads files over HTTP with resumable streaming into a temporary file and tracks progress per
 * numeric task id. DownloadFile first asks for the remote size. DownloadInStreamMode then reuses
 * any partial temp file named after that size, requests only the missing range, and appends
 * streamed fragments while updating the task's StatusData. On success the temp file is renamed to
 * the target path; on failure it stays so a later call with the same size can resume.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BestHTTP;
using DG.Tweening;
using UnityEngine;

namespace Components.Network.Http
{
    public class HttpDownloader : IDownloader
    {
        public class StatusData
        {
            public HTTPRequest request;
            public long sizeAll;
            public long sizeNow;
            public StatusData(HTTPRequest req, long sizeAll, long sizeNow = 0)
            {
                request = req;
                this.sizeAll = sizeAll;
                this.sizeNow = sizeNow;
            }
            /// <summary>
            /// Initial and Queued map to pending, Processing to downloading, and Finished to
            /// success. Any other request state maps to failure, and a missing request gives Null.
            /// </summary>
            public DownloadStatusType status
            {
                get
                {
                    if (request == null) return DownloadStatusType.Null;
                    switch (request.State)
                    {
                        case HTTPRequestStates.Initial:
                        case HTTPRequestStates.Queued:
                            return DownloadStatusType.Pending;
                        case HTTPRequestStates.Processing:
                            return DownloadStatusType.Downloading;
                        case HTTPRequestStates.Finished:
                            return DownloadStatusType.Success;
                        default:
                            return DownloadStatusType.Fail;
                    }
                }
            }
            public DownloadStatus ToDownloadStatus()
            {
                return new DownloadStatus {status = status, sizeAll = sizeAll, sizeNow = sizeNow};
            }

        }
        private Dictionary<long, StatusData> tasks = new Dictionary<long, StatusData>();
        private long _taskId = 0;
        private int fragmentSize = 1024 * 100;

        public long DownloadFile(string url, string path, Action<bool> onFinish, Action<byte[], int> onProcess = null)
        {
            // The id is returned before the size request completes, so status queries return an
            // empty DownloadStatus until the request has been sent.
            var taskId = CreateTaskId();
            Downloader.GetFileSize(url, (long len) =>
            {
                DownloadInStreamMode(taskId, url, path, onFinish, len, onProcess);
            });
            return taskId;
        }
        
        public DownloadStatus GetDownloadStatus(long taskId)
        {
            StatusData req = null;
            if (tasks.TryGetValue(taskId, out req))
            {
                return req.ToDownloadStatus();
            }
            return new DownloadStatus();
        }

        public void CancelDownload(long taskId)
        {
            // Unknown ids are ignored; a finished request is only disposed, not aborted.
            if (!tasks.TryGetValue(taskId, out var data))
            {
                return;
            }
            var req = data.request;
            if (!data.ToDownloadStatus().isFinished)
            {
                req.Abort();
            }
            req.Dispose();
        }

        public string TempPath(string path, long size)
        {
            // Uses the same naming as the temp file written by DownloadInStreamMode, so callers
            // can locate a partial download.
            return $"{path}.{size}";
        }

        private long CreateTaskId()
        {
            _taskId += 1;
            return _taskId;
        }
        
        public void DownloadInStreamMode(long taskId, string url, string path, Action<bool> onFinish, long len, Action<byte[], int> onProcess)
        {
            //在下载前先清空，避免意外情况下上次下载有残留
            if (File.Exists(path))
            {
                // Removes any earlier target file so the final File.Move does not fail on an
                // existing destination.
                File.Delete(path);
            }
            
            // The size in the name ties partial data to one remote length; a different size starts
            // a fresh temp file.
            string tempName = $"{path}.{len}";
            var tempFile = new FileStream(tempName, FileMode.OpenOrCreate);
            int index = (int)tempFile.Length;
            // Bytes already on disk are replayed through onProcess, so the consumer receives the
            // whole file from the first byte.
            if (index > 0 && index <= len && onProcess != null)
            {
                byte[] buffer = new byte[16384];
                int offset = 0;
                while ((offset = tempFile.Read(buffer, 0, buffer.Length)) > 0)
                {
                    onProcess(buffer, offset);
                }
            }
            
            //校验长度
            if (index == len && len != 0)
            {
                // A temp file that already has the full, nonzero length is completed without any
                // request.
                tempFile.Close();
                File.Move(tempName, path);
                if (onFinish != null) onFinish(true);
                return;
            }
            // 不知道为什么，copy资源平台会出现这个问题
            if (index > len)
            {
                DebugWrapper.LogError("temp file's size overflow");
                // A temp file longer than the remote size is truncated and downloaded again from
                // zero.
                tempFile.SetLength(0);
                index = 0;
            }
            BinaryWriter writer = new BinaryWriter(tempFile);
            // Example: len 1,000,000 with 300,000 bytes on disk writes from offset 300,000, sends
            // a Range header from there, and starts sizeNow at 300,000.
            writer.Seek(index, SeekOrigin.Begin);
            
            var request = new HTTPRequest(new Uri(url), (req, resp) => {
                bool data = false;
                bool finished = false;
                bool finish = false;
                switch (req.State)
                {
                    case HTTPRequestStates.Processing:
                        data = true;
                        break;
                    case HTTPRequestStates.Finished:
                        // A successful final callback may still carry fragments; the download
                        // counts as complete only when streaming has finished.
                        if (resp.IsSuccess)
                        {
                            data = true;
                            if (resp.IsStreamingFinished)
                            {
                                finished = true;
                                finish = true;
                            }
                        }
                        else
                        {
                            finish = true;
                        }
                        break;
                    // Any other state, such as an error, abort or timeout, ends the download as
                    // failed.
                    default:
                        finish = true;
                        break;
                }

                if (data)
                {
                    List<byte[]> fragments = resp.GetStreamedFragments();
                    for (int i = 0; i < fragments.Count; ++i)
                    {
                        byte[] fragment = fragments[i];
                        writer.Write(fragment);
                        tasks[taskId].sizeNow += fragment.Length;
                        if (onProcess != null) onProcess(fragment, fragment.Length);
                    }
                }

                if (finish)
                {
                    writer.Flush();
                    writer.Close();
                    // On failure the temp file stays, holding the bytes written so far for a later
                    // resume.
                    if (finished) File.Move(tempName, path);
                    if (onFinish != null) onFinish(finished);
                }
            });
            // A Range header is sent only for a partial file, so a fresh download fetches the
            // whole body.
            if (index > 0) request.SetRangeHeader(index);
            request.DisableCache = true;
            request.UseStreaming = true;
            request.StreamFragmentSize = fragmentSize;
            request.Send();
            tasks.Add(taskId, new StatusData(request, len, index));
        }
    }
}
