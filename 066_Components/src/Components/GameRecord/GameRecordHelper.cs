/*
 * Saves and loads game record files under the app's persistent data folder, with one folder per
 * user holding temp, save and share subfolders. SaveRecord serializes a record into memory first.
 * It then writes a one-byte serializer id, a one-byte digest length, the SHA-1 digest of the
 * serialized bytes and finally those bytes. Every load goes through Preload, which reads that
 * prefix, picks the serializer by id, recomputes the digest over the rest of the file and rewinds
 * to the data start. Header-only loads back the listing and latest-record queries, and LoadRecord
 * reads the full record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Common;
using GameBase;

namespace Components.GameRecord
{
    using Path = System.IO.Path;
    public class GameRecordHelper
    {
        /// <summary>
        /// Extension for files named after an upload id, distinct from the .rec extension of
        /// locally saved records; EnumRecordList lists both kinds.
        /// </summary>
        public const string UploadedRecordExt = ".srec";
        public static string GetFileNameByUploadId(string uploadId)
        {
            return uploadId + UploadedRecordExt;
        }

        public static GameRecordData GetLastTempRecord(string userName)
        {
            // Picks the newest .rec file by creation time in the user's temp folder. It returns
            // null when the folder is missing, when it holds no .rec file, or when the header
            // fails to load.
            var dir = new DirectoryInfo(GetTempPath(userName));
            if (!dir.Exists)
                return null;

            var file = dir.GetFiles("*.rec")
                .OrderByDescending(f => f.CreationTime)
                .FirstOrDefault();

            if (file == null)
                return null;

            return LoadRecordHeaderFromFile(file.FullName);
        }
        
        /// <summary>
        /// enum all records files in directory
        /// </summary>
        public static IEnumerable<GameRecordData> EnumRecordList(string dirPath)
        {
            if (dirPath == null || !Directory.Exists(dirPath))
                return Array.Empty<GameRecordData>();
            
            // Header loading is deferred until the result is enumerated. A file that fails to load
            // yields null, and the final filter drops it.
            var files1 = Directory.GetFiles(dirPath, "*.rec").Select(LoadRecordHeaderFromFile);
            var files2 = Directory.GetFiles(dirPath, "*.srec").Select(LoadRecordHeaderFromFile);
            return files1.Concat(files2).Where(h => !string.IsNullOrEmpty(h?.FilePath));
        }

        public static string SaveRecord(GameRecord record, string fullPath)
        {
            try
            {
                // 创建目录
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));

                // New records are always written with the V4 serializer, and the id byte lets
                // files written with older serializers still be read through GetSerializer.
                ISerializer serializer = new BinarySerializerV4();
                // 写入文件
                using (var fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write))
                {
                    // Serializing into a memory buffer first lets the digest be computed before
                    // anything is written, so the id and digest can precede the payload in the
                    // file.
                    using (var tf = new MemoryStream())
                    {
                        serializer.Serialize(record, tf);
                        
                        // 1字节标记
                        fs.WriteByte(GetSerializerId(serializer));
                        
                        // 计算摘要并获取后移动流指针
                        tf.Position = 0;
                        // ComputeHash reads the buffer from position 0 to its end. WriteTo copies
                        // the whole buffer regardless of position, so no rewind is needed before
                        // it.
                        var digest = CalcDigest(tf);
                        // 1字节Key长度
                        fs.WriteByte((byte)digest.Length);
                        // Key
                        fs.Write(digest, 0, digest.Length);

                        // Data
                        tf.WriteTo(fs);
                    }
                    fs.Flush();
                }

                return fullPath;
            }
            catch (Exception e)
            {
                // A failed save deletes any partly written file so later listings never meet a
                // truncated record, and the method returns null.
                if (File.Exists(fullPath))
                    File.Delete(fullPath);
                
                DebugWrapper.LogErrorFormat("#GameRecord#Save Record Error:{0}\n{1}", e.Message, e.StackTrace);
            }

            return null;
        }

        public static void ClearAllRecords(RecordType type, string userName)
        {
            // Maps each record category to its per-user folder; any other category returns without
            // deleting anything.
            var path = type switch
            {
                RecordType.Recent => GetTempPath(userName),
                RecordType.Collected => GetStorePath(userName),
                RecordType.FromOther => GetSharePath(userName),
                _ => null,
            };
            
            if (path is null)
                return;

            if (Directory.Exists(path))
            {
                // Recursive delete removes the folder along with every record file in it.
                Directory.Delete(path, true);
            }
        }
        
        public static void DeleteRecord(GameRecordData info)
        {
            var path = info.FilePath;
            // A missing file is skipped without error.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Unlike the header loader, errors from opening, format checks or deserialization
        /// propagate to the caller. The header taken from the list entry replaces the one read with
        /// the body.
        /// </summary>
        public static GameRecord LoadRecord(GameRecordData header)
        {
            // 读取文件
            using (var fs = new FileStream(header.FilePath, FileMode.Open, FileAccess.Read))
            {
                var serializer = Preload(fs);
                var record = serializer.Deserialize(fs);
                record.Header = header.Header;
                return record;
            }
        }

        /// <summary>
        /// Any read or format error is logged and becomes null, which EnumRecordList filters out.
        /// </summary>
        public static GameRecordData LoadRecordHeaderFromFile(string path)
        {
            try
            {
                // 读取文件
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read)) 
                {
                   var serializer = Preload(fs);
                   var header = serializer.DeserializeHeader(fs);
                   return new GameRecordData()
                   {
                       Header = header,
                       FilePath = path
                   };
                }
            }
            catch (Exception e)
            {
                DebugWrapper.LogErrorFormat("#GameRecord#LoadRecordHeader From {1} Error:{0}", e.Message, path);
            }
            
            return null;
        }

        /// <summary>
        /// Expected layout: byte 0 is the serializer id, byte 1 is the digest length N, the next N
        /// bytes are the stored digest, and the data follows. For a SHA-1 digest N is 20, so the
        /// data starts at offset 22.
        /// </summary>
        static ISerializer Preload(FileStream fs)
        {
            // ReadByte returns -1 at end of file; the byte cast turns that into 255, which
            // GetSerializer rejects.
            var serializerId = (byte)fs.ReadByte();
            
            // 检查格式版本
            var serializer = GetSerializer(serializerId);
            if (serializer == null)
                throw new FormatNotSupportException();
            
            var digestLen = (byte)fs.ReadByte();
            
            var digest = new byte[digestLen];
            fs.Read(digest, 0, digestLen);
            // Remembers where the data begins, because computing the digest consumes the stream to
            // its end.
            var dataOffest = fs.Position;
            

            // 校验文件格式合法
            var correctDigest = CalcDigest(fs);
            // A digest of the wrong length, or any differing byte, marks the file as corrupt or
            // not a record.
            if (correctDigest.Length != digestLen)
                throw new BadFormatException();
            
            for (var i = 0; i < digestLen; i++)
            {
                if (digest[i] == correctDigest[i])
                    continue;
                
                throw new BadFormatException();
            }

            // Rewinds so the returned serializer starts reading at the first data byte.
            fs.Position = dataOffest;
            return serializer;
        }

        public static string GetTempFileName(GameRecordHeader info)
        {
            // The name joins the safe user name, game sign, room type and save time to the second
            // with underscores, so two saves alike in all parts within one second get the same
            // name.
            return
                $"{string2ValidFilename(info.UserName)}_{info.GameSign}_{info.RoomType}_{info.SaveTime.ToString("yyyyMMddHHmmss")}.rec";
        }

        /// <summary>
        /// Caches each converted name by its input; entries are never removed, so the cache grows
        /// with each distinct name.
        /// </summary>
        static Dictionary<string, string> s_stringValidCache = new();
        static string string2ValidFilename(string value)
        {
            string valid = null;
            if (s_stringValidCache.TryGetValue(value, out valid))
                return valid;
            
            // A name containing any character invalid in file names is replaced by
            // MD5Standard.GetHashString16 of it so it can still form a folder name; other names
            // are used unchanged.
            if (Path.GetInvalidFileNameChars().Any(value.Contains))
            {
                valid = MD5Standard.GetHashString16(value);
            }
            else
            {
                valid = value;
            }
            
            s_stringValidCache.Add(value, valid);
            return valid;
        }
        
        internal static string GetStorePath(string userName)
        {
            // All three path helpers share the layout persistentDataPath/game record/<safe user
            // name>/<category>.
            return Path.Combine(UnityEngine.Application.persistentDataPath, $"game record/{string2ValidFilename(userName)}/save");
        }
        
        internal static string GetTempPath(string userName)
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, $"game record/{string2ValidFilename(userName)}/temp");
        }

        internal static string GetSharePath(string userName)
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, $"game record/{string2ValidFilename(userName)}/share");
        }

        static ISerializer GetSerializer(byte id)
        {
            // Ids 2 and 3 are both read with the V3 serializer. Unknown ids give null, which
            // Preload turns into FormatNotSupportException.
            return id switch
            {
                4 => new BinarySerializerV4(),
                3 or 2 => new BinarySerializerV3(),
                1 => new BinarySerializer(),
                _ => null,
            };
        }

        static byte GetSerializerId(ISerializer serializer)
        {
            // Any unmatched serializer type falls back to id 1.
            return serializer switch
            {
                BinarySerializerV4 => 4,
                BinarySerializerV3 => 3,
                BinarySerializerV2 => 2,
                BinarySerializer => 1,
                _ => 1,
            };
        }

        static byte[] CalcDigest(Stream stream)
        {
            // Hashes from the stream's current position to its end and leaves the position at the
            // end.
            return SHA1.Create().ComputeHash(stream);
        }
    }
}
