/*
 * Extension methods on GlobalDataCenter that build tracking topics. Each one gathers a
 * BasicContext from the current user name and the current scene's server game type and name, then
 * adds click or RTC details. The second BuildActionClickTopic overload assembles EDN key-value
 * entries from a statistic id plus an optional owner and title.
 */
using System;
using System.Collections.Generic;
using Components.Topic.ActionTopic;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.CoreData.Prop;
using Zalnotia;
using Debug = UnityEngine.Debug;

namespace Components.DataCenter
{
    public static class ExtendGlobalDataCenter
    {
        public static BasicContext GetBasicContext(
            this GlobalDataCenter db,
            string roomNo = null)
        {
            // NowUserScene is read at each call, so the context reflects the scene at build time.
            return new BasicContext(db.CurrentUsername, db.NowUserScene.ServerGameType, db.NowUserScene.ServerGameName,
                roomNo);
        }

        public static ActionClickTopic BuildActionClickTopic(
            this GlobalDataCenter db,
            ClickId clickId,
            IEdnData customData = null)
        {
            // Click contexts carry no room number.
            var basicContext = db.GetBasicContext();
            return new ActionClickTopic(clickId, basicContext, customData);
        }

        public static ActionRtcTopic BuildActionRtcTopic(this GlobalDataCenter db,
            string eventType, string channelName, string roomNo = null, string propId = null, string eventTo = null)
        {
            var basicContext = db.GetBasicContext(roomNo);
            return new ActionRtcTopic(eventType, channelName, propId, eventTo, basicContext);
        }

        /// <summary>
        /// 获取点击Topic
        /// </summary>
        /// <param name="statisticId">UI id</param>
        /// <param name="owner">用于定位具体那个弹窗</param>
        /// <param name="title">弹窗标题/UI文案</param>
        public static ActionClickTopic BuildActionClickTopic(
            this GlobalDataCenter db,
            ClickId clickId,
            string statisticId,
            string owner = null,
            string title = null)
        {
            // The statistic id is always included, even when empty; owner and title are added only
            // when non-empty.
            var entries = new List<Tuple<Edn, Edn>>()
            {
                new Tuple<Edn, Edn>(EdnHelper.ParseKw("event/statistic-id"), Edn.NewEString(statisticId))
            };
            if (!string.IsNullOrEmpty(owner))
            {
                entries.Add(new Tuple<Edn, Edn>(EdnHelper.ParseKw("item/owner"), Edn.NewEString(owner)));
            }
            if (!string.IsNullOrEmpty(title))
            {
                // The title is nested: the click/button key maps to a further map that holds
                // button/title.
                entries.Add(new Tuple<Edn, Edn>(Edn.Kw("click", "button"),
                    Edn.MapOf(new Tuple<Edn, Edn>(EdnHelper.ParseKw("button/title"), Edn.NewEString(title)))));
            }

            var basicContext = db.GetBasicContext();
            return new ActionClickTopic(clickId, basicContext, new RawEdnKeyValues(entries));
        }
    }
}
