/*
 * Recovers a password from hex text using a key derived from the C: volume serial number.
 * decryptPassword hex-decodes the input with resolveHexPassword, builds key text from the serial,
 * and hands both to decryptBytes. decryptBytes scrambles the key in translateKey, packs it into
 * 16-bit slots, then XORs each byte with a slot while rolling the next slot forward from the
 * ciphertext.
 */
using System;
using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;

namespace GameBase
{
public class DecryptSharePassword
{
    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    private static extern bool GetVolumeInformation(
        string rootPathName,// eg. corresponds to "c:\": , "d:\" etc
        StringBuilder volumeName,// string for the volume name buffer
        uint volumeNameSize, //size of the volume name buffer
        out uint serialNumber,// disk serialnumber
        out uint serialNumberLength, // max length of a filename component
        out uint fileSystemFlags, // file system options
        StringBuilder fileSystemName, // string for the file system name buffer
        uint nFileSystemNameSize //size of the file system name buffer

    );

    /// <summary>
    /// Multiplier and addend that decryptBytes applies when deriving the next 16-bit key slot.
    /// </summary>
    public const int IV1 = 6447407;
    public const int IV2 = 5850529;

    /// <summary>
    /// Returns the serial reported for a root path such as "C:\\"; the name buffers are filled but
    /// not read.
    /// </summary>
    public static uint getDiskSerialNumber(string disk)
    {
        uint serNum;
        uint serNumLength;
        uint flags;
        StringBuilder volname = new StringBuilder(256);
        StringBuilder fsname = new StringBuilder(256);
        uint dwSerNum;
        bool ret = GetVolumeInformation(
            disk,//不用在根目录哪里请注意，这里只要确定磁盘的root目录就好
            volname,
            (uint)volname.Capacity - 1,
            out serNum,
            out serNumLength,
            out flags,
            fsname,
            (uint)fsname.Capacity - 1 );

        dwSerNum = serNum;
        return dwSerNum;
    }

    public static byte[] resolveHexPassword(byte[] hexBytes)
    {
        // Two hex characters make one byte, e.g. "4A" gives 74; an odd trailing character is
        // dropped by the integer division.
        int byteCount = hexBytes.Length / 2;
        byte[] decryBytes = new byte[byteCount];

        for (int i = 0; i < byteCount; i++ )
        {
            char firstChar = Convert.ToChar(hexBytes[i * 2]);
            char lastChar = Convert.ToChar(hexBytes[i * 2 + 1]);
            int dataTemp = (Convert.ToInt32(firstChar.ToString(), 16) << 4) | Convert.ToInt32(lastChar.ToString(), 16);
            decryBytes[i] = Convert.ToByte(dataTemp);
        }
        return decryBytes;
    }

    //加工key
    public static byte[] translateKey(byte[] keyBytes)
    {
        //迭代
        int times = keyBytes.Length * 4;
        // Four passes over the key change keyBytes in place and return the same array; each step
        // rewrites the current byte and the byte indexed by its value modulo the length.
        for (int index = 0; index < times; index++)
        {
            int currentIndex = index % keyBytes.Length;
            int wealIndex = keyBytes[currentIndex] % keyBytes.Length;
            int temp = keyBytes[currentIndex];
            keyBytes[currentIndex] = (byte)(((keyBytes[wealIndex] ^ 75217) + 45833) % 256);
            keyBytes[wealIndex] = (byte)(((temp ^ 58937) + 89821) % 256);
        }
        return keyBytes;
    }

    /// <summary>
    /// 解密byte数据
    /// </summary>
    /// <param name="encryptionBytes">解密数据</param>
    /// <param name="keyBytes">key</param>
    /// <returns>byte[]类型的解密数据</returns>
    public static byte[] decryptBytes(byte[] encryptionBytes, byte[] keyBytes)
    {

        if (encryptionBytes == null || encryptionBytes.Length == 0 || keyBytes == null || keyBytes.Length == 0)
        {
            return null;
        }

        byte[] useKeyBytes = translateKey(keyBytes);

        // Bytes pair big-endian into slots, e.g. 0x12,0x34 gives 0x1234; a 10-byte key yields 5
        // slots, and an odd last byte is left out.
        int keyLength = useKeyBytes.Length / 2;
        ushort[] ivByte = new ushort[keyLength];

        for (int i = 0; i < keyLength; ++i)
        {
            int tempData = useKeyBytes[i * 2] * 256 + useKeyBytes[i * 2 + 1];
            ivByte[i] = Convert.ToUInt16(tempData);
        }

        //解密
        byte[] decryptedBytes = new byte[encryptionBytes.Length];
        for (int index = 0; index < encryptionBytes.Length; ++index)
        {
            // Slots are used starting from 1: with 5 slots, byte 0 uses slot 1 and byte 4 wraps to
            // slot 0; only the slot's high byte is XORed in.
            int realIndex = (index + 1) % keyLength;
            int dataTemp = encryptionBytes[index] ^ (ivByte[realIndex] >> 8);
            decryptedBytes[index] = Convert.ToByte(dataTemp);
            // The next slot is rewritten as (ciphertext byte plus current slot) times IV1 plus
            // IV2, keeping the low 16 bits; slot 0 is never rewritten.
            if (realIndex + 1 < ivByte.Length)
            {
                int Temp = encryptionBytes[index] + ivByte[realIndex];
                 Temp = Temp * IV1 + IV2;
                ivByte[realIndex + 1] = (ushort)Temp;
            }
        }
        return decryptedBytes;
    }

    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="encryptionPassword">加密的密码</param>
    /// <param name="encoding">编码方式</param>
    /// <returns>解密后的密码</returns>
    public static string decryptPassword(string encryptionPassword, Encoding encoding)
    {
        if (!string.IsNullOrEmpty(encryptionPassword))
        {
            // X8 always gives eight hex digits for a uint, and the appended length makes nine
            // characters, so a space is always added; that gives ten key bytes and five slots
            // under a one-byte-per-character encoding.
            string diskMac = getDiskSerialNumber("C:\\").ToString("X8");
            diskMac += diskMac.Length.ToString();
            if (diskMac.Length%2 !=0)
            {
                diskMac += " ";    
            }

            byte[] decryBytes = decryptBytes(resolveHexPassword(encoding.GetBytes(encryptionPassword)), encoding.GetBytes(diskMac));
            return encoding.GetString(decryBytes);
        }
        return "";

    }

}
}
