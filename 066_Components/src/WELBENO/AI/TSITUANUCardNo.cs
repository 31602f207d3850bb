namespace WELBENO.AI
{
    /// <summary>
    /// Card units of this game. ucError to ucZ follow AIUtils.pointTable index for index; the last
    /// three are the patterns ValidCard reads ('B', 'R' without a unit, 'Y'/'Z').
    /// </summary>
    public enum TSITUANUCardNo
    {
        ucError,
        uc3,
        uc4,
        uc5,
        uc6,
        uc7,
        uc8,
        uc9,
        ucT,
        ucJ,
        ucQ,
        ucK,
        ucA,
        uc2,
        ucY,
        ucZ,
        ucAnyMore,          // 任意点数, 至少Count张
        ucAnySame,          // 任意同一点数, Count张
        ucYYYZ              // 三张Y加一张Z
    }
}
