/*
 * Builds and keeps a local copy of an H5 mini-game package so a WebView can load it from disk, by
 * checking the server's manifest against what is already cached. PrepareAsync first parses the
 * entry URL, downloads and validates the remote manifest, and builds a PackageContext holding
 * remote URIs and the local game, staging and current folders under
 * Application.persistentDataPath. Then, under a per-gameId semaphore, it either reuses the current
 * folder when its stored manifest matches, or fills a staging folder from a single zip or from
 * per-file downloads of changed files. Staging is hash-checked and then swapped into current, and
 * current.json is rewritten. Progress for each step is reported as a sub-range mapped into the
 * caller's 0 to 1 scale.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace Components.H5MiniGame
{
    using Path = System.IO.Path;
    /// <summary>
    /// H5 小游戏包缓存：
    /// 启动时先向服务器确认最新包信息，按 manifest 校验本地包和 WebView 离线映射目录。
    /// </summary>
    internal static class H5MiniGamePackageCache
    {
        /// <summary>
        /// One semaphore per gameId, created on first use by GetOrAdd and kept in the dictionary
        /// from then on; ordinal keys mean ids that differ only in case get separate locks.
        /// </summary>
        static readonly ConcurrentDictionary<string, SemaphoreSlim> PrepareLocks =
            new(StringComparer.Ordinal);

        /// <summary>
        /// Name of the folder under Application.persistentDataPath that holds one subfolder per
        /// gameId.
        /// </summary>
        const string CacheRootDirName = "H5MiniGameCache";
        /// <summary>
        /// Used twice: as the file name fetched relative to the remote package base URI, and as the
        /// local copy written beside www in the staging and current roots.
        /// </summary>
        const string PackageManifestFileName = "h5-package-manifest.json";
        /// <summary>
        /// A manifest archive entry is accepted only if its path equals this name; the zip is saved
        /// under the staging root and deleted after extraction.
        /// </summary>
        const string PackageArchiveFileName = "h5-package.zip";
        /// <summary>
        /// Entry path used when the URL has nothing after the gameId segment.
        /// </summary>
        const string DefaultEntryPath = "index.html";
        /// <summary>
        /// Applied as UnityWebRequest.timeout on every GET made by CreateGetRequest.
        /// </summary>
        const int DownloadTimeoutSeconds = 30;
        /// <summary>
        /// Limits how many per-file downloads DownloadFilesAsync runs at once.
        /// </summary>
        const int MaxConcurrentFileDownloads = 8;
        /// <summary>
        /// Null until the first header attempt, then true or false; once false,
        /// TrySetIdentityEncodingHeader stops trying for the rest of the process.
        /// </summary>
        static bool? canSetIdentityEncodingHeader;

        /// <summary>
        /// 完成单个 gameId 的包准备。
        /// 如果本地 current 包已通过 hash 校验，则直接复用；否则从服务器下载 manifest 和变更文件。
        /// </summary>
        public static async Task<H5MiniGamePackagePrepareResult> PrepareAsync(Uri entryUri,
            IProgress<float> progress = null)
        {
            // 包准备是 UI 中 0% 到 100% 的起点。即使复用缓存，也要确认包完整后再给 progress。
            progress?.Report(0f);

            // Context creation downloads and validates the remote manifest before the lock is
            // taken and before any folder is touched, so a network or manifest error returns Fail
            // with the disk unchanged.
            var contextResult = await CreateContextAsync(entryUri);
            if (!contextResult.Success)
                return H5MiniGamePackagePrepareResult.Fail(contextResult.Error);

            progress?.Report(0.1f);
            var context = contextResult.Context;
            // The static lambda runs only when no semaphore exists yet for this gameId; the count
            // of 1 makes it a mutex.
            var prepareLock = PrepareLocks.GetOrAdd(context.GameId,
                static _ => new SemaphoreSlim(1, 1));
            // 每个 gameId 只允许一个同步流程修改 staging/current，避免多次回调同时下载同一个包。
            await prepareLock.WaitAsync();
            try
            {
                // The game root may not exist on first run; CreateDirectory does nothing if it
                // already exists.
                Directory.CreateDirectory(context.GameRoot);
                // Leftover staging from an interrupted earlier run is discarded so
                // SyncPackageAsync always starts from a fresh copy of current.
                DeleteDirectoryQuietly(context.StagingRoot);
                progress?.Report(0.15f);

                // 本地已有完整 current 时也要完成 hash 校验；这保证加载条只是确认包就绪的一部分。
                if (IsPackageReady(context))
                {
                    // current.json is rewritten on reuse as well, so its timestamp and source URL
                    // reflect this launch.
                    MarkCurrent(context);
                    progress?.Report(1f);
                    return H5MiniGamePackagePrepareResult.Ok(BuildPreparedPackage(context));
                }

                // Sync reports its own steps between 0.2 and 0.98 of the overall bar, and throws
                // on any download, hash or required-file failure.
                await SyncPackageAsync(context, progress);
                MarkCurrent(context);
                progress?.Report(1f);

                return H5MiniGamePackagePrepareResult.Ok(BuildPreparedPackage(context));
            }
            catch (Exception e)
            {
                // 失败时保留旧的 current，只删掉临时目录，让下一次启动仍能复用可用缓存。
                DeleteDirectoryQuietly(context.StagingRoot);
                // Only the message reaches the caller; per-file errors already carry the file path
                // because DownloadPendingFileAsync wraps them.
                return H5MiniGamePackagePrepareResult.Fail(e.Message);
            }
            finally
            {
                // Runs on both the success and the failure path, so a failed sync never leaves the
                // gameId locked.
                prepareLock.Release();
            }
        }

        /// <summary>
        /// Parses the entry URL, fetches the manifest from the package base, checks it, and derives
        /// every URI and local path the later steps use.
        /// </summary>
        static async Task<CreateContextResult> CreateContextAsync(Uri entryUri)
        {
            if (!TryParseRequestPath(entryUri, out var requestPath, out var error))
                return CreateContextResult.Fail(error);

            var gameId = requestPath.GameId;
            var remoteBaseUri = BuildPackageBaseUri(entryUri, requestPath);
            var manifestUri = AddNoCacheQuery(new Uri(remoteBaseUri, PackageManifestFileName));
            PackageManifest manifest;
            try
            {
                // DownloadTextAsync throws on a failed request and JsonUtility throws on malformed
                // JSON; both become a Fail result.
                var json = await DownloadTextAsync(manifestUri.AbsoluteUri);
                manifest = JsonUtility.FromJson<PackageManifest>(json);
            }
            catch (Exception e)
            {
                return CreateContextResult.Fail("package manifest load failed: " + e.Message);
            }

            if (manifest == null)
                return CreateContextResult.Fail("package manifest is empty");

            // The manifest's entryPath takes precedence; the path taken from the URL is used only
            // when the manifest leaves it empty.
            var entryPath = string.IsNullOrEmpty(manifest.entryPath)
                ? requestPath.RequestedEntryPath
                : manifest.entryPath;
            if (!TryNormalizeManifestPath(entryPath, out entryPath, out error))
                return CreateContextResult.Fail("package manifest entryPath is unsafe: " + error);

            // Written back so ValidatePackageManifest compares the manifest's entryPath with the
            // same value it was given, and so WriteManifest stores the resolved entry.
            manifest.entryPath = entryPath;

            try
            {
                // Validation also lowercases each file's sha256 in place, so the context keeps the
                // cleaned manifest that SyncPackageAsync and WriteManifest later use.
                ValidatePackageManifest(manifest, gameId, entryPath);
            }
            catch (Exception e)
            {
                return CreateContextResult.Fail(e.Message);
            }

            // Example: gameId g1 maps to <persistentDataPath>/H5MiniGameCache/g1, with _staging
            // and current as siblings inside it.
            var gameRoot = Path.Combine(Application.persistentDataPath, CacheRootDirName, gameId);
            // EntryUri is the remote entry file with the caller's original query put back; the
            // Version fallback takes 16 characters from contentHash, which validation has already
            // required to be 64 hex characters.
            var context = new PackageContext
            {
                EntryUri = WithQuery(new Uri(remoteBaseUri, entryPath), entryUri.Query),
                ManifestUri = manifestUri,
                RemotePackageBaseUri = remoteBaseUri,
                Manifest = manifest,
                GameId = gameId,
                Version = string.IsNullOrEmpty(manifest.version)
                    ? manifest.contentHash.Substring(0, 16)
                    : manifest.version,
                ContentHash = manifest.contentHash,
                EntryPath = entryPath,
                GameRoot = gameRoot,
                StagingRoot = Path.Combine(gameRoot, "_staging"),
                StagingWebRoot = Path.Combine(gameRoot, "_staging", "www"),
                PackageRoot = Path.Combine(gameRoot, "current"),
                PackageWebRoot = Path.Combine(gameRoot, "current", "www"),
            };

            return CreateContextResult.Ok(context);
        }

        /// <summary>
        /// Builds a complete new package in staging, then swaps it into current; each step throws
        /// on failure and leaves current untouched.
        /// </summary>
        static async Task SyncPackageAsync(PackageContext context, IProgress<float> progress)
        {
            // StagingRoot holds the manifest copy and the zip; StagingWebRoot holds only the
            // served files.
            Directory.CreateDirectory(context.StagingRoot);
            Directory.CreateDirectory(context.StagingWebRoot);

            // 先把当前包作为 staging 初值，再只下载 hash 不同或文件缺失的资源。
            if (Directory.Exists(context.PackageWebRoot))
                CopyDirectory(context.PackageWebRoot, context.StagingWebRoot);

            // After this point the old files are in staging, so only new or changed files need
            // downloading.
            progress?.Report(0.2f);

            // Validated a second time to get the sorted path list; the set is used to prune files
            // that are not in the manifest.
            var knownPaths = ValidatePackageManifest(context.Manifest, context.GameId, context.EntryPath);
            var knownPathSet = new HashSet<string>(knownPaths, StringComparer.Ordinal);
            progress?.Report(0.25f);
            // When the manifest names an archive, the whole package comes from the zip and the
            // per-file diff below is skipped.
            if (context.Manifest.archive != null && !string.IsNullOrEmpty(context.Manifest.archive.path))
            {
                // The archive step fills 0.25 to 0.95 of the bar; any exception propagates to
                // PrepareAsync, which deletes staging.
                await DownloadArchivePackageAsync(context, knownPathSet,
                    CreateProgressRange(progress, 0.25f, 0.95f));
                // The manifest is written into staging before the move, so IsPackageReady finds it
                // in current on the next launch.
                WriteManifest(context.StagingRoot, context.Manifest);
                MoveStagingToPackage(context);
                progress?.Report(0.98f);
                return;
            }

            // A file is queued only when the staging copy inherited from current is missing or
            // differs in size or hash.
            var pendingDownloads = new List<PendingDownload>();
            for (var i = 0; i < context.Manifest.files.Length; i++)
            {
                var file = context.Manifest.files[i];
                var destinationPath = CombineSafe(context.StagingWebRoot, file.path);
                if (IsLocalFileCurrent(destinationPath, file))
                    continue;

                // The query carries the first 16 characters of contentHash, so every file URL
                // changes when the package content changes.
                var uri = AddCacheBustQuery(new Uri(context.RemotePackageBaseUri, file.path), context.ContentHash);
                pendingDownloads.Add(new PendingDownload
                {
                    File = file,
                    DestinationPath = destinationPath,
                    Url = uri.AbsoluteUri
                });
            }

            // File-count progress fills 0.25 to 0.85; each file's hash is checked inside
            // DownloadFileAsync before it replaces the staging copy.
            await DownloadFilesAsync(context.GameId, pendingDownloads,
                CreateProgressRange(progress, 0.25f, 0.85f));
            // Removes files left over from the previous version that the new manifest no longer
            // lists.
            DeleteFilesNotInManifest(context.StagingWebRoot, knownPathSet);
            progress?.Report(0.9f);
            // Only checks that the fixed required files exist; their hashes were already confirmed
            // by the skip check or by the download.
            ValidatePackageFiles(context.StagingWebRoot, context.EntryPath);
            WriteManifest(context.StagingRoot, context.Manifest);
            MoveStagingToPackage(context);
            progress?.Report(0.98f);
        }

        /// <summary>
        /// Within its range the steps fill 0 to 0.7 downloading, 0.7 to 0.88 extracting, then 0.9
        /// and 1; with an outer range of 0.25 to 0.95, the download ends at 0.74 and extraction
        /// ends at 0.866 of the bar.
        /// </summary>
        static async Task DownloadArchivePackageAsync(PackageContext context, HashSet<string> knownPaths,
            IProgress<float> progress)
        {
            var archive = context.Manifest.archive;
            var archiveUri = AddCacheBustQuery(new Uri(context.RemotePackageBaseUri, archive.path), context.ContentHash);
            var archivePath = Path.Combine(context.StagingRoot, PackageArchiveFileName);
            progress?.Report(0f);
            // The zip itself is checked against the archive entry's size and sha256 before
            // extraction.
            await DownloadFileAsync(archiveUri.AbsoluteUri, archivePath, archive,
                CreateProgressRange(progress, 0f, 0.7f));
            // Extraction writes over the files copied from current, so entries that are in the zip
            // replace them.
            ExtractPackageArchive(archivePath, context.StagingWebRoot,
                CreateProgressRange(progress, 0.7f, 0.88f));
            // Removed so the zip is not carried into current by the move.
            DeleteFileQuietly(archivePath);
            DeleteFilesNotInManifest(context.StagingWebRoot, knownPaths);
            progress?.Report(0.9f);
            ValidatePackageFiles(context.StagingWebRoot, context.EntryPath);
            // Every listed file is rehashed after extraction, because the archive hash alone does
            // not prove each extracted file matches its manifest entry.
            ValidateManifestFileContents(context.StagingWebRoot, context.Manifest.files);
            progress?.Report(1f);
        }

        /// <summary>
        /// Writes every file entry of the zip under targetRoot and reports progress per entry.
        /// </summary>
        static void ExtractPackageArchive(string archivePath, string targetRoot, IProgress<float> progress)
        {
            Directory.CreateDirectory(targetRoot);

            using var fileStream = File.OpenRead(archivePath);
            using var archive = new ZipArchive(fileStream, ZipArchiveMode.Read);
            // Math.Max keeps the divisor at least 1, so an empty archive does not divide by zero.
            var entryCount = Math.Max(archive.Entries.Count, 1);
            for (var i = 0; i < archive.Entries.Count; i++)
            {
                var entry = archive.Entries[i];
                // Entries with an empty Name are directory entries; they only advance progress
                // because folders are created on demand below.
                if (string.IsNullOrEmpty(entry.Name))
                {
                    progress?.Report((i + 1f) / entryCount);
                    continue;
                }

                // The first unsafe entry name aborts the whole extraction, so nothing from an
                // archive with absolute or dot-segment paths is accepted.
                if (!TryNormalizeManifestPath(entry.FullName, out var relativePath, out var error))
                    throw new Exception("package archive entry path is unsafe: " + entry.FullName + ", " + error);

                // CombineSafe checks again that the resolved path stays inside targetRoot.
                var destinationPath = CombineSafe(targetRoot, relativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                using (var entryStream = entry.Open())
                using (var destinationStream = File.Create(destinationPath))
                {
                    entryStream.CopyTo(destinationStream);
                }

                progress?.Report((i + 1f) / entryCount);
            }
        }

        /// <summary>
        /// Fails on the first file that is missing or whose size or hash differs from the manifest.
        /// </summary>
        static void ValidateManifestFileContents(string webRoot, PackageManifestFile[] files)
        {
            for (var i = 0; i < files.Length; i++)
            {
                var file = files[i];
                var filePath = CombineSafe(webRoot, file.path);
                if (!IsLocalFileCurrent(filePath, file))
                    throw new Exception("package archive extracted file hash mismatch: " + file.path);
            }
        }

        /// <summary>
        /// Runs all pending downloads with bounded parallelism; progress counts finished files, not
        /// bytes, so 3 of 12 done reports 0.25 of the range.
        /// </summary>
        static async Task DownloadFilesAsync(string gameId, List<PendingDownload> downloads, IProgress<float> progress)
        {
            // With nothing to download the range is reported as complete, so the outer bar still
            // reaches its upper bound.
            if (downloads.Count == 0)
            {
                progress?.Report(1f);
                return;
            }

            var completed = 0;
            progress?.Report(0f);
            // Every task is started at once, and each waits on this semaphore, so at most 8
            // transfers are in flight.
            using var semaphore = new SemaphoreSlim(MaxConcurrentFileDownloads, MaxConcurrentFileDownloads);
            var tasks = new List<Task>(downloads.Count);
            for (var i = 0; i < downloads.Count; i++)
            {
                tasks.Add(DownloadPendingFileAsync(downloads[i], semaphore, () =>
                {
                    // The counter is incremented atomically because completions can overlap.
                    var done = Interlocked.Increment(ref completed);
                    progress?.Report(done / (float)downloads.Count);
                }));
            }

            // Awaiting WhenAll waits for every task and then rethrows the first failure.
            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Per-file byte progress is not passed down; only completion of the whole file counts
        /// toward progress.
        /// </summary>
        static async Task DownloadPendingFileAsync(PendingDownload download, SemaphoreSlim semaphore,
            Action onCompleted)
        {
            await semaphore.WaitAsync();
            try
            {
                await DownloadFileAsync(download.Url, download.DestinationPath, download.File);
                onCompleted?.Invoke();
            }
            catch (Exception e)
            {
                // The wrapper keeps the original exception as its inner exception and adds the
                // manifest path to the message.
                throw new Exception("download failed: " + download.File.path + ", " + e.Message, e);
            }
            finally
            {
                // Released in finally so a failed download frees its slot for the others.
                semaphore.Release();
            }
        }

        /// <summary>
        /// Readiness means the stored manifest and the entry file exist in current and the stored
        /// manifest's contentHash and gameId equal the server's; the other files are not reread
        /// here.
        /// </summary>
        static bool IsPackageReady(PackageContext context)
        {
            var currentManifestPath = Path.Combine(context.PackageRoot, PackageManifestFileName);
            // The entry path was normalized during context creation, so CombineSafe is not
            // expected to reject it here.
            var currentEntryPath = CombineSafe(context.PackageWebRoot, context.EntryPath);
            if (!File.Exists(currentManifestPath) || !File.Exists(currentEntryPath))
                return false;

            try
            {
                var manifest = JsonUtility.FromJson<PackageManifest>(File.ReadAllText(currentManifestPath));
                return manifest != null &&
                       string.Equals(manifest.contentHash, context.ContentHash, StringComparison.Ordinal) &&
                       string.Equals(manifest.gameId, context.GameId, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                // An unreadable or malformed stored manifest counts as not ready, which leads to a
                // full sync instead of an error.
                return false;
            }
        }

        /// <summary>
        /// Swaps staging in by rename and keeps the old current aside until the swap succeeds.
        /// </summary>
        static void MoveStagingToPackage(PackageContext context)
        {
            // 先把新 staging 包完整校验完，再替换 current，避免 current 出现半更新状态。
            var previousPackageRoot = context.PackageRoot + "_previous";
            // Clears a _previous folder that a crashed earlier swap may have left behind, so the
            // Move below has a free target.
            DeleteDirectoryQuietly(previousPackageRoot);
            Directory.CreateDirectory(context.GameRoot);

            if (Directory.Exists(context.PackageRoot))
                Directory.Move(context.PackageRoot, previousPackageRoot);

            try
            {
                // Moves the whole staging root, which includes both www and the manifest copy.
                Directory.Move(context.StagingRoot, context.PackageRoot);
                DeleteDirectoryQuietly(previousPackageRoot);
            }
            catch
            {
                // Restores the old package only when current is absent, so a current folder that
                // did get moved in is left in place.
                if (!Directory.Exists(context.PackageRoot) && Directory.Exists(previousPackageRoot))
                    Directory.Move(previousPackageRoot, context.PackageRoot);

                // Rethrows so PrepareAsync reports the failure and deletes staging.
                throw;
            }
        }

        /// <summary>
        /// Writes current.json in the game root, outside current, recording which version, hash,
        /// entry and source URL are now in use, with UTC ticks.
        /// </summary>
        static void MarkCurrent(PackageContext context)
        {
            var state = new PackageState
            {
                GameId = context.GameId,
                Version = context.Version,
                ContentHash = context.ContentHash,
                EntryPath = context.EntryPath,
                SourceUrl = context.EntryUri.AbsoluteUri,
                UpdatedAtUtcTicks = DateTime.UtcNow.Ticks
            };

            var statePath = Path.Combine(context.GameRoot, "current.json");
            Directory.CreateDirectory(context.GameRoot);
            // Overwrites any earlier state file and writes pretty-printed JSON as UTF-8.
            File.WriteAllText(statePath, JsonUtility.ToJson(state, true), Encoding.UTF8);
        }

        /// <summary>
        /// WebRoot points at current/www, which holds the new package only after a reuse or a
        /// successful swap; Query keeps the entry URL's leading question mark.
        /// </summary>
        static H5MiniGamePreparedPackage BuildPreparedPackage(PackageContext context)
        {
            return new H5MiniGamePreparedPackage
            {
                GameId = context.GameId,
                Version = context.Version,
                ContentHash = context.ContentHash,
                EntryPath = context.EntryPath,
                Query = context.EntryUri.Query,
                WebRoot = context.PackageWebRoot,
                SourceUrl = context.EntryUri.AbsoluteUri
            };
        }

        /// <summary>
        /// The body goes through GetResponseBody, so a gzip body is inflated before it is decoded
        /// as UTF-8.
        /// </summary>
        static async Task<string> DownloadTextAsync(string url)
        {
            using var request = CreateGetRequest(url);
            await SendAsync(request);
            if (request.result != UnityWebRequest.Result.Success)
                throw new Exception("download text failed: " + request.error + ", url=" + url);

            return Encoding.UTF8.GetString(GetResponseBody(request));
        }

        // 实际写入先落到 *.tmp，下载完成且校验 hash 后再移动到目标位置，避免半包被误认为完整。
        static async Task DownloadFileAsync(string url, string destinationPath, PackageManifestFile expectedFile,
            IProgress<float> progress = null)
        {
            // GetDirectoryName returns null or empty for a bare root, so creation is skipped in
            // that case.
            var directory = Path.GetDirectoryName(destinationPath);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            using var request = CreateGetRequest(url);
            await SendAsync(request, progress);
            if (request.result != UnityWebRequest.Result.Success)
                throw new Exception("download file failed: " + request.error + ", url=" + url);

            // Any stale .tmp from an earlier failed attempt is deleted first.
            var tempPath = destinationPath + ".tmp";
            if (File.Exists(tempPath))
                File.Delete(tempPath);

            // A gzip body is inflated before writing, so the hash check runs on the decompressed
            // bytes.
            var responseBody = GetResponseBody(request);
            File.WriteAllBytes(tempPath, responseBody);
            // On mismatch the message carries the expected and actual size and hash plus the
            // Content-Encoding header, so a compressed response can be told apart from wrong
            // content.
            if (!IsLocalFileCurrent(tempPath, expectedFile))
            {
                var actualSize = new FileInfo(tempPath).Length;
                var actualSha256 = ComputeSha256(tempPath);
                var contentEncoding = request.GetResponseHeader("Content-Encoding") ?? string.Empty;
                File.Delete(tempPath);
                throw new Exception(
                    "downloaded file hash mismatch: " + expectedFile.path +
                    ", expected=" + expectedFile.size + "/" + expectedFile.sha256 +
                    ", actual=" + actualSize + "/" + actualSha256 +
                    ", encoding=" + contentEncoding +
                    ", url=" + url);
            }

            // File.Move without an overwrite flag fails if the target exists, so the old file is
            // deleted first.
            if (File.Exists(destinationPath))
                File.Delete(destinationPath);

            File.Move(tempPath, destinationPath);
            progress?.Report(1f);
        }

        /// <summary>
        /// Polls the request until it is done, reporting download progress as it goes; it does not
        /// check the result, so callers must inspect request.result.
        /// </summary>
        static async Task SendAsync(UnityWebRequest request, IProgress<float> progress = null)
        {
            // Cocos 的 bundle / application.js 可能是大文件；按下载进度汇总到启动进度条。
            var operation = request.SendWebRequest();
            progress?.Report(0f);
            // Task.Yield gives control back between polls so the wait does not block the calling
            // thread.
            while (!operation.isDone)
            {
                var downloadProgress = request.downloadProgress;
                // Negative progress values are skipped so the reporter only sees values of 0 or
                // more.
                if (downloadProgress >= 0f)
                    progress?.Report(downloadProgress);

                await Task.Yield();
            }

            progress?.Report(1f);
        }

        /// <summary>
        /// Returns a reporter that maps 0 to 1 onto min to max of the parent; with no parent it
        /// returns null, so nested ranges skip all reporting.
        /// </summary>
        static IProgress<float> CreateProgressRange(IProgress<float> progress, float min, float max)
        {
            if (progress == null)
                return null;

            // 简单按比例映射到总进度条。
            return new Progress<float>(value =>
            {
                // Example: min 0.25, max 0.85 and value 0.5 give 0.25 + 0.6 × 0.5 = 0.55; values
                // outside 0 to 1 are clamped first. Progress<T> runs this handler through the
                // SynchronizationContext captured when it is created.
                var clamped = Math.Max(0f, Math.Min(1f, value));
                progress.Report(min + (max - min) * clamped);
            });
        }

        /// <summary>
        /// Every GET made here has the 30-second timeout and, when the header is allowed, asks for
        /// an identity encoding.
        /// </summary>
        static UnityWebRequest CreateGetRequest(string url)
        {
            var request = UnityWebRequest.Get(url);
            request.timeout = DownloadTimeoutSeconds;
            // 请求不压缩的响应；文件 hash 仍按原始 bytes 校验。
            TrySetIdentityEncodingHeader(request);
            return request;
        }

        static void TrySetIdentityEncodingHeader(UnityWebRequest request)
        {
            // Tries when the flag is unknown or true; only a recorded false skips the call.
            if (canSetIdentityEncodingHeader.HasValue && !canSetIdentityEncodingHeader.Value)
                return;

            try
            {
                request.SetRequestHeader("Accept-Encoding", "identity");
                canSetIdentityEncodingHeader = true;
            }
            catch (Exception)
            {
                // 不允许自定义该头时，后续 response body 解压兜底仍能处理。
                canSetIdentityEncodingHeader = false;
            }
        }

        /// <summary>
        /// Returns an empty array for a missing or empty body, an inflated copy when the body
        /// starts as gzip and inflates, and the raw bytes otherwise.
        /// </summary>
        static byte[] GetResponseBody(UnityWebRequest request)
        {
            var body = request.downloadHandler.data;
            if (body == null || body.Length == 0)
                return new byte[0];

            if (IsGZipData(body))
            {
                // If inflation fails, the raw bytes are returned unchanged instead of failing the
                // request.
                var decompressed = TryDecompressGZip(body);
                if (decompressed != null)
                    return decompressed;
            }

            return body;
        }

        static bool IsGZipData(byte[] data)
        {
            // Checks the two-byte signature that every gzip stream begins with.
            return data.Length >= 2 && data[0] == 31 && data[1] == 139;
        }

        /// <summary>
        /// Inflates the whole buffer into memory; returns null on any error so the caller can fall
        /// back to the raw body.
        /// </summary>
        static byte[] TryDecompressGZip(byte[] data)
        {
            try
            {
                using var input = new MemoryStream(data);
                using var gzip = new GZipStream(input, CompressionMode.Decompress);
                using var output = new MemoryStream();
                gzip.CopyTo(output);
                return output.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Throws on the first rule broken and otherwise returns the manifest's file paths sorted
        /// ordinally; it also lowercases each file's sha256 in place.
        /// </summary>
        static List<string> ValidatePackageManifest(PackageManifest manifest, string expectedGameId,
            string expectedEntryPath)
        {
            if (manifest == null)
                throw new Exception("package manifest is empty");

            // Only schema version 1 is accepted.
            if (manifest.schemaVersion != 1)
                throw new Exception("unsupported package manifest schemaVersion: " + manifest.schemaVersion);

            // The gameId comparison is ordinal, so case must match the URL segment exactly.
            if (!string.Equals(manifest.gameId, expectedGameId, StringComparison.Ordinal))
                throw new Exception("package manifest gameId mismatch: expected=" + expectedGameId +
                                    ", got=" + manifest.gameId);

            if (!IsSha256Hex(manifest.contentHash))
                throw new Exception("package manifest contentHash is invalid");

            // The manifest entry must normalize and equal the expected entry exactly;
            // CreateContextAsync passes the manifest's own resolved value here.
            if (!TryNormalizeManifestPath(manifest.entryPath, out var entryPath, out var error) ||
                !string.Equals(entryPath, expectedEntryPath, StringComparison.Ordinal))
                throw new Exception("package manifest entryPath mismatch: expected=" + expectedEntryPath +
                                    ", got=" + manifest.entryPath);

            if (manifest.files == null || manifest.files.Length == 0)
                throw new Exception("package manifest files is empty");

            // An archive counts as present only when its path is non-empty, and then it must carry
            // a valid size and hash and be named exactly h5-package.zip.
            if (manifest.archive != null && !string.IsNullOrEmpty(manifest.archive.path))
            {
                ValidatePackageFileMetadata(manifest.archive, "package manifest archive");
                if (!string.Equals(manifest.archive.path, PackageArchiveFileName, StringComparison.Ordinal))
                    throw new Exception("package manifest archive path mismatch: " + manifest.archive.path);
            }

            var seenPaths = new HashSet<string>(StringComparer.Ordinal);
            var paths = new List<string>();
            for (var i = 0; i < manifest.files.Length; i++)
            {
                var file = manifest.files[i];
                // Rejects a null entry, an unsafe path, a negative size or a sha256 that is not 64
                // hex characters.
                ValidatePackageFileMetadata(file, "package manifest file entry: index=" + i);

                var normalizedPath = file.path;
                // Case-insensitive and compared against the whole path, so only top-level files
                // with these names are refused.
                if (string.Equals(normalizedPath, PackageManifestFileName, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(normalizedPath, PackageArchiveFileName, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("package manifest must not include itself: " + normalizedPath);

                // Duplicates are found ordinally, so paths that differ only in case are both
                // accepted.
                if (!seenPaths.Add(normalizedPath))
                    throw new Exception("package manifest has duplicate file: " + normalizedPath);

                paths.Add(normalizedPath);
            }

            // The sort gives the returned list a fixed ordinal order.
            paths.Sort(StringComparer.Ordinal);
            ValidateRequiredFiles(paths, entryPath);
            return paths;
        }

        /// <summary>
        /// Zero-byte files pass the size check; only negative sizes fail.
        /// </summary>
        static void ValidatePackageFileMetadata(PackageManifestFile file, string label)
        {
            if (file == null)
                throw new Exception(label + " is empty");

            if (!TryNormalizeManifestPath(file.path, out var normalizedPath, out var error))
                throw new Exception(label + " path is unsafe: " + file.path + ", " + error);

            if (file.size < 0)
                throw new Exception(label + " size is invalid: " + normalizedPath);

            if (!IsSha256Hex(file.sha256))
                throw new Exception(label + " sha256 is invalid: " + normalizedPath);

            file.path = normalizedPath;
            // Lowercasing makes later comparisons and the written manifest match ComputeSha256's
            // lowercase output.
            file.sha256 = file.sha256.ToLowerInvariant();
        }

        /// <summary>
        /// The entry file plus five fixed build files must be listed, or the manifest is rejected
        /// before anything is downloaded.
        /// </summary>
        static void ValidateRequiredFiles(List<string> files, string entryPath)
        {
            RequireManifestFile(files, entryPath);
            RequireManifestFile(files, "application.js");
            RequireManifestFile(files, "index.js");
            RequireManifestFile(files, "src/import-map.json");
            RequireManifestFile(files, "src/settings.json");
            RequireManifestFile(files, "cocos-js/cc.js");
        }

        /// <summary>
        /// List.Contains uses ordinal string equality, so the required names must match case
        /// exactly.
        /// </summary>
        static void RequireManifestFile(List<string> files, string relativePath)
        {
            if (!files.Contains(relativePath))
                throw new Exception("package manifest missing required file: " + relativePath);
        }

        /// <summary>
        /// The on-disk counterpart of ValidateRequiredFiles: it checks only that each required file
        /// exists in the given web root.
        /// </summary>
        static void ValidatePackageFiles(string webRoot, string entryPath)
        {
            RequireLocalFile(webRoot, entryPath);
            RequireLocalFile(webRoot, "application.js");
            RequireLocalFile(webRoot, "index.js");
            RequireLocalFile(webRoot, "src/import-map.json");
            RequireLocalFile(webRoot, "src/settings.json");
            RequireLocalFile(webRoot, "cocos-js/cc.js");
        }

        /// <summary>
        /// Resolves the path through CombineSafe, so an unsafe relative path throws instead of
        /// returning false.
        /// </summary>
        static void RequireLocalFile(string root, string relativePath)
        {
            if (!File.Exists(CombineSafe(root, relativePath)))
                throw new Exception("package missing required file: " + relativePath);
        }

        /// <summary>
        /// Built once per PrepareAsync call by CreateContextAsync and read by every later step.
        /// </summary>
        sealed class PackageContext
        {
            /// <summary>
            /// The remote entry file including the caller's query; used as SourceUrl and for Query.
            /// </summary>
            public Uri EntryUri;
            public Uri ManifestUri;
            /// <summary>
            /// Ends with a slash so relative Uri construction resolves inside the game folder.
            /// </summary>
            public Uri RemotePackageBaseUri;
            public PackageManifest Manifest;
            public string GameId;
            /// <summary>
            /// The manifest version, or 16 characters of contentHash when the version is empty.
            /// </summary>
            public string Version;
            public string ContentHash;
            public string EntryPath;
            /// <summary>
            /// The per-game folder that holds _staging, current, current_previous and current.json.
            /// </summary>
            public string GameRoot;
            public string StagingRoot;
            public string StagingWebRoot;
            public string PackageRoot;
            public string PackageWebRoot;
        }

        sealed class RequestPath
        {
            /// <summary>
            /// Raw, still-escaped path segments; BuildPackageBaseUri reuses them so the base URL
            /// keeps its original encoding.
            /// </summary>
            public string[] Segments;
            /// <summary>
            /// Index of the first segment equal to h5-games, ignoring case.
            /// </summary>
            public int GameIndex;
            public string GameId;
            public string RequestedEntryPath;
        }

        /// <summary>
        /// One queued download: the manifest entry to check against, the staging path and the
        /// cache-busted URL.
        /// </summary>
        sealed class PendingDownload
        {
            public PackageManifestFile File;
            public string DestinationPath;
            public string Url;
        }

        /// <summary>
        /// Example: /cdn/H5-Games/g1/sub//index.html gives segments cdn, H5-Games, g1, sub, an
        /// empty one, and index.html, game index 1, gameId g1 and entry sub/index.html.
        /// </summary>
        static bool TryParseRequestPath(Uri entryUri, out RequestPath requestPath, out string error)
        {
            requestPath = null;
            error = null;

            var path = entryUri.AbsolutePath.Trim('/');
            var segments = string.IsNullOrEmpty(path)
                ? new string[0]
                : path.Split('/', StringSplitOptions.None);
            var gameIndex = Array.FindIndex(segments,
                static s => string.Equals(s, "h5-games", StringComparison.OrdinalIgnoreCase));
            // Fails when there is no h5-games segment or nothing after it to use as the gameId.
            if (gameIndex < 0 || gameIndex + 1 >= segments.Length)
            {
                error = "url path must contain /h5-games/<gameId>/";
                return false;
            }

            // The gameId is unescaped before the check, so an escaped dot-dot is still rejected by
            // IsSafeName.
            var gameId = Uri.UnescapeDataString(segments[gameIndex + 1]);
            if (!IsSafeName(gameId))
            {
                error = "gameId is unsafe: " + gameId;
                return false;
            }

            var entrySegments = new List<string>();
            for (var i = gameIndex + 2; i < segments.Length; i++)
            {
                // Empty segments from doubled or trailing slashes are skipped instead of failing
                // normalization.
                if (string.IsNullOrEmpty(segments[i]))
                    continue;
                entrySegments.Add(Uri.UnescapeDataString(segments[i]));
            }

            // A URL ending at the gameId falls back to index.html.
            var requestedEntryPath = entrySegments.Count == 0
                ? DefaultEntryPath
                : string.Join("/", entrySegments);
            if (!TryNormalizeManifestPath(requestedEntryPath, out requestedEntryPath, out error))
            {
                error = "entry path is unsafe: " + error;
                return false;
            }

            requestPath = new RequestPath
            {
                Segments = segments,
                GameIndex = gameIndex,
                GameId = gameId,
                RequestedEntryPath = requestedEntryPath
            };
            return true;
        }

        /// <summary>
        /// Keeps scheme, host and port plus the segments up to and including the gameId, and drops
        /// the query and fragment; the trailing slash matters for relative resolution.
        /// </summary>
        static Uri BuildPackageBaseUri(Uri entryUri, RequestPath requestPath)
        {
            var baseSegments = new List<string>();
            for (var i = 0; i <= requestPath.GameIndex + 1; i++)
                baseSegments.Add(requestPath.Segments[i]);

            var relativeBasePath = "/" + string.Join("/", baseSegments.ToArray()) + "/";
            return new Uri(entryUri.GetLeftPart(UriPartial.Authority) + relativeBasePath);
        }

        /// <summary>
        /// Accepts only relative forward-slash paths with no empty, dot or dot-dot segment and no
        /// backslash, colon, question mark or hash; a valid path is returned as the same text.
        /// Examples: src/settings.json passes; ./a.js, a//b, /a.js and a.js/ fail.
        /// </summary>
        static bool TryNormalizeManifestPath(string path, out string normalized, out string error)
        {
            normalized = null;
            error = null;

            if (string.IsNullOrWhiteSpace(path))
            {
                error = "path is empty";
                return false;
            }

            if (path.Contains("\\") || path.Contains(":") || path.Contains("?") || path.Contains("#") ||
                path.StartsWith("/", StringComparison.Ordinal))
            {
                error = "path must be a relative slash path";
                return false;
            }

            var segments = path.Split('/');
            for (var i = 0; i < segments.Length; i++)
            {
                var segment = segments[i];
                if (string.IsNullOrEmpty(segment) || segment == "." || segment == "..")
                {
                    error = "path has unsafe segment";
                    return false;
                }
            }

            normalized = string.Join("/", segments);
            return true;
        }

        /// <summary>
        /// Second guard after normalization: the resolved full path must start with the root plus a
        /// separator, compared ignoring case; otherwise it throws.
        /// </summary>
        static string CombineSafe(string root, string relativePath)
        {
            if (!TryNormalizeManifestPath(relativePath, out var normalized, out var error))
                throw new Exception("unsafe relative path: " + relativePath + ", " + error);

            var fullRoot = NormalizeRootPath(root);
            // Slashes are converted to the platform separator before Combine, and GetFullPath
            // resolves the result.
            var fullPath = Path.GetFullPath(Path.Combine(fullRoot, normalized.Replace('/', Path.DirectorySeparatorChar)));
            if (!fullPath.StartsWith(fullRoot, StringComparison.OrdinalIgnoreCase))
                throw new Exception("path escaped root: " + relativePath);

            return fullPath;
        }

        /// <summary>
        /// Writes the validated manifest pretty-printed as UTF-8 into the given package root.
        /// </summary>
        static void WriteManifest(string packageRoot, PackageManifest manifest)
        {
            var manifestPath = Path.Combine(packageRoot, PackageManifestFileName);
            File.WriteAllText(manifestPath, JsonUtility.ToJson(manifest, true), Encoding.UTF8);
        }

        /// <summary>
        /// The tick count makes each manifest request unique, so caches do not serve an older
        /// manifest; any existing query on the URI is replaced.
        /// </summary>
        static Uri AddNoCacheQuery(Uri uri)
        {
            return WithQuery(uri, "ts=" + DateTime.UtcNow.Ticks);
        }

        // JS/CSS/模块类资源使用 contentHash 做 cache-bust，避免 WebView 重复缓存旧资源。
        static Uri AddCacheBustQuery(Uri uri, string contentHash)
        {
            // Uses the hash prefix when the hash has at least 16 characters; otherwise it falls
            // back to the current ticks, which changes on every call.
            var version = string.IsNullOrEmpty(contentHash) || contentHash.Length < 16
                ? DateTime.UtcNow.Ticks.ToString()
                : contentHash.Substring(0, 16);
            return WithQuery(uri, "v=" + version);
        }

        /// <summary>
        /// Replaces the URI's whole query; an empty or bare question-mark query returns the URI
        /// unchanged.
        /// </summary>
        static Uri WithQuery(Uri uri, string query)
        {
            if (string.IsNullOrEmpty(query) || query == "?")
                return uri;

            var builder = new UriBuilder(uri);
            builder.Query = query.TrimStart('?');
            return builder.Uri;
        }

        /// <summary>
        /// Copies every file under sourceRoot to the same relative path under targetRoot,
        /// overwriting existing files and creating folders as needed.
        /// </summary>
        static void CopyDirectory(string sourceRoot, string targetRoot)
        {
            var fullRoot = NormalizeRootPath(sourceRoot);
            foreach (var filePath in Directory.GetFiles(sourceRoot, "*", SearchOption.AllDirectories))
            {
                // The relative path is cut from the full path using the normalized root, which
                // always ends in one separator.
                var relativePath = Path.GetFullPath(filePath).Substring(fullRoot.Length);
                var destinationPath = Path.Combine(targetRoot, relativePath);
                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                File.Copy(filePath, destinationPath, true);
            }
        }

        /// <summary>
        /// Converts each file's relative path to forward slashes and deletes it when that exact
        /// ordinal string is not in the manifest set; empty folders are left behind.
        /// </summary>
        static void DeleteFilesNotInManifest(string webRoot, HashSet<string> knownPaths)
        {
            if (!Directory.Exists(webRoot))
                return;

            var fullRoot = NormalizeRootPath(webRoot);
            foreach (var filePath in Directory.GetFiles(webRoot, "*", SearchOption.AllDirectories))
            {
                var relativePath = Path.GetFullPath(filePath).Substring(fullRoot.Length)
                    .Replace(Path.DirectorySeparatorChar, '/')
                    .Replace(Path.AltDirectorySeparatorChar, '/');
                if (!knownPaths.Contains(relativePath))
                    File.Delete(filePath);
            }
        }

        /// <summary>
        /// Compares length first, and &amp;&amp; skips the costly hash when sizes differ; the hash
        /// comparison ignores case.
        /// </summary>
        static bool IsLocalFileCurrent(string path, PackageManifestFile expectedFile)
        {
            if (!File.Exists(path))
                return false;

            var info = new FileInfo(path);
            return info.Length == expectedFile.size &&
                   string.Equals(ComputeSha256(path), expectedFile.sha256, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Streams the file through SHA-256 and returns 64 lowercase hex characters.
        /// </summary>
        static string ComputeSha256(string path)
        {
            using var stream = File.OpenRead(path);
            using var sha256 = SHA256.Create();
            var hash = sha256.ComputeHash(stream);
            var chars = new char[hash.Length * 2];
            for (var i = 0; i < hash.Length; i++)
            {
                var value = hash[i];
                // The high nibble is written first, so the byte 0x3c becomes the characters 3 then
                // c.
                chars[i * 2] = ToHex(value >> 4);
                chars[i * 2 + 1] = ToHex(value & 0xF);
            }

            return new string(chars);
        }

        static char ToHex(int value)
        {
            // Maps 0 to 9 onto the digits and 10 to 15 onto a to f.
            return (char)(value < 10 ? '0' + value : 'a' + value - 10);
        }

        /// <summary>
        /// Exactly 64 characters, each a hex digit in either case; lowercasing is done elsewhere.
        /// </summary>
        static bool IsSha256Hex(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length != 64)
                return false;

            for (var i = 0; i < value.Length; i++)
            {
                var c = value[i];
                var valid = (c >= '0' && c <= '9') ||
                            (c >= 'a' && c <= 'f') ||
                            (c >= 'A' && c <= 'F');
                if (!valid)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Allows only letters, digits, hyphen, underscore and dot, and rejects empty, dot and
        /// dot-dot, so a gameId cannot leave the cache root or contain separators.
        /// </summary>
        static bool IsSafeName(string value)
        {
            if (string.IsNullOrEmpty(value) || value == "." || value == "..")
                return false;

            for (var i = 0; i < value.Length; i++)
            {
                var c = value[i];
                var valid = char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.';
                if (!valid)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the full path with exactly one trailing separator, so /a/b and /a/b/ give the
        /// same root and a root of /a/b does not prefix-match /a/bc.
        /// </summary>
        static string NormalizeRootPath(string path)
        {
            var fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return fullPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Ignores every error, because it is used for best-effort cleanup on both the success and
        /// failure paths.
        /// </summary>
        static void DeleteDirectoryQuietly(string path)
        {
            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Best-effort delete that ignores errors, like DeleteDirectoryQuietly.
        /// </summary>
        static void DeleteFileQuietly(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Written to current.json by MarkCurrent; JsonUtility serializes its public fields.
        /// </summary>
        [Serializable]
        sealed class PackageState
        {
            public string GameId;
            public string Version;
            public string ContentHash;
            public string EntryPath;
            public string SourceUrl;
            /// <summary>
            /// DateTime.UtcNow.Ticks at the time of writing.
            /// </summary>
            public long UpdatedAtUtcTicks;
        }

        /// <summary>
        /// Field names are lowercase so JsonUtility maps them directly to the manifest's JSON keys.
        /// </summary>
        [Serializable]
        sealed class PackageManifest
        {
            public int schemaVersion;
            public string gameId;
            public string version;
            public string contentHash;
            public string entryPath;
            public int fileCount;
            public long totalBytes;
            /// <summary>
            /// Optional; it is used only when its path is non-empty, which sends the sync through
            /// the zip path.
            /// </summary>
            public PackageManifestFile archive;
            public PackageManifestFile[] files;
        }

        /// <summary>
        /// One file entry: a relative slash path, the size in bytes and the SHA-256 as hex.
        /// </summary>
        [Serializable]
        sealed class PackageManifestFile
        {
            public string path;
            public long size;
            public string sha256;
        }

        /// <summary>
        /// Success flag with either a context from Ok or an error message from Fail, never both.
        /// </summary>
        sealed class CreateContextResult
        {
            public bool Success;
            public string Error;
            public PackageContext Context;

            public static CreateContextResult Ok(PackageContext context)
            {
                return new CreateContextResult { Success = true, Context = context };
            }

            public static CreateContextResult Fail(string error)
            {
                return new CreateContextResult { Success = false, Error = error };
            }
        }
    }
}
