/*
 * Stores the current user's friend-home event messages and loads them back. Load first reads the
 * newer per-user archive. If that has nothing, it looks for the older global value
 * "FriendHomeMessage", copies it into the newer archive, and clears the old value only when that
 * save succeeds, so a failed copy is tried again on a later load. Any exception while loading is
 * logged and gives an empty record whose data is null. Save writes this record as JSON and reports
 * whether the archive accepted it.
 */
using Common;
using Components.Parsers.Json;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Pattern;
using UnityEngine;

namespace Components.Friends
{
    public struct FriendHomeMessageRecord
    {
        [CommField("data", null, PullGroup.Public)]
        public ServerFriendHomeEventData[] data;

        /// <summary>
        /// Read on each access, so loads and saves go to whichever user is logged in at the time of
        /// the call.
        /// </summary>
        private static string username => AppController.Instance.getUserLoginInfo().userName;
        
        public static FriendHomeMessageRecord Load()
        {
            try
            {
                //尝试新方式加载
                if (PlayerArchiveForSSE.Read(username, out var streamData))
                {
                    // A successful read with null content is parsed as an empty string.
                    return JsonSmartParser.Parse<FriendHomeMessageRecord>(streamData ?? string.Empty);
                }
                
                //尝试老方式加载
                var data = PlayerArchiveHelper.instance().GetGlobalValue(username, "FriendHomeMessage", string.Empty);
                if (!string.IsNullOrEmpty(data))
                {
                    var r = JsonSmartParser.Parse<FriendHomeMessageRecord>(data);
                    if (r.Save())
                    {
                        PlayerArchiveHelper.instance().SetGlobalValue<string>(username, "FriendHomeMessage", string.Empty, true);
                    }
                    return r;
                }
            }
            catch (System.Exception e)
            {
                DebugWrapper.LogError("FriendHomeMessageRecord Load Error: " + e);
            }
            
            return new FriendHomeMessageRecord();
        }

        public bool Save()
        {
            try
            {
                var data = JsonSmartParser.ToJson(this);
                return PlayerArchiveForSSE.Save(username, data);
            }
            catch (System.Exception e)
            {
                DebugWrapper.LogError("FriendHomeMessageRecord Save Error: " + e);
                // Returning false makes Load keep the old global value for a later retry.
                return false;
            }
        }
    }
}
