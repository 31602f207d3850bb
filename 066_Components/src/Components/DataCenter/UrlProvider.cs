/*
 * Builds share and download links by filling {key} placeholders in the ShareConfig templates held
 * by a GlobalDataCenter. Each Get*Url extension passes its template and caller-supplied key/value
 * pairs to FillUrl. FillUrl appends DefaultValues for app type, delivery channels and sharer, then
 * lets StringProtocol.FillKeywords replace the placeholders entry by entry. Caller pairs come
 * first, so a caller's sharer fills {sharer} before the default one is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cheers;
using Common;
using Nornerio.CoreData.Pattern;

namespace Components.DataCenter
{
    public static class StringProtocol
    {
        public static string FillKeywords(string rawString, IEnumerable<KeyValuePair<string, Func<string>>> keywords)
        {
            // Each key replaces every occurrence of its placeholder. A value Func runs only when
            // its entry is reached, and a placeholder with no matching key stays in the output
            // verbatim.
            var result = new StringBuilder(rawString);
            foreach (var keyword in keywords)
                result = result.Replace("{" + keyword.Key + "}", keyword.Value());
            return result.ToString();
        }
    }
    
    public static class UrlProvider
    {
        private const string KeyAppType = "app-type";
        private const string KeyDeliveryChannel = "delivery-channel";
        private const string KeySourceDeliveryChannel = "sour-delivery-channel";
        private const string KeySharer = "sharer";
        private const string KeyRecordID = "record-id";
        private const string KeyGame = "game";
        private const string KeyPropID = "prop-id";
        private const string KeySeedID = "seed-id";

        /// <summary>
        /// Values are Funcs, so config and username are read at fill time rather than when the
        /// class loads. This is a public mutable static field, so changes made to it affect every
        /// URL built afterwards.
        /// </summary>
        public static Dictionary<string, Func<string>> DefaultValues = new Dictionary<string, Func<string>>
        {
            { KeyAppType, () => Common.GameConfig.Instance().App.AppType.GetBindName() },
            { KeyDeliveryChannel, () => GetTargetShareChannel(Common.GameConfig.Instance().App.AppDeliveryChannel).GetBindName() },
            { KeySourceDeliveryChannel, () => Common.GameConfig.Instance().App.AppDeliveryChannel.GetBindName() },
            { KeySharer, () => App.database.CurrentUsername }
        };

        /// <summary>
        /// Only the delivery-channel value goes through this mapping; sour-delivery-channel keeps
        /// the unmapped source channel.
        /// </summary>
        public static AppDeliveryChannel GetTargetShareChannel(AppDeliveryChannel sourceChannel)
        {
            switch (sourceChannel)
            {
                case AppDeliveryChannel.OfficialWin:
                    return AppDeliveryChannel.OfficialAndroid;
                case AppDeliveryChannel.MacAppStore:
                    return AppDeliveryChannel.AppleStore;
                default:
                    return sourceChannel;
            }
        }

        /// <summary>
        /// userName supplies {sharer} ahead of the default current username, while app-type and the
        /// channel placeholders still come from DefaultValues.
        /// </summary>
        public static string GetShareRecordUrl(this GlobalDataCenter db, string recordID, string userName, string game)
        {
            return FillUrl(db.ShareConfig.ShareRecordUrl, KeySharer, userName, KeyRecordID, recordID, KeyGame, game);
        }
        
        public static string GetDownloadUrl(this GlobalDataCenter db, string userName)
        {
            return FillUrl(db.ShareConfig.DownloadUrl, KeySharer, userName);
        }
        
        public static string GetSeedUrl(this GlobalDataCenter db, string userName, string seedID)
        {
            return FillUrl(db.ShareConfig.SeedUrl, KeySharer, userName, KeySeedID, seedID);
        }
        
        public static string GetPropUrl(this GlobalDataCenter db, string userName, string propID)
        {
            return FillUrl(db.ShareConfig.PropUrl, KeySharer, userName, KeyPropID, propID);
        }

        /// <summary>
        /// keyAndValues alternates key, value: ("sharer", "u1", "record-id", "42") fills {sharer}
        /// with u1 and {record-id} with 42. An odd count throws IndexOutOfRangeException when the
        /// last value is read.
        /// </summary>
        public static string FillUrl(string url, params string[] keyAndValues)
        {
            return StringProtocol.FillKeywords(url, ToKeyValues(keyAndValues).Concat(DefaultValues));
        }

        private static IEnumerable<KeyValuePair<string, Func<string>>> ToKeyValues(params string[] keyAndValues)
        {
            for (var i = 0; i < keyAndValues.Length; i += 2)
            {
                // Copying i gives each lambda its own index; a capture of the shared loop variable
                // would make every lambda read i's final value.
                var idx = i;
                yield return new KeyValuePair<string, Func<string>>(keyAndValues[idx], () => keyAndValues[idx + 1]);
            }
        }
    }
}
