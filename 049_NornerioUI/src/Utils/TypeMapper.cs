/*
 * Resolves a type by full name across the current domain's loaded assemblies, returning the first
 * match or null.
 */
using System;
using System.Linq;

namespace Nornerio.UI.Utils
{
    public static class TypeMapper
    {
        public static Type GetType(string typeString)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(typeString, false))
                .FirstOrDefault(type => type != null);
        }
    }
}
