/*
 * Extends the base format by appending a character snapshot to the room info section, after the
 * room name and seat index. The snapshot holds a name, currency values, sex, region, grade,
 * consortia name and an avatar made of mesh items, each written and read in one fixed order. Null
 * strings are written as empty strings because BinaryWriter.Write throws on null, so those fields
 * read back as empty rather than null.
 */
using Components.Avatar;
using GameBase;
using System.IO;

namespace Components.GameRecord {
    public class BinarySerializerV2 : BinarySerializer {
        /// <summary>
        /// Calls base first because the character follows the room name and seat index in the
        /// stream.
        /// </summary>
        protected override void DeserializeRoomInfo(ref GameRecord record, BinaryReader reader) {
            base.DeserializeRoomInfo(ref record, reader);
            record.Character = DeserializeCharacter(reader);
        }

        protected override void SerializeRoomInfo(GameRecord record, BinaryWriter writer) {
            base.SerializeRoomInfo(record, writer);
            SerializeCharacter(record.Character, writer);
        }

        void SerializeCharacter(CharacterSnapshot character, BinaryWriter writer) {
            writer.Write(character.m_Name);
            // An empty string fills this slot, and DeserializeCharacter reads and discards it, so
            // both sides must keep it for the later fields to line up.
            writer.Write(string.Empty);
            writer.Write(character.m_Chip);
            writer.Write(character.m_Gold);
            writer.Write(character.m_Coins);
            writer.Write((byte)character.AvatarSex);

            writer.Write(character.m_Region.regionID ?? string.Empty);
            writer.Write(character.m_Region.regionName ?? string.Empty);
            writer.Write(character.m_Grade.grade);
            writer.Write(character.m_Consortia.Name ?? string.Empty);

            SerializeAvatar(character.m_Avatar, writer);
        }

        /// <summary>
        /// Writes a count byte of 6 followed by six items in a fixed category order. The reader
        /// loops over that count, so the number must match the items actually written.
        /// </summary>
        void SerializeAvatar(AvatarItemSet items, BinaryWriter writer) {
            writer.Write((byte)6);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Cloth], writer);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Eyelashes], writer);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Eyes], writer);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Hair], writer);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Pants], writer);
            SerializeAvatarItem((AvatarMeshItem)items[AvatarCategory.Head], writer);
        }
        
        /// <summary>
        /// Item layout: category byte, mesh id, material id, character byte. Missing ids are
        /// written as empty strings.
        /// </summary>
        void SerializeAvatarItem(AvatarMeshItem item, BinaryWriter writer) {
            writer.Write((byte) item.category);
            writer.Write(item.meshId ?? string.Empty);
            writer.Write(item.matId ?? string.Empty);
            writer.Write((byte) item.character);
        }

        CharacterSnapshot DeserializeCharacter(BinaryReader reader) {
            CharacterSnapshot character = new CharacterSnapshot();
            character.m_Name = reader.ReadString();
            reader.ReadString();
            character.m_Chip = reader.ReadInt64();
            character.m_Gold = reader.ReadInt64();
            character.m_Coins = reader.ReadInt64();
            character.AvatarSex = (TSex)reader.ReadByte();

            character.m_Region = new TRegion();
            character.m_Region.regionID = reader.ReadString();
            character.m_Region.regionName = reader.ReadString();
            // Grade and consortia are fresh objects holding only the fields stored in the stream;
            // all their other members keep their defaults.
            character.m_Grade = new TGrade { grade = reader.ReadInt32() };
            character.m_Consortia = new TConsortiaInfo {
                Name = reader.ReadString(),
            };

            character.m_Avatar = DeserializeAvatar(reader);

            return character;
        }

        /// <summary>
        /// Reads as many items as the leading count byte gives (0 to 255) and passes each one to
        /// SetItem on a new set.
        /// </summary>
        AvatarItemSet DeserializeAvatar(BinaryReader reader) {
            byte length = reader.ReadByte();
            AvatarItemSet items = new AvatarItemSet();
            for (byte i = 0; i < length; i++) {
                items.SetItem(DeserializeAvatarItem(reader));
            }
            return items;
        }

        AvatarMeshItem DeserializeAvatarItem(BinaryReader reader) {
            // The object initializer below runs its reads top to bottom, matching the write order
            // of mesh id, material id and character.
            AvatarCategory category = (AvatarCategory)reader.ReadByte();

            return new AvatarMeshItem {
                category = category,
                meshId = reader.ReadString(),
                matId = reader.ReadString(),
                character = (AvatarCharacter)reader.ReadByte()
            };
        }
    }
}
