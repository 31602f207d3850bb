/*
 * Attributes that drive data binding. CommField gives a field or property its data key, a default
 * for when the key is absent, and a pull group. IdMapper chooses which concrete class to create
 * for an interface-typed value, based on an id read from the data. The extension methods read
 * CommField from enum members, so enum values can stand in for keys.
 */
using System;
using System.Reflection;

namespace Nornerio.CoreData.Pattern
{

    #region 属性绑定

    /// <summary>
    /// 用于描述一个对象的属性如何被绑定。
    /// 如果属性没有此Attribute，表达此属性不走绑定。
    /// 所有属性值的原始来源都是Record。
    /// 过程为Record -> CommIndex -> 完整的实例化
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class CommFieldAttribute : Attribute, IBindInfo
    {
        private readonly string _key;
        private readonly object _valueIfNotExist;
        private readonly PullGroup _group;

        /// <summary>
        /// The default value is null and the group is Basic unless they are given.
        /// </summary>
        public CommFieldAttribute(string key, object valueIfNotExist = null, PullGroup group = PullGroup.Basic)
        {
            _key = key;
            _valueIfNotExist = valueIfNotExist;
            _group = group;
        }

        #region IBindInfo

        public string GetBindName()
        {
            return _key;
        }

        public object GetDefaultValue()
        {
            return _valueIfNotExist;
        }

        public PullGroup GetPullGroup()
        {
            return _group;
        }

        #endregion
    }

    public static class ExtendCommField
    {
        public static string GetBindName(this Enum e)
        {
            var type = e.GetType();
            // Requires a named enum value whose member carries CommField. An undefined value, or a
            // member without the attribute, makes the lookup throw.
            var info = type.GetField(Enum.GetName(type, e)).GetCustomAttribute<CommFieldAttribute>();
            return info.GetBindName();
        }
        public static PullGroup GetPullGroup(this Enum e)
        {
            var type = e.GetType();
            var info = type.GetField(Enum.GetName(type, e)).GetCustomAttribute<CommFieldAttribute>();
            return info.GetPullGroup();
        }
    }

    /// <summary>
    /// 这个Mapper用于将一个Id映射到实际的类上。
    /// 实际上的流程为:
    /// 数据 -> 属性的Id -> 该Id对应的属性类
    /// 通常用于Interface类的属性绑定。
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public class IdMapperAttribute : Attribute, IInterfaceMapper
    {
        private readonly int _priority;
        private readonly string _idField;
        private readonly System.Collections.Generic.Dictionary<string, Type> _idToType;
        private readonly Type _unknownType;

        public IdMapperAttribute(string idField, object[] idAndType, Type unknownType, int priority = 0)
        {
            _idField = idField;
            _idToType = new System.Collections.Generic.Dictionary<string, Type>();
            // idAndType is a flat list of pairs: id0, type0, id1, type1 and so on. An enum id is
            // turned into its CommField key; any other id must be a string. Ids must be distinct,
            // because Add throws on a duplicate.
            for (var i = 0; i < idAndType.Length; i += 2)
            {
                object key = idAndType[i];
                _idToType.Add(key is Enum ? ((Enum)key).GetBindName() : (String)key, (Type)idAndType[i + 1]);
            }

            _unknownType = unknownType;

            _priority = priority;


        }

        #region IInterfaceMapper

        public int GetPriority()
        {
            return _priority;
        }

        public string GetIdField()
        {
            return _idField;
        }

        public Type GetExpectedType(string id)
        {
            Type ret;
            // A null id, or one not in the table, falls back to the unknown type.
            if (id != null && _idToType.TryGetValue(id, out ret))
            {
                return ret;
            }
            return _unknownType;
        }

        #endregion
    }

    /// <summary>
    /// Marker attribute for fields; it carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class UnknownFieldAttribute : Attribute
    {
        public UnknownFieldAttribute()
        {
        }
    }

    #endregion
}
