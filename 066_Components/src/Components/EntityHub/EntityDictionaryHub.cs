/*
 * Keeps registered entities by Guid, plus a secondary index from each entity's hyperlink info to
 * the set of ids carrying it, so entities can be found by id or by what they link to. Register and
 * Unregister update both maps together.
 */
namespace Components.EntityHub
{
    #region 

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Nornerio.CoreData.Hyperlink;

    #endregion

    public class EntityDictionaryHub : IEntityHub
    {
        private readonly Dictionary<Guid, IEntity> _entities = new Dictionary<Guid, IEntity>();
        private readonly Dictionary<IHyperlink, HashSet<Guid>> _linkIndexes = new Dictionary<IHyperlink, HashSet<Guid>>();

        public void Register(IEntity entity)
        {
            // Re-registering an id first unregisters the old entity, which removes its id from its
            // old info's set, so an entity whose info changed is not left indexed under the stale
            // info.
            if (_entities.TryGetValue(entity.Id, out var replacedEntity))
            {
                // 注销之前的
                Unregister(replacedEntity.Id);
            }

            _entities[entity.Id] = entity;
            if (!_linkIndexes.TryGetValue(entity.Info, out var linkIndex))
            {
                linkIndex = new HashSet<Guid>();
                _linkIndexes.Add(entity.Info, linkIndex);
            }

            linkIndex.Add(entity.Id);
        }

        public void Unregister(Guid id)
        {
            if (_entities.TryGetValue(id, out var entity))
            {
                _entities.Remove(id);
                if (_linkIndexes.TryGetValue(entity.Info, out var linkIndex))
                {
                    linkIndex.Remove(id);
                }
            }
        }

        public IEntity Find(Guid id) => _entities.TryGetValue(id, out var entity) ? entity : null;

        public IEnumerable<IEntity> Find(IHyperlink info)
        {
            // Ids are resolved lazily through Find(Guid), and any id that is no longer registered
            // is skipped.
            return _linkIndexes.TryGetValue(info, out var linkIndex) ? linkIndex.Select(Find).Where(e => e != null) : Enumerable.Empty<IEntity>();
        }

        public IEnumerator<IEntity> GetEnumerator() => _entities.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
