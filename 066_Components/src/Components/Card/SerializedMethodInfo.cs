using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// A MethodInfo kept as names so it can be serialized: the declaring type, the method name and
    /// the parameter types, all resolved again on read.
    /// </summary>
    [Serializable]
    public class SerializedMethodInfo
    {
        [SerializeField] private string typeName;
        [SerializeField] private string methodName;
        [SerializeField] private string[] parameterTypeNames;

        public SerializedMethodInfo(MethodInfo methodInfo)
        {
            typeName = methodInfo.DeclaringType.AssemblyQualifiedName;
            methodName = methodInfo.Name;
            parameterTypeNames = methodInfo.GetParameters().Select(p => p.ParameterType.AssemblyQualifiedName).ToArray();
        }

        /// <summary>
        /// Null when the type, a parameter type or the method no longer exists.
        /// </summary>
        public MethodInfo MethodInfo
        {
            get
            {
                var type = Type.GetType(typeName);
                var types = parameterTypeNames.Select(n => Type.GetType(n)).ToArray();
                if (type == null || types.Contains(null))
                    return null;
                return type.GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                    null, types, null);
            }
        }
    }
}
