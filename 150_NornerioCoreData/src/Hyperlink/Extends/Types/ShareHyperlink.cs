/*
 * A share hyperlink made of a channel, a ShareContent and a delay value. The delay can arrive
 * under a legacy key or a current key, and ShareDelay merges the two. Both ShareHyperlink and
 * ShareContent decide equality by comparing the combined hash codes from their GetHashCode
 * overrides.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types {
    public class ShareHyperlink : AHyperlink {
        /// <summary>
        /// Invalid (0) is marked UnknownField and has no key; each other channel carries its own
        /// share.channel key.
        /// </summary>
        public enum ShareChannel {
            [UnknownField]
            Invalid = 0,

            [CommField("share.channel/wechat")]
            WeChat = 1,

            [CommField("share.channel/wechat-moments")]
            WeChatMoments = 2,

            [CommField("share.channel/qrcode")]
            QRCode = 3,

            [CommField("share.channel/nornerio-friend")]
            NornerioFriend = 4,
        }

        /// <summary>
        /// Each non-zero member carries a share.content key, and the keys for image, webpage,
        /// screenshot and text also tag ShareContent's string fields of the same names.
        /// </summary>
        public enum ShareContentType {
            Invalid = 0,

            [CommField("share.content/text")]
            Text = 1,

            [CommField("share.content/image")]
            Image = 2,

            [CommField("share.content/webpage")]
            Webpage = 3,

            [CommField("share.content/screenshot")]
            Screenshot = 4,
        }

        /// <summary>
        /// The payload: a ShareContentType, then a title, a description and one string for each
        /// content kind, any of which may be null.
        /// </summary>
        public class ShareContent {
            [CommField("share.content/type")]
            public ShareContentType type;

            [CommField("share.content/title")]
            public string title;

            [CommField("share.content/desc")]
            public string desc;

            [CommField("share.content/image")]
            public string image;

            [CommField("share.content/webpage")]
            public string webpage;

            [CommField("share.content/screenshot")]
            public string screenshot;

            [CommField("share.content/text")]
            public string text;

            public override bool Equals(object obj) {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                return obj is ShareContent other && Equals(other);
            }

            /// <summary>
            /// Two contents count as equal when their GetHashCode results match, so changing which
            /// fields are hashed below also changes equality.
            /// </summary>
            private bool Equals(ShareContent other) {
                return other.GetHashCode() == GetHashCode();
            }

            public override int GetHashCode() {
                unchecked {
                    // Starts from the enum's integer value, then folds in each string by
                    // multiplying by 397 and XOR, with 0 for null. For example, type Image (2)
                    // with every string null gives 2 multiplied by 397 six times, wrapping under
                    // unchecked.
                    var hashCode = (int) type;
                    hashCode = (hashCode * 397) ^ (title != null ? title.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (desc != null ? desc.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (image != null ? image.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (webpage != null ? webpage.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (screenshot != null ? screenshot.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (text != null ? text.GetHashCode() : 0);
                    return hashCode;
                }
            }
        }

        [CommField("hyperlink/share-delay")]
        [Obsolete("Use ShareDelay instead")]
        public long _degacyShareDelay;

        [CommField("share/delay")]
        public long _delay;

        /// <summary>
        /// The getter returns the legacy value when it is non-zero and _delay otherwise: legacy 0
        /// with _delay 2000 gives 2000, while legacy 500 gives 500 whatever _delay holds. The
        /// setter writes only _delay, so it changes the result only while the legacy field is 0.
        /// </summary>
        public long ShareDelay {
            get => _degacyShareDelay != 0 ? _degacyShareDelay : _delay;
            set => _delay = value;
        }

        [CommField("share/channel")]
        public ShareChannel Channel;

        [CommField("share/content")]
        public ShareContent Content;

        public ShareHyperlink() {
            Type = HyperlinkType.Share;
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ShareHyperlink) obj);
        }

        /// <summary>
        /// As with ShareContent, equality comes down to comparing hash codes, once the public
        /// Equals has matched the exact runtime type.
        /// </summary>
        private bool Equals(ShareHyperlink other) {
            return other.GetHashCode() == GetHashCode();
        }

        public override int GetHashCode() {
            unchecked {
                // Hashes the merged ShareDelay rather than the raw fields, so a legacy 500 and a
                // current 500 hash alike. A null Content is skipped instead of being mixed in as
                // 0.
                var hashCode = ShareDelay.GetHashCode();
                if (Content != null) hashCode = (hashCode * 397) ^ Content.GetHashCode();
                hashCode = (hashCode * 397) ^ Channel.GetHashCode();

                return hashCode;
            }
        }
    }
}
