/*
 * Attribute marking a message class with a command name and a channel, empty and "game" by
 * default; EventQueue falls back to its Channel and accepts handlers only for types carrying it.
 */
using System;
using UnityEngine;
using System.Reflection;

namespace GameBase
{
	public class EventQueueMessageAttribute : System.Attribute 
	{
        public string Channel { get; set; }
        public string Cmd { get; set; }
        static readonly Type MsgAttributeType = typeof(EventQueueMessageAttribute);

        public EventQueueMessageAttribute(string cmd = "", string channel = "game")
		{
            Cmd = cmd;
            Channel = channel;
		}

        public static EventQueueMessageAttribute GetInstanceFromType(Type type)
        {
            // With inherit false base classes are ignored; an unmarked type gives null.
            var attributes = type.GetCustomAttributes(MsgAttributeType, false);
            if (attributes.Length <= 0)
            {
                return null;
            }
            else
            {
                return attributes[0] as EventQueueMessageAttribute;
            }
        }
	}
}
