/*
 * A user hyperlink identified by a username that can be stored under a legacy key and a current
 * key, with equality and hashing based on the merged username.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class UserHyperlink : AHyperlink {
        [CommField("user/name"), Obsolete("Using hyperlink/username instead.", false)]
        public string oldUsername;

        [CommField("hyperlink/username")]
        public string newUsername;

        /// <summary>
        /// Returns newUsername when it is set and oldUsername otherwise, and the setter writes
        /// both. Equality uses this merged value, so a link with only the legacy field equals one
        /// holding the same name in the current field.
        /// </summary>
        public string username {
            get {
                if (newUsername != null) return newUsername;
                return oldUsername;
            }
            set {
                newUsername = value;
                oldUsername = value;
            }
        }

        public UserHyperlink() {
            Type = HyperlinkType.User;
        }

        protected bool Equals(UserHyperlink other) {
            return username == other.username;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((UserHyperlink) obj);
        }

        public override int GetHashCode() {
            return username?.GetHashCode() ?? 0;
        }
    }
}
