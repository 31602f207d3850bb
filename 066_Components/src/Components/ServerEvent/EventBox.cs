/*
 * Maps an integer key to a received server event, keeping its data, the time it arrived and its
 * list of operations.
 */
using System;
using System.Collections.Generic;
using Components.User;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent
{
    public class EventBox : Dictionary<int, EventBox.Event>
    {
        public class Event
        {
            public ServerEventData Data { get; set; }
            public DateTime RecvTime { get; set; }
            public List<EventOperation> Operations { get; set; }
        }
    }
}
