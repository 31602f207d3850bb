/*
 * Wraps a command string: ToString returns it unchanged, and Equals matches two commands ignoring
 * case under the current culture.
 */
using System;

namespace GameBase
{
   public class EventCmd : IEquatable<EventCmd>
   {
      public string Cmd;
      public override string ToString() {
         return Cmd;
      }

      public override int GetHashCode() {
         return Cmd.GetHashCode();
      }

      public bool Equals(EventCmd other) {
         return String.Equals(Cmd, other.Cmd, StringComparison.CurrentCultureIgnoreCase);
      }
   }
}
