/*
 * Builds pull vectors of Edn keywords and nested maps from fields and properties that carry
 * IBindInfo attributes. Build hands off to GeneratePullStr, which first checks for a custom
 * builder registered for the type. If there is none, it reads the type's members through
 * BindInfoCache. Each simple member becomes a keyword, and each complex member becomes a map from
 * its keyword to the recursively built vector of the member's type. When asked, the entries of the
 * base-type chain are appended. Two caches persist across calls: member metadata cached by Type,
 * and generated entries cached by type, group and base-type flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Zalnotia;
using FSharpOption = Microsoft.FSharp.Core.FSharpOption<string>;

namespace Nornerio.CoreData.Pattern.Extends
{
    public class PullBuilder
    {
        /// <summary>
        /// Receives the requested pull group and returns entries that replace reflective generation
        /// for that type.
        /// </summary>
        public delegate Edn[] TypePullBuilder(PullGroup pullGroups);

        private static readonly Type stringType = typeof(string);
        /// <summary>
        /// Keyed by exact Type and checked before any caching, so a custom builder also takes
        /// effect when its type appears as a nested member or as a base type; its result is never
        /// cached.
        /// </summary>
        private readonly Dictionary<Type, TypePullBuilder> customBuilders = new Dictionary<Type, TypePullBuilder>();

        private readonly Dictionary<string, TypeData> typeCache = new Dictionary<string, TypeData>();

        private readonly BindInfoCache bindCache = new BindInfoCache();

        public void RegisterCustomBuilder<T>(TypePullBuilder builder)
        {
            customBuilders[typeof(T)] = builder;
        }

        /// <summary>
        /// Primitives, enums, string, decimal, DateTime, Guid and nullable forms of these count as
        /// simple, so int? is simple; every other type becomes a nested map.
        /// </summary>
        private bool IsSimpleType(Type tp)
        {
            return tp.IsPrimitive || tp.IsEnum
                                    || tp == stringType
                                    || tp == typeof(decimal) || tp == typeof(DateTime) || tp == typeof(Guid)
                                    || (Nullable.GetUnderlyingType(tp) != null && IsSimpleType(Nullable.GetUnderlyingType(tp)));
        }

        private Edn[] GeneratePullStr(Type type, bool containBaseType, PullGroup pullGroup = PullGroup.All)
        {
            if (customBuilders.TryGetValue(type, out var builder))
            {
                return builder(pullGroup);
            }

            // The cache key joins the type name with the group and the base-type flag, so each
            // combination gets its own entry.
            var fullName = type.FullName + pullGroup.ToString() + containBaseType.ToString();
            // The entry is added before it is filled. A member whose type leads back to the same
            // cache key therefore hits the cache instead of recursing without end, and it gets
            // only the entries collected so far, which are the simple fields.
            if (!typeCache.TryGetValue(fullName, out var data))
            {
                data = new TypeData();
                typeCache.Add(fullName, data);
                var bindInfos = bindCache.Get(type);

                // HasFlag keeps a member only when every bit of the member's group is set in the
                // requested group; a member whose group is zero is always kept.
                var simpleFields = bindInfos.Where(f => IsSimpleType(f.Type))
                    .Where(f => pullGroup.HasFlag(f.PullGroup))
                    .Select(f => BindNameToEKeyword(f.Name));
                data.FieldsInfo.AddRange(simpleFields);

                // Array members are already reduced to their element type by BindInfoCache, so
                // they recurse into that type. A member whose nested vector comes out empty is
                // dropped; otherwise it becomes {keyword [entries]}.
                var objFields = bindInfos.Where(f => !IsSimpleType(f.Type))
                    .Where(f => pullGroup.HasFlag(f.PullGroup))
                    .Select(f => (f.Field, BindNameToEKeyword(f.Name), Edn.VecOf(GeneratePullStr(f.Type, containBaseType, pullGroup))))
                    .Where(p => (p.Item3 as Edn.EVector).Item.Length != 0)
                    .Select(f => Edn.MapOf(Tuple.Create(f.Item2, f.Item3)));
                data.FieldsInfo.AddRange(objFields);
            }

            IEnumerable<Edn> baseTypeFieldsInfo;
            // Base-type entries are not stored under this type's cache key; they come from the
            // base type's own call on every request, and the recursion stops where BaseType is
            // null.
            if (!containBaseType || type.BaseType == null)
            {
                baseTypeFieldsInfo = Enumerable.Empty<Edn>();
            }
            else
            {
                baseTypeFieldsInfo = GeneratePullStr(type.BaseType, containBaseType, pullGroup);
            }

            // The type's own entries come first, followed by those of its base types.
            return data
                .FieldsInfo
                .Concat(baseTypeFieldsInfo)
                .ToArray();
        }

        public Edn[] Build<T>(bool containBaseType, PullGroup pullGroup = PullGroup.All)
        {
            return GeneratePullStr(typeof(T), containBaseType, pullGroup);
        }

        public Edn[] BuildSimpleFields<T>()
        {
            return bindCache.Get(typeof(T))
                .Where(f => IsSimpleType(f.Type))
                .Select(f => BindNameToEKeyword(f.Name))
                .ToArray();
        }

        /// <summary>
        /// "game/type" becomes a keyword with namespace "game" and name "type"; a name without a
        /// slash gets no namespace, and a name with two or more slashes throws ArgumentException.
        /// </summary>
        public static Edn BindNameToEKeyword(string bindName)
        {
            var fieldArr = bindName.Substring(0).Split('/');
            switch (fieldArr.Length)
            {
                case 1:
                    return Edn.NewEKeyword(new Keyword(FSharpOption.None, fieldArr[0]));
                case 2:
                    return Edn.NewEKeyword(new Keyword(fieldArr[0], fieldArr[1]));
                default:
                    throw new ArgumentException("bindName - " + bindName);
            }
        }

        private class TypeData
        {
            public List<Edn> FieldsInfo = new List<Edn>();
        }

        private class BindInfoCache
        {
            private readonly Dictionary<Type, BindInfo[]> cache = new Dictionary<Type, BindInfo[]>();
            private static readonly Type bindInfoAttrType = typeof(IBindInfo);

            /// <summary>
            /// Only instance fields and properties, public or non-public, that are declared
            /// directly on the type are read; inherited members come from the base-type recursion.
            /// Only the first IBindInfo attribute is used, and it is also expected to be a
            /// CommFieldAttribute because its pull group is read through that cast.
            /// </summary>
            public BindInfo[] Get(Type type)
            {
                if (!cache.TryGetValue(type, out var ret))
                {
                    ret = type.GetMembers(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                        .Where(t => t.DeclaringType == type && (t is FieldInfo || t is PropertyInfo))
                        .Select(f => (f, d: f.GetCustomAttributes(bindInfoAttrType, false)))
                        .Where(f => f.d.Length != 0)
                        .Select(f =>
                        {
                            var memberType = (f.f as FieldInfo)?.FieldType ?? (f.f as PropertyInfo)?.PropertyType;
                            return (memberType, name: f.f.Name, bindName: (f.d[0] as IBindInfo).GetBindName(), group: (f.d[0] as CommFieldAttribute).GetPullGroup());
                        })
                        .Select(f => new BindInfo(f.memberType.IsArray ? f.memberType.GetElementType() : f.memberType, f.bindName, f.name, f.group))
                        .ToArray();
                    cache.Add(type, ret);
                }

                return ret;
            }
        }

        private class BindInfo
        {
            public readonly Type Type;
            public readonly string Name;
            public readonly string Field;
            public readonly PullGroup PullGroup;

            public BindInfo(Type type, string name, string field, PullGroup pullGroup)
            {
                Type = type;
                Name = name;
                Field = field;
                PullGroup = pullGroup;
            }
        }
    }
}
