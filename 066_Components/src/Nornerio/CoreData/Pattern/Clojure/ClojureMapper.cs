/*
 * Converts a Clojure value into a LitJson JsonData tree and then parses that tree with
 * JsonSmartParser into the requested type. ToJsonData recurses through maps and sequences, and
 * KeyName turns keywords and symbols into strings.
 */
using System;
using System.Collections;
using clojure.lang;
using Components.Parsers.Json;
using LitJson;

namespace Nornerio.CoreData.Pattern.Clojure
{
    /// <summary>
    /// Reads Clojure data into C# types the way the JSON parser reads JSON: a map's keys
    /// (keywords as "ns/name") fill the [CommField] members, a keyword names an enum member.
    /// </summary>
    public static class ClojureMapper
    {
        public static T MapTo<T>(this object cljObj, Action<Exception, string, object, Type> onError = null)
        {
            try
            {
                return (T) JsonSmartParser.Parser.ParseWithType(ToJsonData(cljObj), typeof(T));
            }
            catch (Exception e) when (onError != null)
            {
                // The callback gets the exception, a null second argument, the original object and
                // the target type, and the exception is rethrown afterwards; with no callback it
                // simply propagates.
                onError(e, null, cljObj, typeof(T));
                throw;
            }
        }

        private static string KeyName(object key)
        {
            // For example, the keyword :user/name gives "user/name" and :id gives "id"; a
            // non-Named key uses ToString, and a null key stays null.
            return key is Named named
                ? (named.getNamespace() == null ? named.getName() : named.getNamespace() + "/" + named.getName())
                : key?.ToString();
        }

        private static JsonData ToJsonData(object o)
        {
            switch (o)
            {
                case null: return null;
                case string s: return new JsonData(s);
                case bool b: return new JsonData(b);
                case int i: return new JsonData(i);
                case long l: return new JsonData(l);
                // All floating and decimal values become double.
                case float _: case double _: case decimal _: return new JsonData(Convert.ToDouble(o));
                case Named _: return new JsonData(KeyName(o));
                // The remaining primitive types, such as byte, short or char, become Int64 because
                // int and long are matched above.
                case IConvertible c when o.GetType().IsPrimitive: return new JsonData(c.ToInt64(null));
                // Placed ahead of the IEnumerable case, so a map that is also enumerable still
                // becomes an object; string is matched earlier for the same reason.
                case IPersistentMap map:
                    var json = new JsonData();
                    json.SetJsonType(JsonType.Object);
                    for (var s = map.seq(); s != null; s = s.next())
                    {
                        var e = (IMapEntry) s.first();
                        // Two keys with the same name, such as :a/x and "a/x", collide, and the
                        // later one wins.
                        json[KeyName(e.key())] = ToJsonData(e.val());
                    }
                    return json;
                case IEnumerable items:
                    var array = new JsonData();
                    array.SetJsonType(JsonType.Array);
                    foreach (var item in items) array.Add(ToJsonData(item));
                    return array;
                // Any other type is sent as its ToString text.
                default: return new JsonData(o.ToString());
            }
        }
    }
}
