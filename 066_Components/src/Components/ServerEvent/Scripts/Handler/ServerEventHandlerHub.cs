/*
 * Maps effect types to event handlers. Registering a type again replaces its handler, and lookups
 * for unregistered types fall back to the basic handler given to the constructor.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventHandlerHub
    {
        private IServerEventHandler _basicHandler;
        private Dictionary<ServerEventEffectType, IServerEventHandler> _handlers = new();
        
        public ServerEventHandlerHub(IServerEventHandler basicHandler)
        {
            _basicHandler = basicHandler;
        }

        public void Register(ServerEventEffectType type, IServerEventHandler handler)
        {
            _handlers[type] = handler;
        }
        public void Unregister(ServerEventEffectType type)
        {
            _handlers.Remove(type);
        }
        public IServerEventHandler GetHandler(ServerEventEffectType type)
        {
            if (!_handlers.ContainsKey(type)) return _basicHandler;
            return _handlers[type];
        }

        /// <summary>
        /// Visits only registered handlers, never the basic fallback.
        /// </summary>
        internal void Foreach(Action<KeyValuePair<ServerEventEffectType, IServerEventHandler>> action)
        {
            _handlers.ForEach(action);
        }
    }
}
