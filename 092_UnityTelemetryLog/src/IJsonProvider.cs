using System.Collections.Generic;

namespace UnityTelemetry.Log
{
    /// <summary>
    /// Provides JSON serialisation for log entries, keeping the payload
    /// format pluggable.
    /// </summary>
    public interface IJsonProvider
    {
        /// <summary>Serialises a log entry's fields to a JSON string.</summary>
        string Serialize(IReadOnlyDictionary<string, string> fields);

        /// <summary>Deserialises a JSON string back into a field dictionary.</summary>
        IReadOnlyDictionary<string, string> Deserialize(string json);
    }
}
