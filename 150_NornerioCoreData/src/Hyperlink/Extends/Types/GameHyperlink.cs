/*
 * Link that launches a game on a named server and server table, with an expiry time and an expiry
 * tip. The expiry binds with long.MaxValue as its default, so a missing expiry reads as the
 * largest possible time. Equality, hashing and ToString cover all five data fields.
 */
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Pattern;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 用于激发游戏的链接
    /// </summary>
    public class GameHyperlink : AHyperlink
    {
        /// <summary>
        /// 游戏类型
        /// </summary>
        [CommField("game/type")]
        public ServerGameType gameType;
        /// <summary>
        /// 服务器名字
        /// </summary>
        [CommField("server/name")]
        public string serverName;
        /// <summary>
        /// 服务器分区
        /// </summary>
        [CommField("server/table")]
        public ServerTable serverTable;
        /// <summary>
        /// 过期时间
        /// </summary>
        [CommField("hyperlink/expired-at", long.MaxValue)]
        public long expiredAt;
        /// <summary>
        /// 过期提示
        /// </summary>
        [CommField("hyperlink/expired-tip")]
        public string expiredTip;

        public GameHyperlink() : base(HyperlinkType.Game)
        { }

        protected bool Equals(GameHyperlink other)
        {
            // A non-null serverTable decides through its own Equals. When it is null, the other
            // side's table must be null too.
            return gameType == other.gameType && serverName == other.serverName && expiredAt == other.expiredAt && expiredTip == other.expiredTip && (!(serverTable is null) ? serverTable.Equals(other.serverTable) : other.serverTable is null);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so a subclass instance is never equal to this one.
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((GameHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the game type's number times 397, XORed with the server name hash.
                // Table, expiry and tip are then folded in the same way; nulls add 0 and the long
                // expiry is reduced by its own GetHashCode.
                int hashCode = ((int)gameType * 397) ^ (serverName != null ? serverName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (serverTable != null ? serverTable.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ expiredAt.GetHashCode();
                hashCode = (hashCode * 397) ^ (expiredTip != null ? expiredTip.GetHashCode() : 0);
                return hashCode;
            }
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // Lists every bound field for logging; a null table or tip prints as empty.
            return $"[GameHyperlink -> game: {gameType}, server: {serverName}, serverTable: {serverTable}, expiredAt: {expiredAt}, expiredTip: {expiredTip}]";
        }
    }
}
