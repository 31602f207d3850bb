/*
 * Finds the concrete type for JSON data that is declared only through an interface, using the
 * IInterfaceMapper attributes placed on that interface. The mappers for each interface are read
 * once, sorted by ascending priority and cached on the shared Instance. The first mapper whose id
 * field holds a string that it can resolve to a type decides the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace Nornerio.CoreData.Pattern.Extends
{
    internal class IdMapperHub
    {
        public static readonly IdMapperHub Instance = new IdMapperHub();

        private readonly Dictionary<Type, IReadOnlyList<IInterfaceMapper>> _interfaceMappers
            = new Dictionary<Type, IReadOnlyList<IInterfaceMapper>>();

        public bool TryGetTypeFromInterface(JsonData jsonData, Type interfaceType, out Type target)
        {
            if (!_interfaceMappers.TryGetValue(interfaceType, out var mappers))
            {
                // Attributes are looked up with inherit set to true; lower GetPriority values are
                // tried first.
                mappers = interfaceType.GetCustomAttributes(typeof(IInterfaceMapper), true)
                    .Cast<IInterfaceMapper>()
                    .OrderBy(m => m.GetPriority())
                    .ToArray();
                _interfaceMappers[interfaceType] = mappers;
            }

            for (var i = 0; i < mappers.Count; ++i)
            {
                var mapper = mappers[i];
                // A mapper is skipped when its id field is missing or is not a string, or when
                // GetExpectedType returns null; the loop then moves on to the next mapper.
                if (jsonData.TryGetValue(mapper.GetIdField(), out var idData) && idData.IsString)
                {
                    target = mapper.GetExpectedType(idData.ToString());
                    if (target != null)
                    {
                        return true;
                    }
                }
            }

            // Reached when no mapper resolved a type.
            target = null;
            return false;
        }
    }
}
