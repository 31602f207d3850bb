namespace ZZMJ.Comm
{
    /// <summary>
    /// 扎鸟规则, as the server's &lt;sg_Birds_Rule&gt; sends it
    /// </summary>
    public enum BirdRuleType
    {
        Fan6Niao,
        HighScore10,
        Restriction4,
        Mo1Niao,
        WoWoNiao
    }
}
