namespace GameBase
{
    /// <summary>
    /// The short digest the packets and DES keys carry: the middle 8 bytes of the MD5 (the
    /// 16-hex-char MD5).
    /// </summary>
    public static class MD5
    {
        public static void getMyMD5StrBin8(byte[] data, int length, out byte[] outBin)
        {
            var hash = System.Security.Cryptography.MD5.HashData(new System.ReadOnlySpan<byte>(data, 0, length));
            outBin = new byte[8];
            System.Array.Copy(hash, 4, outBin, 0, 8);
        }
    }
}
