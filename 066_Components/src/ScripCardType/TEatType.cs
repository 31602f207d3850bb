namespace ScripCardType
{
    // 吃牌类型: the first csEatTypeEnumCount values index the eat type tree
    public enum TEatType
    {
        etNull = -1,
        etHead,
        etMiddle,
        etTrail,
        etHitchSingle,
        etHitchDouble,
        et2710
    };
}
