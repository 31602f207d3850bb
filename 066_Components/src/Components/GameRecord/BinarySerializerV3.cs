/*
 * Appends two sections to the body after the message list: a second list of user messages, and a
 * field value printed as Clojure text with pr-str and parsed back with Clj.Read. Reading stops
 * early if the body ends after the first list or after the second. In the first case user messages
 * come back as an empty list; in the second the field is left untouched.
 */
using System.IO;
using System.Collections.Generic;
using Nornerio.ClojureTool;

namespace Components.GameRecord {
    public class BinarySerializerV3 : BinarySerializerV2 {
        static readonly clojure.lang.IFn FPrStr = Clj.Var("clojure.core", "pr-str");

        protected override void SerializeBody(GameRecord record, BinaryWriter writer) {
            base.SerializeBody(record, writer);
            SerializeMessageList(record.UserMessages, writer);

            // A null field is written as an empty string, which the reader turns back into null.
            var fieldText = record.Field == null ? "" : ClojureObjectConverter.CastString(FPrStr.invoke(record.Field), null);
            writer.Write(fieldText);
        }

        protected override void DeserializeBody(ref GameRecord record, BinaryReader reader) {
            base.DeserializeBody(ref record, reader);
            if (reader.BaseStream.Position == reader.BaseStream.Length) {
                record.UserMessages = new List<Message>(0);
            } else {
                record.UserMessages = DeserializeMessageList(reader);
            }

            if (reader.BaseStream.Position != reader.BaseStream.Length) {
                var fieldText = reader.ReadString();
                record.Field = string.IsNullOrEmpty(fieldText) ? null : Clj.Read(fieldText);
            }
        }
    }
}
