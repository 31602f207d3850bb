/*
 * Twelve values numbered 0 to 11 in order, with COUNT = 12 as the bound for wrapping: (11 + 1) %
 * 12 = 0.
 */
namespace Mahjong.Tests
{
    public enum Notes
    {
        C = 0,
        CSharp = 1,
        D = 2,
        DSharp = 3,
        E = 4,
        F = 5,
        FSharp = 6,
        G = 7,
        GSharp = 8,
        A = 9,
        ASharp = 10,
        B = 11,
        COUNT = 12,
    }
}
