/*
 * Converts between EDN nodes and typed objects by reflection. ToObject dispatches on the node kind
 * and target type, sending vectors and sets to ToCollection and maps to ToInstance, which resolves
 * interfaces through ResolveType and fills each CommField member by recursing into ToObject. ToEdn
 * works the other way, writing CommField members as keyword-keyed maps through Keyword, the
 * inverse of KeyText. The class holds no state between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;

namespace Nornerio.Bamboo.Parsers.EdnParser
{
    /// <summary>
    /// Reads EDN text into typed objects: a map's keyword keys fill the fields and properties
    /// whose [CommField] key names them ("rtc/token" reads :rtc/token), an interface is resolved
    /// by its [IdMapper]s, and an enum value is the keyword of its member's CommField key or name.
    /// </summary>
    public class Parser : IEdnParser
    {
        public T Parse<T>(string str)
        {
            return Parse<T>(Edn.Parse(str));
        }

        public T Parse<T>(Edn edn)
        {
            // A null or ENull node read as a non-nullable value type yields that type's default,
            // so the cast does not fail; for example, Parse<int> of nil gives 0.
            return (T) ToObject(edn, typeof(T));
        }

        public bool TryParse<T>(string str, out T ret)
        {
            // Any failure, such as bad text, an unknown interface id or a numeric overflow,
            // returns false and leaves ret at its default.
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
        /// Writes the EDN text of the value, keyed the way Parse reads it.
        /// </summary>
        public bool TryToJson<T>(T ret, out string str)
        {
            try
            {
                str = ToEdn(ret).ToString();
                return true;
            }
            catch (Exception)
            {
                str = null;
                return false;
            }
        }

        private object ToObject(Edn edn, Type type)
        {
            // A target of type Edn or a subtype receives the raw node unconverted, so a member can
            // hold part of a message as unparsed EDN.
            if (typeof(Edn).IsAssignableFrom(type))
                return edn;
            var nullable = Nullable.GetUnderlyingType(type);
            if (edn == null || edn.Equals(Edn.ENull))
                return type.IsValueType && nullable == null ? Activator.CreateInstance(type) : null;
            type = nullable ?? type;
            switch (edn)
            {
                // Case order matters: each guarded case comes before its unguarded fallback, so an
                // integer becomes an enum member, or stays as read for object, before
                // Convert.ChangeType takes it.
                case Edn.EString s when type == typeof(string) || type == typeof(object):
                    return s.Item;
                case Edn.EKeyword k when type == typeof(string):
                    return KeyText(k.Item);
                case Edn.EKeyword k when type.IsEnum:
                    return ToEnum(KeyText(k.Item), type);
                case Edn.EString s when type.IsEnum:
                    return ToEnum(s.Item, type);
                case Edn.EInteger i when type.IsEnum:
                    return Enum.ToObject(type, i.Item);
                case Edn.EInteger i when type == typeof(object):
                    return i.Item;
                case Edn.EInteger i:
                    // ChangeType throws OverflowException when the value does not fit, for example
                    // 3000000000 into int.
                    return Convert.ChangeType(i.Item, type);
                case Edn.EFloat f when type == typeof(object):
                    return f.Item;
                case Edn.EFloat f:
                    return Convert.ChangeType(f.Item, type);
                case Edn.EBool b:
                    return b.Item;
                case Edn.EUuid u when type == typeof(string):
                    return u.Item.ToString("D");
                case Edn.EUuid u:
                    return u.Item;
                case Edn.EVector v:
                    return ToCollection(v.Item, type);
                case Edn.ESet st:
                    return ToCollection(st.Item, type);
                case Edn.EMap m:
                    return ToInstance(m, type);
            }
            // Reached on mismatches such as a string read into int or a keyword read into object.
            throw new InvalidCastException($"EDN {edn} cannot be read as {type}");
        }

        private static string KeyText(Keyword keyword)
        {
            // For example, :rtc/token gives "rtc/token" and :style gives "style".
            return keyword.Namespace == null ? keyword.Name : keyword.Namespace.Value + "/" + keyword.Name;
        }

        private static object ToEnum(string key, Type type)
        {
            FieldInfo unknown = null;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var comm = field.GetCustomAttribute<CommFieldAttribute>();
                // A member with a CommField matches only by its bound key, never by its C# name; a
                // member without one matches only by its exact name.
                if (comm != null ? comm.GetBindName() == key : field.Name == key)
                    return field.GetValue(null);
                if (field.IsDefined(typeof(UnknownFieldAttribute)))
                    unknown = field;
            }
            // A value the enum does not know is its [UnknownField] member, when it has one.
            if (unknown != null && !Enum.TryParse(type, key, true, out _))
                return unknown.GetValue(null);
            // Reached when the name parses or when there is no UnknownField member: Enum.Parse
            // ignores case and accepts numbers, so "play" gives RecordHyperlink.Action.Play and
            // "3" gives Delete, while an unmatched key throws ArgumentException.
            return Enum.Parse(type, key, true);
        }

        private object ToCollection(Edn[] items, Type type)
        {
            // A tuple takes the vector's items in order, each read as its own type (a batch's answers).
            if (typeof(System.Runtime.CompilerServices.ITuple).IsAssignableFrom(type))
                return Activator.CreateInstance(type, type.GetGenericArguments().Select((t, i) => ToObject(items[i], t)).ToArray());
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (var i = 0; i < items.Length; i++)
                    array.SetValue(ToObject(items[i], type.GetElementType()), i);
                return array;
            }
            var elementType = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
            var list = (IList) Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
            foreach (var item in items)
                list.Add(ToObject(item, elementType));
            // A target that the List satisfies, such as List<T>, IList<T> or IEnumerable<T>,
            // receives the list directly; others, such as HashSet<T>, are built by passing the
            // list to their constructor.
            if (type.IsInstanceOfType(list))
                return list;
            return Activator.CreateInstance(type, list);
        }

        private object ToInstance(Edn.EMap map, Type type)
        {
            // Only the exact Dictionary<,> type or object takes the raw map path; keys and values
            // are each read as the dictionary's type arguments.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>)
                || type == typeof(object))
            {
                var args = type == typeof(object) ? new[] { typeof(object), typeof(object) } : type.GetGenericArguments();
                var dict = (IDictionary) Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(args));
                foreach (var pair in map.Item)
                    dict[ToObject(pair.Item1, args[0])] = ToObject(pair.Item2, args[1]);
                return dict;
            }
            var values = new Dictionary<string, Edn>();
            foreach (var pair in map.Item)
            {
                // Both keyword and string keys are accepted and other keys are dropped; if :a and
                // "a" both occur, one overwrites the other.
                var key = pair.Item1 is Edn.EKeyword k ? KeyText(k.Item) : (pair.Item1 as Edn.EString)?.Item;
                if (key != null) values[key] = pair.Item2;
            }
            if (type.IsInterface || type.IsAbstract)
                type = ResolveType(values, type);
            // Passing true allows a non-public parameterless constructor; the constructor runs, so
            // a hyperlink's Type is set before its members are filled.
            var instance = Activator.CreateInstance(type, true);
            foreach (var member in type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var comm = member.GetCustomAttribute<CommFieldAttribute>();
                if (comm == null) continue;
                var found = values.TryGetValue(comm.GetBindName(), out var value);
                // An absent key with no default leaves the member as the constructor set it, while
                // a key present with nil overwrites it with null or the type default.
                if (!found && comm.GetDefaultValue() == null) continue;
                switch (member)
                {
                    case FieldInfo field:
                        field.SetValue(instance, found ? ToObject(value, field.FieldType) : comm.GetDefaultValue());
                        break;
                    case PropertyInfo property when property.CanWrite:
                        property.SetValue(instance, found ? ToObject(value, property.PropertyType) : comm.GetDefaultValue());
                        break;
                }
            }
            return instance;
        }

        private static Type ResolveType(Dictionary<string, Edn> values, Type type)
        {
            // Mappers are tried in ascending GetPriority order; a mapper is skipped when its id
            // key is absent, is neither a keyword nor a string, or maps to no type.
            foreach (var mapper in type.GetCustomAttributes(true).OfType<IInterfaceMapper>().OrderBy(m => m.GetPriority()))
            {
                if (!values.TryGetValue(mapper.GetIdField(), out var id)) continue;
                var text = id is Edn.EKeyword k ? KeyText(k.Item) : (id as Edn.EString)?.Item;
                var target = text == null ? null : mapper.GetExpectedType(text);
                if (target != null) return target;
            }
            throw new InvalidCastException($"No type for {type} in {string.Join(", ", values.Keys)}");
        }

        private static Edn ToEdn(object value)
        {
            switch (value)
            {
                case null: return Edn.ENull;
                // Order matters: Edn passes through, string comes before IEnumerable so it is not
                // written as a vector of chars, and bool comes before the primitive case so true
                // does not become 1.
                case Edn e: return e;
                case string s: return Edn.NewEString(s);
                case bool b: return Edn.NewEBool(b);
                case Guid g: return Edn.NewEUuid(g);
                case Enum e:
                    var comm = e.GetType().GetField(e.ToString())?.GetCustomAttribute<CommFieldAttribute>();
                    // Writes the member's CommField key, or else its name, and ToEnum reads either
                    // back: Action.Play gives :record.action/play and PlayGalleryInline gives
                    // :PlayGalleryInline.
                    return Keyword(comm != null ? comm.GetBindName() : e.ToString());
                case float _: case double _: case decimal _:
                    return Edn.NewEFloat(Convert.ToDouble(value));
                case IConvertible c when value.GetType().IsPrimitive:
                    // Every other primitive, such as int, long, byte or char, is widened to Int64;
                    // a ulong above long.MaxValue throws.
                    return Edn.NewEInteger(c.ToInt64(null));
                case IDictionary d:
                    return Edn.MapOf(d.Keys.Cast<object>().Select(k => Tuple.Create(ToEdn(k), ToEdn(d[k]))).ToArray());
                case IEnumerable items:
                    return Edn.VecOf(items.Cast<object>().Select(ToEdn).ToArray());
            }
            var pairs = new List<Tuple<Edn, Edn>>();
            foreach (var member in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var comm = member.GetCustomAttribute<CommFieldAttribute>();
                if (comm == null) continue;
                // Null members are written too, as ENull, which ToObject reads back as null or the
                // type default.
                var v = member is FieldInfo f ? f.GetValue(value) : (member as PropertyInfo)?.GetValue(value);
                pairs.Add(Tuple.Create(Keyword(comm.GetBindName()), ToEdn(v)));
            }
            return Edn.MapOf(pairs.ToArray());
        }

        private static Edn Keyword(string key)
        {
            var slash = key.IndexOf('/');
            // Splits at the first slash: "rtc/open-mic?" gives :rtc/open-mic?,
            // "record.action/play" keeps "record.action" as the namespace, and "style" gets no
            // namespace.
            return slash < 0 ? Edn.Kw(null, key) : Edn.Kw(key.Substring(0, slash), key.Substring(slash + 1));
        }
    }
}
