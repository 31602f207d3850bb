/*
 * Builds the key-value pairs sent with real-name requests. CheckParams yields the user name, app
 * type and delivery channel; VerifyParams puts the real name and ID number in front of those.
 */
using System.Linq;
using Components.Extend;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Pattern.Extends;
using ExtendCommField = Components.Extend.ExtendCommField;

namespace Components.RealNameVerify
{
    public class CheckParams
    {
        //fields
        private const string KeyUserName = "username";
        private const string KeyAppType = "app-type";
        private const string KeyDeliveryChannel = "delivery-channel";

        [CommField(KeyUserName)]
        public string userName;
        [CommField(KeyAppType)]
        public AppType appType;
        [CommField(KeyDeliveryChannel)]
        public Common.AppDeliveryChannel deliveryChannel;

        //functions
        public Pair[] AsKeyValues()
        {
            var keyValues = new Pair[]
            {
                EdnHelper.KwStrPair(KeyUserName, userName),
                EdnHelper.Pair(EdnHelper.ToKw(KeyAppType), ExtendCommField.ToCommFieldKw(appType)),
                EdnHelper.Pair(EdnHelper.ToKw(KeyDeliveryChannel), ExtendCommField.ToCommFieldKw(deliveryChannel)),
            };
            return keyValues;
        }
    }

    public class VerifyParams : CheckParams
    {
        //fields
        private const string KeyRealName = "real-name";
        private const string KeyIdNum = "id-num";

        [CommField(KeyRealName)]
        public string realName;
        [CommField(KeyIdNum)]
        public string idNum;

        //functions
        public new Pair[] AsKeyValues()
        {
            var keyValues = new[]
            {
                EdnHelper.KwStrPair(KeyRealName, realName),
                EdnHelper.KwStrPair(KeyIdNum, idNum),
            };

            var baseKeyValues = base.AsKeyValues();
            keyValues = keyValues.Concat(baseKeyValues).ToArray();
            return keyValues;
        }
    }
}
