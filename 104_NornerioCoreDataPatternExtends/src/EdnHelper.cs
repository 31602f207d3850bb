/*
 * Builds Edn values such as keywords, vectors, maps, strings and UUIDs from plain strings and
 * Guids, and forwards pull-pattern requests to one static PullBuilder. Keyword strings are split
 * on '/' into a namespace part and a name part. Vectors drop null entries. Maps are built from
 * Pair tuples. Because the PullBuilder is a single static instance, a builder registered through
 * RegisterCustomPullBuilder applies to every later GeneratePull call, and its caches last for the
 * life of the process.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LitJson;
using Zalnotia;
using FSharpOption = Microsoft.FSharp.Core.FSharpOption<string>;

namespace Nornerio.CoreData.Pattern.Extends
{
    public static class EdnHelper
    {
        private static readonly PullBuilder sPullBuilder = new PullBuilder();

        #region Basic

        /// <summary>
        /// "user/name" becomes Kw("user", "name") and "name" becomes Kw(null, "name"); with more
        /// than one slash only the first two segments are used, so "a/b/c" yields Kw("a", "b").
        /// </summary>
        public static Edn ParseKw(string keyword)
        {
            var f = keyword.Split('/');
            return f.Length <= 1
                ? Edn.Kw(null, keyword)
                : Edn.Kw(f[0], f[1]);
        }

        [ExcludeFromCodeCoverage]
        public static Edn ToKw(this string keyword)
        {
            return ParseKw(keyword);
        }

        [ExcludeFromCodeCoverage]
        public static Edn WrapVec(this Edn element)
        {
            return Edn.VecOf(element);
        }

        [ExcludeFromCodeCoverage]
        public static Edn SmartVec(params Edn[] elements)
        {
            return Edn.VecOf(elements);
        }

        [ExcludeFromCodeCoverage]
        public static Edn ToEString(this string str)
        {
            return Edn.NewEString(str);
        }

        [ExcludeFromCodeCoverage]
        public static Edn ToEUUID(this string str)
        {
            return Edn.NewEUuid(Guid.Parse(str));
        }

        #endregion

        #region Vector

        public static Edn KwVector(params string[] keywords)
        {
            return Vector(keywords.Select(ParseKw).ToArray());
        }

        /// <summary>
        /// Parsed keywords come first and the extra values follow in their given order; any null
        /// among them is dropped by Vector.
        /// </summary>
        public static Edn KwVector(string[] keywords, params Edn[] others)
        {
            return Vector(keywords.Select(ParseKw).Concat(others).ToArray());
        }

        /// <summary>
        /// Null entries are filtered out before the vector is built, so Vector(a, null, b) produces
        /// [a b].
        /// </summary>
        public static Edn Vector(params Edn[] items)
        {
            return Edn.VecOf(Array.FindAll(items, i => !Equals(i, null)));
        }

        #endregion

        #region Map

        public static Pair Pair(Edn item1, Edn item2)
        {
            return new Pair(item1, item2);
        }

        public static Pair KwPair(string key, Edn item2)
        {
            return Pair(ParseKw(key), item2);
        }

        public static Pair KwStrPair(string key, string value)
        {
            return Pair(ParseKw(key), Edn.NewEString(value));
        }

        public static Pair KwUuidPair(string key, Guid value)
        {
            return Pair(ParseKw(key), Edn.NewEUuid(value));
        }

        /// <summary>
        /// Guid.Parse throws FormatException when guidStr is not a valid GUID.
        /// </summary>
        public static Pair KwUuidPair(string key, string guidStr)
        {
            return KwUuidPair(key, Guid.Parse(guidStr));
        }

        public static Pair KwKwPair(string key, string value)
        {
            return Pair(ParseKw(key), ParseKw(value));
        }

        public static Edn KwMap(string key, Edn value)
        {
            return Map(KwPair(key, value));
        }

        /// <summary>
        /// Builds a map with exactly one entry.
        /// </summary>
        public static Edn Map(Pair pair)
        {
            if (pair == null) throw new ArgumentNullException("pair");
            return Edn.MapOf(pair);
        }

        #endregion

        #region other

        /// <summary>
        /// Flattens one level: the elements of each EVector argument are spliced in and other
        /// values are kept as they are, so UnpackVec([a b], c) gives a, b, c; vectors nested inside
        /// those vectors stay intact.
        /// </summary>
        public static Edn[] UnpackVec(params Edn[] edns)
        {
            return edns.SelectMany(edn =>
            {
                var eVector = edn as Edn.EVector;
                return eVector == null ? new[] {edn} : eVector.Item;
            }).ToArray();
        }

        #endregion

        #region PullBuilding

        /// <summary>
        /// Only the simple-typed members declared on T itself are included; pull groups, base
        /// types, nested objects and custom builders are all ignored.
        /// </summary>
        public static Edn GeneratePullStrForSimpleFields<T>()
        {
            return Edn.VecOf(sPullBuilder.BuildSimpleFields<T>());
        }

        public static Edn GeneratePullStr<T>(bool containBaseType)
        {
            return GeneratePullStr<T>(containBaseType, PullGroup.All);
        }

        public static Edn GeneratePullStr<T>(bool containBaseType, PullGroup pullGroup)
        {
            return Edn.VecOf(GeneratePullVec<T>(containBaseType, pullGroup));
        }

        /// <summary>
        /// Returns the bare array, so a caller can concatenate the entries of several types before
        /// wrapping them in one vector.
        /// </summary>
        public static Edn[] GeneratePullVec<T>(bool containBaseType, PullGroup pullGroup = PullGroup.All)
        {
            return sPullBuilder.Build<T>(containBaseType, pullGroup);
        }

        /// <summary>
        /// Replaces any builder already registered for T.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static void RegisterCustomPullBuilder<T>(PullBuilder.TypePullBuilder builder)
        {
            sPullBuilder.RegisterCustomBuilder<T>(builder);
        }

        #endregion
    }

    /// <summary>
    /// A key/value tuple that EdnHelper.Map passes to Edn.MapOf as a single map entry.
    /// </summary>
    public class Pair : Tuple<Edn, Edn>
    {
        public Pair(Edn item1, Edn item2) : base(item1, item2)
        {
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", Item1, Item2);
        }

        /// <summary>
        /// Returns the key followed by the value.
        /// </summary>
        public Edn[] Unpack()
        {
            return new[] {Item1, Item2};
        }
    }
}
