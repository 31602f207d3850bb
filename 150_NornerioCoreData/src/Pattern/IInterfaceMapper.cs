/*
 * Gives a priority, an id field name, and the Type expected for each id.
 */
using System;

namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// 接口映射
    /// </summary>
    public interface IInterfaceMapper
    {
        int GetPriority();
        string GetIdField();
        Type GetExpectedType(string id);
    }
}
