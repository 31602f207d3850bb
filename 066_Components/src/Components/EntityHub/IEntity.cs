/*
 * An entity with a Guid id, its underlying object, hyperlink info and a read-only context list.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Hyperlink;

namespace Components.EntityHub
{
    public interface IEntity
    {
        Guid Id { get; }

        object RawObject { get; }

        IHyperlink Info { get; }

        IReadOnlyList<object> Contexts { get; }
    }
}
