/*
 * Adds LitJson helpers: a key lookup that never throws, and unboxing of scalar JsonData values
 * into plain CLR objects.
 */
using System;
using LitJson;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.Pattern.Extends
{
    public static class LitJsonExtensions
    {
        /// <summary>
        /// Returns false when the key is absent, when the stored value is null, or when ContainsKey
        /// or the indexer throws; any exception is swallowed.
        /// </summary>
        public static bool TryGetValue(this JsonData jsonData, string key, out JsonData value)
        {
            try
            {
                if (!jsonData.ContainsKey(key))
                {
                    value = null;
                    return false;
                }
                value = jsonData[key];
                return !Equals(value, null);
            }
            catch
            {
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Unboxes according to the JsonType; objects, arrays and any other type return a fixed
        /// placeholder string instead of throwing.
        /// </summary>
        public static object GetRawData(this JsonData jsonData)
        {
            switch (jsonData.GetJsonType())
            {
                case JsonType.Boolean:
                    return (bool) jsonData;
                case JsonType.Double:
                    return (double) jsonData;
                case JsonType.Int:
                    return (int) jsonData;
                case JsonType.Long:
                    return (long) jsonData;
                case JsonType.String:
                    return (string) jsonData;
                default:
                    return "Uninitialized JsonData";
            }
        }
    }
}
