/*
 * Writes a GameRecord to a stream and reads back either a whole record or just its header.
 */
using System.IO;

namespace Components.GameRecord
{
	public interface ISerializer
	{
		void Serialize(GameRecord file, Stream stream);

		GameRecord Deserialize(Stream stream);

		GameRecordHeader DeserializeHeader(Stream stream);
	}

}
