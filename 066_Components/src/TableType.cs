/// <summary>
/// Table shape; Unknown is 0 and so the default value.
/// </summary>
public enum TableType
{
    Unknown = 0,
    Square = 1,
    Round = 2,
}
