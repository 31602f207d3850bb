/*
 * Enumerable entity registry: register, unregister by Guid, find one by Guid, or find many by
 * hyperlink info.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Hyperlink;

namespace Components.EntityHub
{
    public interface IEntityHub : IEnumerable<IEntity>
    {
        void Register(IEntity entity);

        void Unregister(Guid id);

        IEntity Find(Guid id);

        IEnumerable<IEntity> Find(IHyperlink info);
    }
}
