/*
 * Describes one record entry for listing, combining an optional uploaded record's data with the
 * header of a local file. Most properties read from the header, while identifiers and styles fall
 * back between the upload and the file. Big-win status is decided by style names for newer records
 * and by a score threshold for older ones.
 */
using System.Linq;
using Common;
using Components;
using Home;
using System.IO;

namespace Components.GameRecord {
    using Path = System.IO.Path;
    public class GameRecordData {
        public RecordType Type;
        public RecordData Upload;
        public string FilePath;
        public GameRecordHeader Header;
        /// <summary>
        /// Only a file ending in .srec yields an id: abc.srec gives abc, and any other extension
        /// gives null.
        /// </summary>
        private string FileUploadId => FilePath != null && Path.GetExtension(FilePath) == ".srec" ? Path.GetFileNameWithoutExtension(FilePath) : null;
        public string UploadId => Upload?.id ?? FileUploadId;
        public string NewGameId => Upload?.gameId ?? Header.NewGameId;
        public clojure.lang.Keyword GameType => GameSigns.ParseServerGameType(GameSign).ToKeyword();
        public string GameName => Configs.GetGameConfig(GameSign)?.ShortGameName;

        /// <summary>
        /// Newer records count as a big win when any style name ends with big-win; older records
        /// use IsLegacyBigWin instead.
        /// </summary>
        public bool IsBigWin {
            get {
                if (!IsNewVersionRecord) {
                    return IsLegacyBigWin;
                }

                return Styles.Any(s => s.Style.EndsWith("big-win"));
            }
        }
        /// <summary>
        /// Example: with Multiply 100 and a threshold of 20, a score of 2000 or more is a big win.
        /// </summary>
        bool IsLegacyBigWin => Score >= Header.Multiply * Configs.GetRecordBigWinThreshold(GameSign);

        /// <summary>
        /// On first read, fills Header.Styles from the upload, or with an empty array, and keeps
        /// that result for later reads.
        /// </summary>
        public RecordStyle[] Styles {
            get {
                if (Header.Styles == null) {
                    Header.Styles = Upload?.styles ?? System.Array.Empty<RecordStyle>();
                }
                return Header.Styles;
            }
        }

        public RecordStyle[] StylesExceptBigWin {
            get {
                return Styles.Where(s => !s.Style.EndsWith("big-win")).ToArray();
            }
        }

        /// <summary>
        /// Both conditions must hold: a save time after a fixed cutoff, and an app version at or
        /// above a fixed threshold when both are compared as VersionConfig integers.
        /// </summary>
        bool IsNewVersionRecord {
            get {
                bool isAfter2026 = Header.SaveTime > new System.DateTime(2026, 1, 5);
                return isAfter2026 && new VersionConfig(Header.AppVersion).ToInt() >= new VersionConfig("4.138").ToInt();
            }
        }
        /// <summary>
        /// True for a local file or a new-game video upload, and then only when a new-game id is
        /// present from either source.
        /// </summary>
        public bool IsNewGame => (Upload == null || Upload?.recordType == RecordDataType.NewGameVideo) && NewGameId != null;
        public bool IsBroken => string.IsNullOrEmpty(ServerName);
        public bool IsNewGameButBroken => IsNewGame && IsBroken;
        public string ID => UploadId;
        public bool ILoveIt => Upload?.i_like_it ?? false;
        public int LikeCount => Upload?.like_count ?? 0;
        public string ServerName => Header.ServerName;
        public long Multiply => Header.Multiply;
        public long Score => Header.Score;
        public string UserName => Header.UserName;
        public string GameSign => Header.GameSign;
        public System.DateTime SaveTime => Header.SaveTime;
        public float LengthSeconds => Header.LengthSeconds;
        public RoomType RoomType => Header.RoomType;
    }
}
