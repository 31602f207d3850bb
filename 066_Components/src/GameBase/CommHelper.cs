/*
 * Links message types to the header string in their CommHeader attribute and uses it in both
 * directions. Assemble puts a request's header in front of its fields, and Parse creates a
 * response object and lets it read the field list. Headers that are found are cached per Type in
 * _mapTypeHeaders. ForeachResponse visits the public nested types of T that are responses and
 * carry a header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GameBase
{
    /// <summary>
    /// Attach it to CommMessage class and a message header is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class CommHeaderAttribute : Attribute
    {
        public string header;

        public CommHeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    public static class CommHelper
    {
        /// <summary>
        /// Holds only types that had the attribute. Types without one are not stored, so each
        /// lookup for them uses reflection again.
        /// </summary>
        static Dictionary<Type, string?>? _mapTypeHeaders = new Dictionary<Type, string?>();

        public static void ForeachResponse<T>(Action<Type> callback)
        {
            var tSource = typeof(T);
            // Only directly nested public types are visited. Interfaces, types that are not
            // IResponse and types with a missing or empty header are skipped.
            var nestTypes = tSource.GetNestedTypes(BindingFlags.Public);
            foreach (var type in nestTypes)
            {
                if (type.IsInterface)
                {
                    continue;
                }

                if (!typeof(IResponse).IsAssignableFrom(type))
                {
                    continue;
                }

                var header = FetchHeader(type);
                if (string.IsNullOrEmpty(header))
                {
                    continue;
                }

                callback(type);
            }
        }

        public static string? FetchHeader<T>()
        {
            return FetchHeader(typeof(T));
        }

        public static string? FetchHeader(Type type)
        {
            if (_mapTypeHeaders != null && _mapTypeHeaders.TryGetValue(type, out var ret))
            {
                return ret;
            }
            else
            {
                // Inherited attributes count too, and only the first one found is used.
                var attributes = type.GetCustomAttributes(typeof(CommHeaderAttribute), true);
                if (attributes.Length == 0)
                {
                    return null;
                }

                ret = ((CommHeaderAttribute) attributes[0]).header;

                _mapTypeHeaders![type] = ret;
                return ret;
            }
        }

        public static T Parse<T>(List<string> strList, long ticks)
            where T : IResponse
        {
            // T needs a parameterless constructor. For a struct T, the local copy is parsed and
            // returned.
            var response = Activator.CreateInstance<T>();
            response.Parse(strList, ticks);
            return response;
        }

        public static object? Parse(Type type, List<string> strList, long ticks)
        {
            if (!CheckRespType(type))
            {
                return null;
            }

            // A struct is boxed here, so Parse changes the boxed copy, and that copy is what is
            // returned.
            var response = (IResponse) Activator.CreateInstance(type);
            response.Parse(strList, ticks);
            return response;
        }

        public static List<string>? Assemble(IRequest raw, params object[] dataList)
        {
            var header = FetchHeader(raw.GetType());
            if (header == null)
            {
                DebugWrapper.LogErrorFormat("Request '{0}' doesn't have a CommHeader attribute",
                    raw.GetType().FullName);
                return null;
            }

            return Assemble(header, dataList);
        }

        public static List<string> Assemble(string header, params object[] dataList)
        {
            var msg = new List<string>() {header};
            // Each value becomes its ToString text after the header. For example, Assemble("<h>",
            // 5, true) gives ["<h>", "5", "True"]. A null value throws NullReferenceException.
            msg.AddRange(dataList.Select(data => data.ToString()));
            return msg;
        }

        public static bool CheckRespType(Type type)
        {
            if (!typeof(IResponse).IsAssignableFrom(type))
            {
                DebugWrapper.LogError("Response type must implements IResponse");
                return false;
            }

            return true;
        }
    }
}
