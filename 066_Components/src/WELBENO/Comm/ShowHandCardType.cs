namespace WELBENO.Comm
{
    /// <summary>
    /// Stages of asking to show hands; sent as an int and indexes Strings.showHandCardTypeStr.
    /// The two waiting stages are the client's own menu stages.
    /// </summary>
    public enum ShowHandCardType
    {
        cancel,
        request,
        accept,
        deny,
        waitingResp,
        waitingChoose
    }
}
