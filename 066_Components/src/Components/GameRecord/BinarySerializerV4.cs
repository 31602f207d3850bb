/*
 * Wraps the header in an int64 length prefix and adds optional trailing fields: new-game id, a
 * style list, server type and sub-game index. The header is first written to a MemoryStream so its
 * length is known before any of it reaches the output. On reading, the fields after the game id
 * are read only while the position is before the header's end, and any bytes left over are skipped
 * by seeking. This lets headers with fewer or more trailing fields still parse. Records whose
 * header carries a new-game id skip room info and store the body as one log string.
 */
using System;
using System.IO;
using Common;
using Home;

namespace Components.GameRecord {
    public class BinarySerializerV4 : BinarySerializerV3 {
        /// <summary>
        /// Writes the base header fields first, then the V4 additions. leaveOpen keeps the memory
        /// stream alive for the caller, which then reads its length and bytes.
        /// </summary>
        Stream WriteHeader(GameRecordHeader header, Stream stream) {
            using (var writer = new BinaryWriter(stream, GetEncoding(), leaveOpen: true)) {
                base.SerializeHeader(header, writer);
                writer.Write(header.NewGameId ?? string.Empty);
                WriteStyles(header, writer);
                writer.Write((int)header.ServerType);
                writer.Write(header.SubGameIndex);
                writer.Flush();
                return stream;
            }
        }
        
        GameRecordHeader ReadHeader(BinaryReader reader, long endPos) {
            var header = base.DeserializeHeader(reader);
            var gameId = reader.ReadString();
            // An empty id leaves NewGameId unset, so IsNewGame stays false for such records.
            if (gameId != null && gameId.Length > 0) {
                header.NewGameId = gameId;
            }

            if (reader.BaseStream.Position < endPos) {
                header.Styles = ReadStyles(reader);
            }

            if (reader.BaseStream.Position < endPos) {
                header.ServerType = (ServerType) reader.ReadInt32();
            }

            if (reader.BaseStream.Position < endPos) {
                header.SubGameIndex = reader.ReadInt32();
            }

            return header;
        }

        void WriteStyles(GameRecordHeader header, BinaryWriter writer) {
            var styles = header.Styles ?? Array.Empty<RecordStyle>();
            writer.Write(styles.Length);
            foreach (var recordStyle in styles) {
                writer.Write(recordStyle.Style ?? string.Empty);
                writer.Write(recordStyle.Text ?? string.Empty);
                writer.Write(recordStyle.Weight);
            }
        }

        /// <summary>
        /// Each style needs at least 6 bytes: one length byte for each of its two strings plus a
        /// 4-byte weight. So 100 styles need 600 bytes left, or BadFormatException is thrown before
        /// the array is sized.
        /// </summary>
        RecordStyle[] ReadStyles(BinaryReader reader) {
            var length = reader.ReadInt32();
            if (length < 0) {
                throw new BadFormatException();
            }
            var baseStream = reader.BaseStream;
            if (baseStream.CanSeek && (long) length * (1 + 1 + sizeof(int)) > baseStream.Length - baseStream.Position) {
                throw new BadFormatException();
            }
            var styles = new RecordStyle[length];
            for (var i = 0; i < length; ++i) {
                styles[i] = new RecordStyle {
                    Style = reader.ReadString(),
                    Text = reader.ReadString(),
                    Weight = reader.ReadInt32(),
                };
            }

            return styles;
        }

        /// <summary>
        /// New-game records carry no room info at all. DeserializeRoomInfo makes the same check
        /// against the header already read, so both sides agree on the layout.
        /// </summary>
        protected override void SerializeRoomInfo(GameRecord record, BinaryWriter writer) {
            if (record.IsNewGame) {
                return;
            }
            base.SerializeRoomInfo(record, writer);
        }

        protected override void DeserializeRoomInfo(ref GameRecord record, BinaryReader reader) {
            if (record.IsNewGame) {
                return;
            }
            base.DeserializeRoomInfo(ref record, reader);
        }

        protected override void SerializeHeader(GameRecordHeader header, BinaryWriter writer) {
            // GetBuffer can be longer than the data written, so only Length bytes are copied after
            // the length prefix.
            using (var memoryStream = (MemoryStream) WriteHeader(header, new MemoryStream())) {
                writer.Write(memoryStream.Length);
                writer.Write(memoryStream.GetBuffer(), 0, (int) memoryStream.Length);
            }
        }

        protected override GameRecordHeader DeserializeHeader(BinaryReader reader) {
            // Example: a prefix of 120 read with the position at 8 gives endPos 128. If ReadHeader
            // stops at 110, the reader seeks to 128, skipping fields it does not know. This seek
            // needs a seekable stream.
            var headerLength = reader.ReadInt64();
            var endPos = reader.BaseStream.Position + headerLength;
            var header = ReadHeader(reader, endPos);
            if (reader.BaseStream.Position < endPos) {
                reader.BaseStream.Seek(endPos, SeekOrigin.Begin);
            }
            return header;
        }

        protected override void SerializeBody(GameRecord record, BinaryWriter writer) {
            // A new-game body is a single length-prefixed string instead of message lists.
            if (record.IsNewGame) {
                writer.Write(record.gameLogs);
                return;
            }
            base.SerializeBody(record, writer);
        }

        protected override void DeserializeBody(ref GameRecord record, BinaryReader reader) {
            if (record.IsNewGame) {
                record.gameLogs = reader.ReadString();
                return;
            }
            base.DeserializeBody(ref record, reader);
        }
    }
}
