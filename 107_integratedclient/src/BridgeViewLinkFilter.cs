using clojure.lang;

public partial class BridgeViewLinkFilter
{
    /// <summary>
    /// Keeps a hyperlink's entries other than its :hyperlink/type and :bridge-view-id: the fields
    /// the link sets on the entrance model.
    /// </summary>
    public bool invokeTyped(object entry)
    {
        object k = ((IFn)KeyVar.getRawRoot()).invoke(entry);
        object linkKey = Util.equiv(k, HyperlinkTypeKey) || Util.equiv(k, BridgeViewIdKey) ? Magic.Constants.True : Magic.Constants.False;
        object keep = ((IFn)NotVar.getRawRoot()).invoke(linkKey);
        return keep is bool ? (bool)keep : keep != null;
    }
}
