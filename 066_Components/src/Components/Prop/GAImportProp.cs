/*
 * Static reporting helpers for prop features, where each public method hands a fixed sequence of
 * strings to the inherited Report. Most sequences start with the "prop" category, add a sub-area
 * such as store, package, quickUse, packageShortcutBar or RewardPreview, then an action name and
 * details such as a seed id, a success flag or an enum name. Get and BuyPropSeedSucc also report a
 * GameAnalytics resource flow of type Source or Sink, with an amount and a currency. Prop names go
 * through GetId before they are sent. Host-table events read the game sign and the joined server
 * from AppController at the moment they are called. PropStore, RED_PACKET_PROP and NICK_NAME_PROP
 * pass their category path as a string array instead of separate constants.
 */
using GameAnalyticsSDK;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.Prop;
using System.Linq;

namespace Components.Prop
{
    public class GAImportProp : GA
    {
        /// <summary>
        /// Leading category of most reports; the constants below are second-level segments placed
        /// after it, so changing any value changes the reported event path.
        /// </summary>
        private const string GAME_PROPS_STORE_CATEGORY = "prop";
        private const string PROP_STORE_CATEGORY = "store";
        private const string PROP_PACKAGE_CATEGORY = "package";
        private const string PROP_QUICK_USE = "quickUse";
        private const string PROP_PACKAGE_SHORTCUT_BAR = "packageShortcutBar";
        private const string REWARD_PREVIEW = "RewardPreview";
        /// <summary>
        /// Read from AppController on every access rather than cached, so each report carries the
        /// game sign current at call time.
        /// </summary>
        static string game { get { return Common.AppController.GameSign; } }
        /// <summary>
        /// Falls back to "default" when JoinServerInfo is null, so host-table events still send a
        /// value before any server is joined.
        /// </summary>
        static string safeBetname { get { var hostServerinfo = Common.AppController.Instance.JoinServerInfo; if (hostServerinfo == null) return "default"; return hostServerinfo.safeId; } }
        /// <summary>
        /// Reports a Source flow with item type "prop-reward" and the propId as item id; currency
        /// is wx unless the caller passes another.
        /// </summary>
        public static void Get(string propId, long amount, GA.Resource.ResourceCurrency resourceCurrency = Resource.ResourceCurrency.wx) {
            Report(GAResourceFlowType.Source, "prop-reward", propId, amount, resourceCurrency);
        }

        public static void CheckVersionUpdateOnPropPanel(PropEffectMode mode)
        {
            Report(GAME_PROPS_STORE_CATEGORY, "CheckVersionUpdateOnPropPanel", mode.ToString());
        }

        public static void BuyPropSeedStart(string seedId) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "BuyPropSeedStart", seedId);
        }

        /// <summary>
        /// Always sends the design event with "True" first; the resource Sink is then sent only for
        /// Wuxing or Gem prices. For example, a Gem price of 30 gives a Sink of 30 gem for
        /// "buy-prop" and the seedId, while any other price type returns after the design event.
        /// </summary>
        public static void BuyPropSeedSucc(string seedId, long price, SeedPriceType seedPriceType) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "Buy", true.ToString(), seedId);
            Resource.ResourceCurrency currency;
            switch (seedPriceType) {
                case SeedPriceType.Wuxing: currency = Resource.ResourceCurrency.wx; break;
                case SeedPriceType.Gem: currency = Resource.ResourceCurrency.gem; break;
                default: return;
            }
            Report(GAResourceFlowType.Sink, "buy-prop", seedId, price, currency);
        }

        /// <summary>
        /// Uses the same "Buy" action as success, with failReason in the slot that holds "True" on
        /// success, so both outcomes share one event path and differ by that segment.
        /// </summary>
        public static void BuyPropSeedFail(string seedId, string failReason) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "Buy", failReason, seedId);
        }

        /// <summary>
        /// Has no store sub-segment, and times is sent as a string after the result.
        /// </summary>
        public static void AutoRetryBuySeed(PayChannel channel, int times, string result) {
            Report(GAME_PROPS_STORE_CATEGORY, "AutoRetryBuySeed", channel.ToString(), result, times.ToString());
        }

        public static void PayPropSeedStart(PayChannel channel, string seedId) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "PayStart", channel.ToString(), seedId);
        }

        public static void PayPropSeedDone(PayChannel channel, string seedId) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "PayDone", channel.ToString(), seedId);
        }

        public static void RestorePurchase() {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "RestorePurchase");
        }

        public static void VerifyPayPropSeedFail(PayChannel channel, string seedId) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "PayVerifyFail", channel.ToString(), seedId);
        }

        public static void VerifyPayPropSeedRepeat(PayChannel channel, string seedId) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_STORE_CATEGORY, "PayVerifyRepeat", channel.ToString(), seedId);
        }

        /// <summary>
        /// success is sent as bool.ToString(), so it reads "True" or "False".
        /// </summary>
        public static void UsePropFinish(string propName, bool success) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_CATEGORY, "NewUse", success.ToString(), GetId(propName));
        }

        /// <summary>
        /// A null or empty name becomes "Null", so the report always has a value in this slot;
        /// other names pass through ToGAUnicodeString.
        /// </summary>
        private static string GetId(string propName) {
            if (string.IsNullOrEmpty(propName)) return "Null";
            return propName.ToGAUnicodeString();
        }

        public static void RecyclePropFinish(string propName, bool success) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_CATEGORY, "RecycleProp", success.ToString(), GetId(propName));
        }

        public static void TransPropFinish(string propName, bool success) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_CATEGORY, "NewTransProp", success.ToString(), GetId(propName));
        }

        public static void CancelTransPropFinish(string propName, bool success) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_CATEGORY, "NewCancelTransProp", success.ToString(), GetId(propName));
        }
        
        /// <summary>
        /// propId is passed as given, not through GetId, so an empty id is not replaced by "Null".
        /// </summary>
        public static void AcceptPropFinish(string propId, bool success) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_CATEGORY, "AcceptProp", success.ToString(), propId);
        }
        

        /// <summary>
        /// ShowMyHostTable and ShowHostTable differ only in the action name; both append the
        /// current game sign and server safeId.
        /// </summary>
        public static void ShowMyHostTable() {
            Report(GAME_PROPS_STORE_CATEGORY, "ShowMyHostTable", game, safeBetname);
        }

        public static void ShowHostTable() {
            Report(GAME_PROPS_STORE_CATEGORY, "ShowHostTable", game, safeBetname);
        }

        /// <summary>
        /// The flag saying whether the player already has a table comes before the game and server
        /// segments.
        /// </summary>
        public static void ChangeHostTable(bool selfHasTable) {
            Report(GAME_PROPS_STORE_CATEGORY, "ChangeHostTable", selfHasTable.ToString(), game, safeBetname);
        }

        /// <summary>
        /// Tab holds the same "prop", "store" path that other methods build from two constants,
        /// passed as one array.
        /// </summary>
        public static class PropStore
        {
            static readonly string[] Tab = { "prop", "store" };

            public static void RequireShow(string from)
            {
                Report(Tab, "RequireShow", from);
            }
            
            public static void Error()
            {
                // Always reports the fixed detail "webError", with no further information about
                // the failure.
                Report(Tab, "Error", "webError");
            }

            public static void Show(bool isShow)
            {
                Report(Tab, "Show", isShow.ToString());
            }

            /// <summary>
            /// The tab name is converted directly with ToGAUnicodeString, not through GetId.
            /// </summary>
            public static void ClickTypeTab(string typeName)
            {
                Report(Tab, "ClickTypeTab", typeName.ToGAUnicodeString());
            }

            public static void ClickSeed(PropertySeed seed)
            {
                // Reports the seed's name, not its seedId as the buy events do.
                Report(Tab, "ClickSeed", seed.name.ToGAUnicodeString());
            }

            public static void GuideToPropWhenLack(PropertyRewardType resource, bool confirm)
            {
                // Sends the lacking reward type by enum name and whether the user confirmed the
                // guide.
                Report(Tab, "GuideToPropWhenLack", resource.ToString(), confirm.ToString());
            }

            public static void GuideToStoreWhenLack(PropertyRewardType resource, bool confirm)
            {
                Report(Tab, "GuideToStoreWhenLack", resource.ToString(), confirm.ToString());
            }
        }

        /// <summary>
        /// The quickUse events record whether a new prop can be used directly, together with its
        /// effect mode name.
        /// </summary>
        public static void NotifyNewProp(bool canUseDirectly, PropEffectMode propEffectMode) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "NotifyNewProp", canUseDirectly.ToString(), propEffectMode.ToString());
        }

        public static void NotifyNewPropOnTable(bool canUseDirectly, PropEffectMode propEffectMode) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "NotifyNewPropOnTable", canUseDirectly.ToString(), propEffectMode.ToString());
        }

        public static void NotifyNewPropOnTableShow() {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "NotifyNewPropOnTableShow");
        }

        public static void ShowPropOutlineView() {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "ShowPropOutlineView");
        }

        public static void UseInPropOutlineView(PropEffectMode propEffectMode, bool isFirstPage) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "UseInPropOutlineView", propEffectMode.ToString(), isFirstPage.ToString());
        }

        public static void CloseUsePropOutlineView(bool isByUser) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "CloseUsePropOutlineView", isByUser.ToString());
        }

        public static void UseInPropPackageShortcutBar(string propName) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "Use", GetId(propName));
        }

        /// <summary>
        /// 点开道具界面直接使用
        /// </summary>
        public static void UseInTreasureBox(string propName) {
            // Filed under the packageShortcutBar sub-area, like the other shortcut-bar uses.
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "UseInTreasureBox", GetId(propName));
        }

        public static void AutoUse(bool success, int times, PropertyStatus status) {
            // Sends the success flag, the attempt count and the status enum name, in that order.
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "AutoUse", success.ToString(), times.ToString(), status.ToString());
        }
        
        public static void UseResultInPropPackageShortcutBar(string propName, bool isSucc) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "UseResult", GetId(propName), isSucc.ToString());
        }

        public static void PropPackageShortcutBarShowPropOutline() {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "ShowPropOutline");
        }

        /// <summary>
        /// Members are reported by name, so renaming one changes the value sent in DoubleClick
        /// events.
        /// </summary>
        public enum DoubleClickAction {Use, ShareRedPacket, ShowDetail }
        public static void PropPackageDoubleClick(DoubleClickAction action) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "DoubleClick", action.ToString());
        }

        public static void ClosePropPackageShortcutBarPropOutlineView(bool isByUser) {
            // Reported under the quickUse sub-area with action "ClosePropOutline".
            Report(GAME_PROPS_STORE_CATEGORY, PROP_QUICK_USE, "ClosePropOutline", isByUser.ToString());
        }

        public static void RecycleInPropPackageShortcutBar(string propName) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "Recycle", GetId(propName));
        }

        public static void RecycleResultInPropPackageShortcutBar(string propName, bool isSucc) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "RecycleResult", GetId(propName), isSucc.ToString());
        }

        public static void DragPropPress() {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "DragPropPress");
        }

        public static void DragPropEnd(bool hasTargetUserName) {
            Report(GAME_PROPS_STORE_CATEGORY, PROP_PACKAGE_SHORTCUT_BAR, "DragPropEnd", hasTargetUserName.ToString());
        }

        public static void Preview_Show(PropEffectMode source, StoredItemType storedItemType) {
            // The RewardPreview sub-area records the prop effect mode and stored item type by enum
            // name.
            Report(GAME_PROPS_STORE_CATEGORY, REWARD_PREVIEW, "Show", source.ToString(), storedItemType.ToString());
        }

        public static void Preview_Turn() {
            Report(GAME_PROPS_STORE_CATEGORY, REWARD_PREVIEW, "Turn");
        }

        /// <summary>
        /// Red packet events share this path; Share and Cancel add "Share" and then "Start" or
        /// "Cancel" before the prop id.
        /// </summary>
        private static readonly string[] RED_PACKET_PROP = new []{"prop", "redPacket"};
        public static void ShareRedPacketProp(string propName) {
            Report(RED_PACKET_PROP, "Share", "Start", GetId(propName));
        }

        public static void CancelRedPacketShare(string propName) {
            Report(RED_PACKET_PROP, "Share", "Cancel", GetId(propName));
        }

        public static void CancelRedPacketScan(string propName) {
            Report(RED_PACKET_PROP, "CancelScan", GetId(propName));
        }

        public static void ShareRedPacketPropPlatform(string sharePlatform) {
            // Here "Share" is followed directly by the platform string, with no prop id.
            Report(RED_PACKET_PROP, "Share", sharePlatform);
        }

        public static void ShowRedPacketPropReceiver(string propName) {
            Report(RED_PACKET_PROP, "ShowReceiver", GetId(propName));
        }
        
        /// <summary>
        /// Category path shared by the four nickname input events below.
        /// </summary>
        private static readonly string[] NICK_NAME_PROP = {"prop", "nickNameProp"};
        public static void ShowNickNameInput(bool hasSensitiveWords) {
            // Records whether the input dialog opened with a sensitive-words flag set.
            Report(NICK_NAME_PROP, "ShowInput", hasSensitiveWords.ToString());
        }
        public static void CancelNickNameInput() {
            Report(NICK_NAME_PROP, "CancelInput");
        }
        public static void ConfirmNickNameInput() {
            Report(NICK_NAME_PROP, "ConfirmInput");
        }
        public static void InvalidNickNameInput() {
            Report(NICK_NAME_PROP, "InvalidInput");
        }
    }
}
