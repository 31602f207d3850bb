/*
 * Runs one share request through ShareSDKWrapper and reports whether it succeeded. If the platform
 * client is invalid, the constructor reports at once and sends nothing. Otherwise it chains an
 * optional report onto the caller's callback, starts the share and keeps the returned request ID.
 * Handler ignores responses for other IDs and maps Success to true. On success only,
 * SendShareEvent sends the event type and platform to the server, plus game and server when a game
 * type is set.
 */
using System;
using System.Linq;
using Components.UniShare;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Prop;
using Common;
using Components.Attributes;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using GameBase.Http;
using Zalnotia;
using Common.UI;
using Nornerio.CoreData.Pattern.Extends;

namespace Components.Share
{
    public class ShareJob
    {
        public class ShareEvent
        {
            public ShareEventType eventType;
            public ServerGameType gameType;
            public string serverType;
            public SocialPlatform sharePlatform;
        }
	    
        public enum ShareEventType
        {
            BigWin,
            ScreenShot,
            TransferProp,
            RedPacket,
            Record,
        }
        
        private Action<bool> onResult;
        int requireID;
        
        public ShareJob(ShareEvent shareEvent, ShareContent content, Action<bool> onResult)
            :this(shareEvent.sharePlatform, content, onResult, shareEvent)
        {
            
        }

        public ShareJob(SocialPlatform platform, ShareContent content, Action<bool> onResult, ShareEvent reportEvent)
        {
            // No share is started; the callback gets true in the editor and false elsewhere.
            if (!ShareSDKWrapper.IsClientValid(platform))
            {
                onResult(FeatureConfig.IsInEditor);
                return;
            }
			
            if (reportEvent != null)
            {
                // Combined delegates run in order, so the caller's callback runs first and the
                // report follows with the same result.
                onResult += isSucc => SendShareEvent(isSucc, reportEvent);
            }
            
            this.onResult = onResult;
            // The ID is kept so Handler can match responses to this request.
            this.requireID = ShareSDKWrapper.ShareContent(platform, content, Handler);
        }

        private void SendShareEvent(bool isSucc, ShareEvent shareEvent)
        {
            if (!isSucc)
            {
                return;
            }
            
            var eventData = new []
            {
                Tuple.Create(EdnHelper.ParseKw("type"), ParseShareType(shareEvent.eventType)),
                Tuple.Create(EdnHelper.ParseKw("share-platform"), Edn.NewEString(shareEvent.sharePlatform.ToString())),
            };

            // A default game type means the share is not tied to a game, so the game and server
            // fields are left out.
            if (shareEvent.gameType != default(ServerGameType))
            {
                eventData = eventData.Concat(new []
                {
                    Tuple.Create(EdnHelper.ParseKw("game"), EdnHelper.ParseKw(shareEvent.gameType.ToServerBindName())),
                    Tuple.Create(EdnHelper.ParseKw("server"), Edn.NewEString(shareEvent.serverType)),
                }).ToArray();
            }
            
            ObservableHttp.ForceRun(ClientSendEventComm.SendEvent(eventData));
        }

        private Edn ParseShareType(ShareEventType serverEventType)
        {
            switch (serverEventType)
            {
                case ShareEventType.BigWin: return Keyword.Action.BigWin;
                case ShareEventType.ScreenShot: return Keyword.Action.ScreenShot;
                case ShareEventType.TransferProp: return Keyword.Action.TransferProp;
                case ShareEventType.RedPacket: return Keyword.Action.RedPacket;
                case ShareEventType.Record: return Keyword.Action.Record;
                // Unmatched values become the Edn null value.
                default: return Edn.ENull;
            }
        }
        
        private void Handler(int reqID, ResponseState state, SocialPlatform type, System.Collections.Hashtable data)
        {
            // Responses carrying another request ID are ignored.
            if (reqID != requireID)
            {
                return;
            }
            
            if(onResult != null)
            {
                onResult(state == ResponseState.Success);
            }
        }
    }
}
