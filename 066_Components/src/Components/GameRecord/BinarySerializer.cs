/*
 * Reads and writes game records in a binary layout: a header, room info, a one-byte compression
 * flag, then a body that is Deflate-compressed when the flag is 1. Deserialize and Serialize fix
 * that order and call protected virtual hooks for the header, room info and body, so derived
 * serializers can change or extend each section while the framing stays here. On both paths the
 * body is buffered in a MemoryStream, which gives the body reader a stream with a known length for
 * ReadCount's size check. Strings use BinaryWriter's length-prefixed UTF-8 form, and each
 * Serialize step must be mirrored by its Deserialize step in the same order.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.IO.Compression;
using System.Text;
using Common;

namespace Components.GameRecord {
    public class BinarySerializer : ISerializer {
        /// <summary>
        /// Reads only the header through the virtual hook, so a caller can list records without
        /// inflating their bodies. Disposing the reader also closes the stream it wraps.
        /// </summary>
        public GameRecordHeader DeserializeHeader(Stream stream) {
            using (var reader = new BinaryReader(stream, GetEncoding())) {
                return DeserializeHeader(reader);
            }
        }
        
        public GameRecord Deserialize(Stream stream) {
            var file = new GameRecord();
            using (var reader = new BinaryReader(stream, GetEncoding())) {
                file.Header = DeserializeHeader(reader);
                DeserializeRoomInfo(ref file, reader);

                // The body is copied out in full before parsing, so the body reader works on a
                // seekable stream whose Length is the body's end.
                using (MemoryStream ms = new MemoryStream()) {
                    // The flag byte is read straight from the stream after the header and room
                    // info: 1 means a Deflate body, 0 a raw body, and any other value raises
                    // FormatNotSupportException.
                    int compressed = stream.ReadByte();
                    if (compressed == 1) {
                        using (DeflateStream inflateStream = new DeflateStream(stream, CompressionMode.Decompress)) { 
                            StreamCopy(inflateStream, ms);
                        }
                    } else if (compressed == 0) {
                        StreamCopy(stream, ms);
                    } else {
                        throw new FormatNotSupportException();
                    }

                    // Rewinds the copy so the body reader starts at the body's first byte.
                    ms.Seek(0, SeekOrigin.Begin);

                    using (var bodyReader = new BinaryReader(ms, GetEncoding())) {
                        DeserializeBody(ref file, bodyReader);
                    }
                }
            }

            return file;
        }

        public void Serialize(GameRecord file, Stream stream) {
            var writer = new BinaryWriter(stream, GetEncoding());
            SerializeHeader(file.Header, writer);
            SerializeRoomInfo(file, writer);

            // Flushes so the header and room info bytes reach the stream before the compression
            // flag, which is written to the stream directly.
            writer.Flush();
            
            using (MemoryStream ms = new MemoryStream()) {
                // leaveOpen keeps ms usable after bodyWriter is disposed, and disposing it pushes
                // the body bytes into ms before they are copied out.
                var bodyWriter = new BinaryWriter(ms, GetEncoding(), true);
                SerializeBody(file, bodyWriter);
                bodyWriter.Dispose();

                // As set here the flag is 1, so the body goes through Deflate; Deserialize accepts
                // both 1 and 0.
                bool needCompress = true;
                stream.WriteByte(needCompress ? (byte) 1 : (byte) 0);
                if (needCompress) {
                    // Disposing the Deflate stream writes its final block, and leaveOpen stops
                    // that from closing the caller's stream.
                    using (DeflateStream zipStream = new DeflateStream(stream, CompressionMode.Compress, true)) { 
                        ms.WriteTo(zipStream);
                    }
                } else {
                    ms.WriteTo(stream);
                }
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0, which marks the end of the source; for
        /// an inflate source that is the end of the compressed data.
        /// </summary>
        void StreamCopy(Stream source, Stream target) {
            byte[] buffer = new byte[4096];

            int bytesRead;
            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) != 0) {
                target.Write(buffer, 0, bytesRead);
            }
        }
        
        /// <summary>
        /// The field order here is the wire order and must match DeserializeHeader exactly.
        /// SaveTime goes out as its tick count, and RoomType as a single byte, so a RoomType value
        /// must fit in 0–255.
        /// </summary>
        protected virtual void SerializeHeader(GameRecordHeader header, BinaryWriter writer) {
            writer.Write(header.UserName);
            writer.Write(header.AppVersion);
            writer.Write(header.GameVersion);
            writer.Write(header.SaveTime.Ticks);
            writer.Write(header.GameSign);
            writer.Write((byte)header.RoomType);
            writer.Write(header.ServerName);
            writer.Write(header.Multiply);
            writer.Write(header.Score);
            writer.Write(header.LengthSeconds);
        }

        /// <summary>
        /// Rebuilds the header in the same field order. SaveTime is rebuilt from raw ticks, so its
        /// DateTimeKind comes back as Unspecified.
        /// </summary>
        protected virtual GameRecordHeader DeserializeHeader(BinaryReader reader) {
            GameRecordHeader header = new GameRecordHeader();
            header.UserName = reader.ReadString();
            header.AppVersion = reader.ReadString();
            header.GameVersion = reader.ReadString();
            header.SaveTime = new DateTime(reader.ReadInt64());
            header.GameSign = reader.ReadString();
            header.RoomType = (RoomType) reader.ReadByte();
            header.ServerName = reader.ReadString();
            header.Multiply = reader.ReadInt64();
            header.Score = reader.ReadInt64();
            header.LengthSeconds = reader.ReadSingle();
            return header;
        }

        /// <summary>
        /// SeatIndex is stored in one byte, so only 0–255 round-trip; a seat index of 300 would
        /// read back as 44.
        /// </summary>
        protected virtual void SerializeRoomInfo(GameRecord record, BinaryWriter writer) {
            writer.Write(record.RoomName);
            writer.Write((byte)record.SeatIndex);
        }
        
        protected virtual void DeserializeRoomInfo(ref GameRecord record, BinaryReader reader) {
            record.RoomName = reader.ReadString();
            record.SeatIndex  = reader.ReadByte();
        }

        /// <summary>
        /// In the base format the body is just the message list. Derived serializers append their
        /// sections after it.
        /// </summary>
        protected virtual void SerializeBody(GameRecord record, BinaryWriter writer) {
            SerializeMessageList(record.Messages, writer);
        }

        protected virtual void DeserializeBody(ref GameRecord record, BinaryReader reader) {
            record.Messages = DeserializeMessageList(reader);
        }

        /// <summary>
        /// Writes an int32 count followed by each message, which is the exact framing
        /// DeserializeMessageList expects.
        /// </summary>
        protected void SerializeMessageList(List<Message> messages, BinaryWriter writer) {
            writer.Write(messages.Count);
            for (var i = 0; i < messages.Count; ++i) {
                var message = messages[i];
                SerializeMessage(message, writer);
            }
        }

        protected List<Message> DeserializeMessageList(BinaryReader reader) {
            // Each message takes at least 12 bytes: 8 for TimeTicks and 4 for its string count.
            // ReadCount uses that minimum to reject a count the remaining bytes cannot hold,
            // before the list is allocated.
            var messageCount = ReadCount(reader, sizeof(long) + sizeof(int));
            var messages = new List<Message>(messageCount);
            for (var i = 0; i < messageCount; ++i) {
                messages.Add(DeserializeMessage(reader));
            }
            return messages;
        }

        /// <summary>
        /// Message layout: int64 ticks, int32 string count, then each string with its length
        /// prefix.
        /// </summary>
        void SerializeMessage(Message m, BinaryWriter writer) {
            writer.Write(m.TimeTicks);
            writer.Write(m.Data.Count);
            for (int j = 0; j < m.Data.Count; j++) {
                writer.Write(m.Data[j]);
            }
        }

        Message DeserializeMessage(BinaryReader reader) {
            Message message = default(Message);
            message.TimeTicks = reader.ReadInt64();
            // Each string takes at least one byte for its length prefix, so 1 is the minimum item
            // size.
            var dataLength = ReadCount(reader, 1);
            var data = new List<string>(dataLength);
            for (int j = 0; j < dataLength; j++) {
                data.Add(reader.ReadString());
            }
            message.Data = data;
            return message;
        }

        /// <summary>
        /// Reads an int32 count and throws BadFormatException if it is negative. On a seekable
        /// stream it also throws when count * minItemSize exceeds the bytes left. The product is
        /// taken in long so a large count cannot wrap: 2,000,000,000 items of 12 bytes is
        /// 24,000,000,000. Example: 10 messages need 120 bytes, so with only 100 left the read
        /// fails before any list is sized. On a non-seekable stream only the sign check applies.
        /// </summary>
        static int ReadCount(BinaryReader reader, int minItemSize) {
            var count = reader.ReadInt32();
            if (count < 0) {
                throw new BadFormatException();
            }
            var baseStream = reader.BaseStream;
            if (baseStream.CanSeek && (long) count * minItemSize > baseStream.Length - baseStream.Position) {
                throw new BadFormatException();
            }
            return count;
        }
        
        /// <summary>
        /// UTF-8 is used for every reader and writer, so string length prefixes and bytes agree in
        /// both directions.
        /// </summary>
        protected Encoding GetEncoding() {
            return Encoding.UTF8;
        }
    }
}
