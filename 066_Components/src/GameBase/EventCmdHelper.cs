/*
 * Turns the EventQueueMessageAttribute declared directly on a type, ignoring inherited ones, into
 * an EventCmd. When the attribute's Cmd is empty it uses the type's full name, and a type without
 * the attribute gives null.
 */
using System;
using System.Reflection;

namespace GameBase
{
   public class EventCmdHelper
   {
      private static readonly Type MsgAttributeType = typeof(EventQueueMessageAttribute);
      public static EventCmd GetCmdFromType(Type type) {
         object[] objs = type.GetCustomAttributes (MsgAttributeType, false);
         if (objs.Length > 0) {
            EventCmd cmd = new EventCmd();
            cmd.Cmd = (objs[0] as EventQueueMessageAttribute).Cmd;
            if (string.IsNullOrEmpty(cmd.Cmd)) {
               cmd.Cmd = type.FullName;
            }
            return cmd;
         }
         return null;
      }
   }
}
