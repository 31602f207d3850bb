/*
 * Holds one public parameterless callback field and has no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace GameBase
{
   public class EventChannel
   {
      public const string csChannelGameBase = "game.base";
      public const string csChannelCommon = "game.common";
      public const string csChannelDefault = "game";
      private static readonly string[] csSplit = new string[]{ "." };

      /// <summary>
      /// The counter is read before it is incremented, so the first call returns "game.channel.1".
      /// </summary>
      private static int s_userChannelId = 1;

      public static string GetUserChannel() {
         return string.Format("game.channel.{0}", s_userChannelId++);
      }

      private static Dictionary<string, string[]> s_cacheRouteMap = new Dictionary<string, string[]>();

      /// <summary>
      /// For "game.base.x" this returns ["game", "game.base", "game.base.x"], and later calls
      /// return that same cached array instance.
      /// </summary>
      public static string[] getRouteChannel(string channel) {
         if (string.IsNullOrEmpty(channel)) {
            throw new ArgumentNullException("channel");
         }
         string[] ret;
         if (s_cacheRouteMap.TryGetValue(channel, out ret)) {
            return ret;
         }
         string[] names = channel.Split(csSplit, StringSplitOptions.RemoveEmptyEntries);
         ret = new string[names.Length];
         ret[0] = names[0];
         for (int i = 1; i < ret.Length; i++) {
            ret[i] = ret[i - 1] + csSplit[0] + names[i];
         }
         s_cacheRouteMap.Add(channel, ret);
         return ret;
      }
   }
}
