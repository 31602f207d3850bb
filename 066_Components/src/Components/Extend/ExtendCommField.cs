/*
 * Reads the CommFieldAttribute on an enum member by reflection and turns its bind name into a
 * keyword, either an Edn keyword or a clojure.lang.Keyword. A bind name of the form ns/name
 * becomes a namespaced keyword and a bare name an unqualified one; more than one slash throws
 * ArgumentException.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Common;
using Nornerio.ClojureTool;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern;
using Zalnotia;

namespace Components.Extend
{
    public static class ExtendCommField
    {
        public static CommFieldAttribute GetCommField(this Enum e)
        {
            var type = e.GetType();
            // Enum.GetName returns null for a value with no named member, and GetField then
            // throws; the result is null when the member lacks the attribute.
            var member = type.GetField(Enum.GetName(type, e));
            return member.GetCustomAttribute<CommFieldAttribute>();
        }
        
        public static Edn ToCommFieldKw(this Enum e)
        {
            // Assumes the attribute exists; e.g. a bind name user/id splits into user and id and
            // yields a keyword with namespace user.
            var commField = e.GetCommField().GetBindName();
            var arr = commField.Split('/');
            switch (arr.Length)
            {
                case 1:
                    return Edn.Kw(null, arr[0]);
                case 2:
                    return Edn.Kw(arr[0], arr[1]);
                default:
                    throw new ArgumentException("bindName - " + commField);
            }
        }
        
        public static clojure.lang.Keyword ToKeyword(this Enum e)
        {
            var commField = e.GetCommField().GetBindName();
            var arr = commField.Split('/');
            switch (arr.Length)
            {
                case 1:
                    return Clj.Keyword(arr[0]);
                case 2:
                    return Clj.Keyword(arr[0], arr[1]);
                default:
                    throw new ArgumentException("bindName - " + commField);
            }    
        }

        public static object ToCommFieldKeyword(this Enum e)
        {
            // Unlike ToKeyword, a missing attribute or bind name returns null instead of failing.
            var bindName = e.GetCommField()?.GetBindName();
            if (bindName == null)
            {
                return null;
            }
            var arr = bindName.Split('/');
            clojure.lang.Keyword keyword ;
            switch (arr.Length)
            {
                case 1:
                    keyword = Clj.Keyword(arr[0]);
                    break;
                case 2:
                    keyword = Clj.Keyword(arr[0], arr[1]);
                    break;
                default:
                    throw new ArgumentException("bindName - " + bindName);
            }    
            return keyword;
        }
    }
}
