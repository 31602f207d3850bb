/*
 * Turns chat messages into instantiated content views and builds tagged chat content. ParseChat
 * reads the type tag and its properties from the content and strips the formatting through
 * TGameChat.FilterFormat. It picks a prefab: the system prefab when there is no sender, otherwise
 * the one matching the type, else the default. It then instantiates that prefab and hands it the
 * text formatted for channel, sender and receiver. Build goes the other way, wrapping content in a
 * type tag and an optional anchor tag. Awake publishes the instance as Current, so the last one
 * awoken is the one returned.
 */
using UnityEngine;
using GameBase;
using System.Collections.Generic;
using Components.Attributes;

namespace Components.Chat
{
    public class ChatFormatter : MonoBehaviour
    {
        #region 格式化字符串
        const string csFormatChannel = "[{0}]";
        const string csFormatChatNoSender = "{0}{2}";
        const string csFormatChatNormal = "{0}{1}说：{2}";
        const string csFormatChatWithReceiver = "{0}{1}对{3}说：{2}";
        const string csFormatChatToSelf = "{0}{1}自言自语道：{2}";
        const string csFormatChatTrash = "{0}{1}喊道：{2}";
        const string csFormatColor = "<color={0}>{1}</color>";
        #endregion

        #region 格式消息解析规则
        /// <summary>
        /// Tag template: key and value in the opening tag, then the wrapped content and a closing
        /// tag; the escaped literal yields two backslash characters.
        /// </summary>
        const string csChatFormat = "{{\\\\{0}={1}}}{2}{{//}}";
        const string csChatType = "type";
        const string csChatUrl = "anchor";
        const char csPropKvSplit = '=';
        const char csPropItemSplit = '&';
        const char csTypePropSplit = '?';
        #endregion

        [Header("配置聊天列表支持的格式，每种格式需要定义一个唯一的type值。")]
        [SerializeField] ChatContentBase[] ItemPrefabs;

        [AllowNoneAttribute]
        [Header("当本地配置不支持聊天格式时默认使用的显示格式")]
        [SerializeField] ChatContentBase DefaultItemPrefab;

        [AllowNoneAttribute]
        [Header("系统消息的显示格式")]
        [SerializeField] ChatContentBase SystemEventItemPrefab;

        [SerializeField] UnityEngine.Color userNameColor;
        [SerializeField] UnityEngine.Color linkColor;
        [SerializeField] bool showChannel;
        [SerializeField] bool showHeader;
        [SerializeField] bool applyChannelColor;

        [Header("各个频道文字颜色")]
        [SerializeField] ChannelColor[] channelColor;

        [System.Serializable]
        private class ChannelColor
        {
            public TChatType Channel;
            public UnityEngine.Color Color = UnityEngine.Color.white;
        }

        public static ChatFormatter Current
        { get; private set; }

        #region Unity Messages ...

        void Awake()
        {
            Current = this;
        }

        #endregion

        #region Public Methods ...

        public ChatContentBase ParseChat(TChatType chatType, string fromName, string toName, string content)
        {
            ChatContentType actType;
            Dictionary<string, string> properties;
            // The result is ignored: on failure, type and properties keep whatever TryParseType
            // had set before failing, which is Text and null at the start.
            TryParseType(content, out actType, out properties);
            string actContent = TGameChat.FilterFormat(content);
            ChatContentBase prefab = string.IsNullOrEmpty(fromName) ? SystemEventItemPrefab : FindContentPrefabByType(actType);
            if (prefab == null)
            {
                // Reached when the chosen prefab, whether matched, default or system, is
                // unassigned; the caller then gets null.
                DebugWrapper.LogErrorFormat("#ChatFormatter#No Content Prefab Found For Type: {0}", actType);
                return null;
            }
            var chatItem = GameObject.Instantiate<ChatContentBase>(prefab);
            chatItem.gameObject.SetActive(true);

            // Trash talk uses its own template and ignores showHeader and applyChannelColor.
            string formatedText = chatType == TChatType.ctTrashTalk ? Trash(fromName, actContent) : Chat(chatType, fromName, toName, actContent);
            chatItem.Set(formatedText, properties);
            return chatItem;
        }

        /// <summary>
        /// 构建带格式的聊天内容。
        /// </summary>
        public string Build(ChatContentType type, Dictionary<string, string> properties, string content, string url = null)
        {
            if (type == default(ChatContentType) || type == ChatContentType.Text)
            {
                return content;
            }

            string props = properties.printDict(csPropKvSplit.ToString(), csPropItemSplit.ToString());
            string typeProp = string.IsNullOrEmpty(props) ? ((int)type).ToString() : string.Format("{0}{1}{2}", ((int)type).ToString(), csTypePropSplit, props);

            string result = string.Format(csChatFormat, csChatType, typeProp, content);
            if (url != null)
            {
                result = string.Format(csChatFormat, csChatUrl, url.Replace("://", ";"), result);
            }

            return result;
        }
        #endregion

        #region Private Methods ...

        private bool TryParseType(string content, out ChatContentType type, out Dictionary<string, string> properties)
        {
            type = ChatContentType.Text;
            properties = null;
            try
            {
                var typeProps = TGameChat.ParseProperty(content, csChatType);
                if (!string.IsNullOrEmpty(typeProps))
                {
                    // For a tag value of 5?a=1&b=2, splitting on ? gives type 5, and the items a=1
                    // and b=2 become properties a→1 and b→2.
                    var kvs = splitKeyValue(typeProps, csTypePropSplit);
                    type = (ChatContentType)int.Parse(kvs[0]);

                    var props = kvs[1];
                    if (!string.IsNullOrEmpty(props))
                    {
                        var itemProps = props.Split(new char[] { csPropItemSplit }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (itemProps.GetLength(0) > 0)
                        {
                            properties = new Dictionary<string, string>();
                            foreach(string itemProp in itemProps)
                            {
                                kvs = splitKeyValue(itemProp, csPropKvSplit);
                                // A repeated key makes Add throw, which also lands in the catch
                                // with the type already set and the map partly filled.
                                properties.Add(kvs[0], kvs[1]);
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(System.Exception ex)
            {
                DebugWrapper.LogExceptionWithExtraMessage(ex, "尝试解析聊天内容时发生异常：" + content);
                return false;
            }
        }

        string[] splitKeyValue(string value, char split)
        {
            int index = value.IndexOf(split);
            // With no separator, or with the separator as the last character, the whole string is
            // the key and the value is empty; for example a= yields the key a= and an empty value.
            if (index < 0 || index >= (value.Length - 1))
            {
                return new string[] { value, string.Empty };
            }
            else
            {
                return new string[] { value.Substring(0, index), value.Substring(index + 1) };
            }
        }

        string Trash(string fromName, string content)
        {
            // The channel label is always the common one, while the content takes the trash-talk
            // channel colour.
            return string.Format(csFormatChatTrash, formatChannel(TChatType.ctCommon), Generic.UIUtils.WrapColor(fromName, userNameColor),
                Generic.UIUtils.WrapColor(content, getChannelColor(TChatType.ctTrashTalk)));
        }

        private string Chat(TChatType chatType, string fromName, string toName, string content)
        {
            string channel = formatChannel(chatType);

            bool privateChat = !string.IsNullOrEmpty(toName);
            bool hasFromName = showHeader && !string.IsNullOrEmpty(fromName);
            // Placeholders: 0 is the channel, 1 the coloured sender, 2 the content and 3 the
            // coloured receiver. The no-sender template uses only 0 and 2, so hiding the header
            // drops both names.
            string format = hasFromName ? (privateChat ? csFormatChatWithReceiver : csFormatChatNormal) : csFormatChatNoSender;

            UnityEngine.Color color = userNameColor;
            if (privateChat && hasFromName && fromName.Equals(toName))
            {
                format = csFormatChatToSelf;
            }

            // Example with showChannel on and channel colour off: the group channel, sender A and
            // no receiver give [队伍]A说：content, with A wrapped in the user-name colour.
            string result = string.Format(format, channel, Generic.UIUtils.WrapColor(fromName, color), content, privateChat ? Generic.UIUtils.WrapColor(toName, userNameColor) : null);
            if (!applyChannelColor)
            {
                return result;
            }

            return Generic.UIUtils.WrapColor(result, getChannelColor(chatType));
        }

        private string formatChannel(TChatType chatType)
        {
            if (!showChannel)
            {
                return string.Empty;
            }
            return string.Format(csFormatChannel, getChannelName(chatType));
        }

        private UnityEngine.Color getChannelColor(TChatType chatType)
        {
            foreach (var pair in channelColor)
            {
                if (pair.Channel == chatType)
                {
                    return pair.Color;
                }
            }
            return UnityEngine.Color.white;
        }

        private string getChannelName(TChatType chatType)
        {
            switch (chatType)
            {
                case TChatType.ctConsortia:
                    return "公会";
                case TChatType.ctSystem:
                    return "系统";
                case TChatType.ctGroup:
                    return "队伍";
                case TChatType.ctFriend:
                    return "好友";
                case TChatType.ctFans:
                    return "粉丝";
                default:
                    return "房间";
            }
        }

        private ChatContentBase FindContentPrefabByType(ChatContentType contentType)
        {
            foreach (var prefab in this.ItemPrefabs)
            {
                // The first non-null prefab with a matching type wins; without a match
                // DefaultItemPrefab is used, which may be unassigned.
                if (prefab != null && contentType == prefab.Type) return prefab;
            }
            return DefaultItemPrefab;
        }

        #endregion
    }
}
