// What the server stand-in holds in memory: the accounts made by register, the tokens handed out at login, and each
// user's data. Areas keep their own state beside it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public sealed class Store
    {
        public sealed class Account
        {
            public string Name;
            /// <summary>MD5 of the lowercased password, as the app sends it.</summary>
            public string PasswordMd5;
            public string Phone;
            public string NickName;
            public string RealName, IdNumber;
            /// <summary>The avatar gender the user chose (`user.avatar-gender/male`...), null before the avatar creation.</summary>
            public string AvatarGender;
            public readonly List<string> Friends = new List<string>();
        }

        /// <summary>
        /// The lobby's fields, one EDN map text each (`{:field/id "1" :field/name "..." :field/game-type :gd ...}`, the id a string as the lobby reads it), added
        /// by the areas that serve their games (the Clojure games' ids from 1, the older rooms' from 100).
        /// </summary>
        public readonly ConcurrentQueue<string> Fields = new();

        /// <summary>When each user last signed in (was handed a token).</summary>
        public readonly ConcurrentDictionary<string, DateTime> SignedIn = new(StringComparer.OrdinalIgnoreCase);

        readonly ConcurrentDictionary<string, Account> accounts = new(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, string> tokens = new();

        public Account Find(string name) => name != null && accounts.TryGetValue(name, out var a) ? a : null;
        public IEnumerable<Account> Accounts => accounts.Values;
        public Account FindByPhone(string phone) => phone == null ? null : accounts.Values.FirstOrDefault(a => a.Phone == phone);

        /// <summary>Makes an account; null when the name is taken.</summary>
        public Account Register(string name, string passwordMd5, string phone = null)
        {
            var account = new Account { Name = name.ToLowerInvariant(), PasswordMd5 = passwordMd5, Phone = phone, NickName = name };
            return accounts.TryAdd(account.Name, account) ? account : null;
        }

        /// <summary>A new token for the user, who must exist.</summary>
        public string IssueToken(string name)
        {
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = Find(name).Name;
            SignedIn[name] = DateTime.UtcNow;
            return token;
        }

        public string UserOf(string token) => token != null && tokens.TryGetValue(token, out var name) ? name : null;
    }
}
