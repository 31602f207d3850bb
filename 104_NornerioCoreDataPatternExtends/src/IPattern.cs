/*
 * Defines the parser contracts. IParser gives Try-style string parsing and serialization,
 * IJsonParser adds LitJson input including the ParseWithType call the interface-resolving parsers
 * use, and IEdnParser reads Edn.
 */
using LitJson;
using System;

namespace Nornerio.CoreData.Pattern.Extends
{
    public interface IEdnParser : IParser
    {
        T Parse<T>(Zalnotia.Edn edn);
    }

    public interface IJsonParser : IParser
    {
        object ParseWithType(JsonData jsonData, Type type);
        [Obsolete]
        bool TryParse<T>(JsonData jsonData, out T ret);
        [Obsolete]
        T Parse<T>(JsonData jsonData);
        [Obsolete]
        T Parse<T>(string str);
    }

    public interface IParser
    {
        bool TryParse<T>(String str, out T ret);
        bool TryToJson<T>(T ret,out String str);
    }
}
