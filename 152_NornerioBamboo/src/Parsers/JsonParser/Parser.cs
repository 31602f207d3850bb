/*
 * Maps LitJson trees to typed .NET values by reflection and writes them back. ParseWithType is the
 * hub: it tries a custom parser for the exact requested type, unwraps Nullable, then dispatches to
 * ToEnum, a scalar conversion, ToCollection or ToInstance, which call it again for every element
 * and member. ToJsonData walks the other way. The lock-guarded custom parser table is the only
 * shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;

namespace Nornerio.Bamboo.Parsers.JsonParser
{
    /// <summary>
    /// Reads JSON into typed objects: an object's keys fill the fields and properties whose
    /// [CommField] key names them (a public field without one by its name), an enum value is its
    /// member's CommField key or name, and a type with a registered custom parser is read by that
    /// parser.
    /// </summary>
    public class Parser : IJsonParser
    {
        /// <summary>
        /// The parser gets this instance so it can call Parse for nested values.
        /// </summary>
        public delegate T ParserDelegate<T>(Parser parser, JsonData data);

        /// <summary>
        /// Looked up before Nullable is unwrapped, so a parser registered for int is not used for
        /// int?.
        /// </summary>
        private readonly Dictionary<Type, Func<JsonData, object>> _customParsers = new Dictionary<Type, Func<JsonData, object>>();

        public void RegisterCustomParser<T>(ParserDelegate<T> parser)
        {
            // A second registration for the same T replaces the first.
            lock (_customParsers)
                _customParsers[typeof(T)] = data => parser(this, data);
        }

        public object ParseWithType(JsonData jsonData, Type type)
        {
            // A JSON null gives default for a non-nullable value type (int gives 0) and null
            // otherwise, with no custom parser consulted.
            if (jsonData == null)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            Func<JsonData, object> custom;
            lock (_customParsers)
                _customParsers.TryGetValue(type, out custom);
            if (custom != null)
                return custom(jsonData);
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(JsonData))
                return jsonData;
            if (type.IsEnum)
                return jsonData.IsString ? ToEnum((string) jsonData, type) : Enum.ToObject(type, (long) jsonData);
            if (jsonData.IsString || jsonData.IsBoolean || jsonData.IsInt || jsonData.IsLong || jsonData.IsDouble)
            {
                var raw = jsonData.GetRawData();
                // Scalars pass through when they already fit; otherwise a JSON 3 read as double
                // becomes 3.0 and "12" read as int becomes 12, and an impossible conversion
                // throws.
                return type == typeof(object) || type.IsInstanceOfType(raw) ? raw : Convert.ChangeType(raw, type);
            }
            if (jsonData.IsArray)
                return ToCollection(jsonData, type);
            return ToInstance(jsonData, type);
        }

        public T Parse<T>(JsonData jsonData)
        {
            return (T) ParseWithType(jsonData, typeof(T));
        }

        public T Parse<T>(string str)
        {
            // Read as a string, the text is the value (a task query's JSON, the local event system's EDN).
            if (typeof(T) == typeof(string)) return (T)(object)str;
            return Parse<T>(JsonMapper.ToObject(str));
        }

        public bool TryParse<T>(JsonData jsonData, out T ret)
        {
            // Any exception, custom parsers included, becomes false with ret set to default.
            try
            {
                ret = Parse<T>(jsonData);
                return true;
            }
            catch (Exception)
            {
                ret = default;
                return false;
            }
        }

        public bool TryParse<T>(string str, out T ret)
        {
            try
            {
                ret = Parse<T>(str);
                return true;
            }
            catch (Exception)
            {
                ret = default;
                return false;
            }
        }

        /// <summary>
        /// Writes the JSON text of the value, keyed the way Parse reads it.
        /// </summary>
        public bool TryToJson<T>(T ret, out string str)
        {
            try
            {
                // A null value gives the text null.
                str = ToJsonData(ret)?.ToJson() ?? "null";
                return true;
            }
            catch (Exception)
            {
                str = null;
                return false;
            }
        }

        /// <summary>
        /// Members are tried in declaration order; one with a CommField matches only its key, never
        /// its name.
        /// </summary>
        private static object ToEnum(string key, Type type)
        {
            FieldInfo unknown = null;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var comm = field.GetCustomAttribute<CommFieldAttribute>();
                if (comm != null ? comm.GetBindName() == key : field.Name == key)
                    return field.GetValue(null);
                if (field.IsDefined(typeof(UnknownFieldAttribute)))
                    unknown = field;
            }
            // A value the enum does not know is its [UnknownField] member, when it has one.
            if (unknown != null && !Enum.TryParse(type, key, true, out _))
                return unknown.GetValue(null);
            // The fallback parses names ignoring case, so "red" finds Red, and without an
            // [UnknownField] member an unknown name throws.
            return Enum.Parse(type, key, true);
        }

        private object ToCollection(JsonData jsonData, Type type)
        {
            // List<int> gives int and HashSet<string> gives string; a non-generic type gets
            // object.
            var elementType = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
            var list = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            for (var i = 0; i < jsonData.Count; i++)
                list.Add(ParseWithType(jsonData[i], elementType));
            if (type.IsArray)
            {
                var array = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            // When the gathered List fits the target, as for IList<T>, it is returned; otherwise a
            // constructor taking one collection builds the type, as for HashSet<string>, and a
            // type without one throws.
            return type.IsInstanceOfType(list) ? list : Activator.CreateInstance(type, list);
        }

        private object ToInstance(JsonData jsonData, Type type)
        {
            // Keys always stay the JSON property names as strings; for object the values are
            // object too, so a nested object becomes another dictionary and an array a
            // List<object>.
            if (type == typeof(object) || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var valueType = type == typeof(object) ? typeof(object) : type.GetGenericArguments()[1];
                var dict = (IDictionary) Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(typeof(string), valueType));
                foreach (var key in jsonData.Keys)
                    dict[key] = ParseWithType(jsonData[key], valueType);
                return dict;
            }
            // A non-public parameterless constructor is allowed.
            var instance = Activator.CreateInstance(type, true);
            foreach (var member in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var comm = member.GetCustomAttribute<CommFieldAttribute>();
                // A public field without [CommField] is keyed by its name.
                if (comm == null && !(member is FieldInfo { IsPublic: true })) continue;
                var found = jsonData.TryGetValue(comm != null ? comm.GetBindName() : member.Name, out var value);
                // A missing key leaves the constructor's value unless the CommField default is
                // non-null; that default is assigned as is, without parsing.
                if (!found && comm?.GetDefaultValue() == null) continue;
                switch (member)
                {
                    case FieldInfo field:
                        field.SetValue(instance, found ? ParseWithType(value, field.FieldType) : comm.GetDefaultValue());
                        break;
                    // Read-only properties, and members that are neither field nor property, are
                    // skipped without error.
                    case PropertyInfo property when property.CanWrite:
                        property.SetValue(instance, found ? ParseWithType(value, property.PropertyType) : comm.GetDefaultValue());
                        break;
                }
            }
            return instance;
        }

        private static JsonData ToJsonData(object value)
        {
            // string and IDictionary must precede IEnumerable because both are enumerable.
            switch (value)
            {
                case null: return null;
                case JsonData data: return data;
                case string s: return new JsonData(s);
                case bool b: return new JsonData(b);
                case Enum e:
                    var comm = e.GetType().GetField(e.ToString())?.GetCustomAttribute<CommFieldAttribute>();
                    return new JsonData(comm != null ? comm.GetBindName() : e.ToString());
                case int i: return new JsonData(i);
                case float _: case double _: case decimal _: return new JsonData(Convert.ToDouble(value));
                // Other primitives become longs: a char 'A' writes 65, and a ulong above
                // long.MaxValue throws, which TryToJson reports as false.
                case IConvertible c when value.GetType().IsPrimitive: return new JsonData(c.ToInt64(null));
                case IDictionary d:
                    var map = new JsonData();
                    map.SetJsonType(JsonType.Object);
                    foreach (DictionaryEntry entry in d) map[entry.Key.ToString()] = ToJsonData(entry.Value);
                    return map;
                case IEnumerable items:
                    var array = new JsonData();
                    array.SetJsonType(JsonType.Array);
                    foreach (var item in items) array.Add(ToJsonData(item));
                    return array;
            }
            // Other objects write only their [CommField] fields and properties, so a public field
            // without the attribute, which Parse would read by name, is not written.
            var json = new JsonData();
            json.SetJsonType(JsonType.Object);
            foreach (var member in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var comm = member.GetCustomAttribute<CommFieldAttribute>();
                if (comm == null) continue;
                json[comm.GetBindName()] = ToJsonData(member is FieldInfo f ? f.GetValue(value) : (member as PropertyInfo)?.GetValue(value));
            }
            return json;
        }
    }
}
