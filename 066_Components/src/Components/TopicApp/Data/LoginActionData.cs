/*
 * Describes a login action as exactly four EDN pairs: the Keyword.Type pair for login first, then
 * user name, login type and network type. The fields are plain mutable values that are read lazily
 * when the sequence is enumerated, so they must be set before the caller iterates.
 */
using Components.Extend;
using Components.ServerEvent;
using Keyword = Components.ServerEvent.Keyword;
using Nornerio.CoreData.Pattern.Extends;
using Zalnotia;
using System;
using System.Collections.Generic;

namespace Components.TopicApp.Data
{
    public class LoginActionData
    {
        public string Username;
        public LoginUserType LoginType;
        public NetworkType NetworkType;

        public Edn ActionType => Keyword.Action.Login;

        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            yield return Tuple.Create(Keyword.Type, ActionType);
            yield return Tuple.Create(Edn.Kw("user", "name"), EdnHelper.ToEString(Username));
            yield return Tuple.Create(Edn.Kw("login", "type"), LoginType.ToCommFieldKw());
            yield return Tuple.Create(Edn.Kw("login", "network"), NetworkType.ToCommFieldKw());
        }
    }
}
