/*
 * Declares the vocabulary of a share request: target platforms, outcome states, content kinds and
 * the callback signatures for share, authorization and user-info replies. Content classes share a
 * title, description, thumbnail and kind. Each subclass adds one payload: text, an image path or a
 * web page url. Properties with private setters are changed only through their Set methods.
 */
using System.Collections;

namespace Components.UniShare
{
    /// <summary>
    /// The platforms a share or an authorization can go to.
    /// </summary>
    public enum SocialPlatform
    {
        WeChat,
        WeChatMoments,
    }

    public enum ResponseState
    {
        Success,
        Fail,
        Cancel,
    }

    public enum ContentType
    {
        Text,
        Image,
        Webpage,
    }

    /// <summary>
    /// Each callback receives the request id it answers, the outcome, the platform and a Hashtable
    /// of extra reply data.
    /// </summary>
    public delegate void ShareHandler(int reqId, ResponseState state, SocialPlatform platform, Hashtable data);

    public delegate void AuthHandler(int reqId, ResponseState state, SocialPlatform platform, Hashtable data);

    public delegate void UserInfoHandler(int reqId, ResponseState state, SocialPlatform platform, Hashtable data);

    /// <summary>
    /// What is shared: a title, a description and a thumbnail; the subclasses add the payload.
    /// </summary>
    public class ShareContent
    {
        public string Title { get; private set; }
        public string Description { get; private set; }
        public byte[] ThumbData { get; set; }
        /// <summary>
        /// Nothing here ties ContentType to the subclass in use; it is set on its own.
        /// </summary>
        public ContentType ContentType { get; set; }

        public void SetTitle(string title) => Title = title;
        public void SetDescription(string description) => Description = description;
        public void SetContentType(ContentType contentType) => ContentType = contentType;
    }

    public class ShareContentText : ShareContent
    {
        public string Text { get; set; }
    }

    public class ShareContentImage : ShareContent
    {
        /// <summary>
        /// A file path rather than image bytes; the thumbnail alone is carried as bytes.
        /// </summary>
        public string ImagePath { get; private set; }
        public void SetImagePath(string imagePath) => ImagePath = imagePath;
    }

    public class ShareContentWebpage : ShareContent
    {
        public string Url { get; private set; }
        public void SetUrl(string url) => Url = url;
    }
}
