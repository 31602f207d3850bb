using clojure.lang;

public partial class FrequencySubset
{
    /// <summary>
    /// Whether every item of coll1 is in coll2 at least as often.
    /// </summary>
    public bool invokeTyped(object coll1, object coll2)
    {
        FrequencyAtMost atMost = new FrequencyAtMost();
        atMost.freq2 = ((IFn)FrequenciesVar.getRawRoot()).invoke(coll2);
        return RT.booleanCast(((IFn)EveryVar.getRawRoot()).invoke(atMost, ((IFn)FrequenciesVar.getRawRoot()).invoke(coll1)));
    }
}
