/// <summary>
/// Image style key for a rank board entry; Default is 0.
/// </summary>
public enum RankBoardEntryImageType
{
    Default = 0,
    PhoneRedeem = 1,
    Wuxing = 2,
    QiPai = 3,
    Trophy = 4,
    Battle = 5,
    Crown = 6,
}
