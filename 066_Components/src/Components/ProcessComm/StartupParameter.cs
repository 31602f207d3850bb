/*
 * Reads and writes the -sp startup argument, which carries a username, password, target and game
 * between processes. BuildString encrypts a query-style string with AES, using a per-machine value
 * plus a random salt as the key, and writes the salt in front of the Base64 ciphertext.
 * ParseString finds the argument after -sp, decrypts it the same way and splits it into key=value
 * pairs. Both ends derive the key from the C drive's serial number, so a string decrypts only
 * where that serial matches the one it was built with. Any decoding failure yields an empty result
 * rather than an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Common;
using GameBase;
using Nornerio.CoreData.Hyperlink;
using UnityEngine;

namespace Components.ProcessComm
{
    public struct StartupParameter
    {
        public string username;
        public string password;
        public string target;
        public string game;

        const string sp_head = "-sp";
        const char salt_spliter = '-';

        /// <summary>
        /// Both username and password must be non-empty; target and game are not checked.
        /// </summary>
        public bool HasUserInfo()
        {
            return !String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password);    
        }

        public static String[] GetRawStartupParameter()
        {
            return System.Environment.GetCommandLineArgs();
        }

        public static StartupParameter ParseString(string[] rawStr)
        {
            var result = new StartupParameter();
            if (rawStr.IsNullOrEmpty())
            {
                return result;
            }
            // The encrypted value must be the argument right after an exact "-sp" token. For
            // example, args ["app.exe", "-sp", "AB12-xyz="] give "AB12-xyz=".
            int spIdx = Array.FindIndex(rawStr, s => s == sp_head);
            if (spIdx < 0)
            {
                return result;
            }
            // A trailing -sp with nothing after it returns an empty result.
            string rawSp = rawStr.SafeGetWithDefault(spIdx + 1, String.Empty);
            if (String.IsNullOrEmpty(rawSp))
            {
                return result;
            }

            try
            {
                // A wrong key, bad Base64 or bad padding all throw here. The exception is logged
                // and every field is left null.
                rawSp = DecryptSp(rawSp);
            }
            catch (Exception ex)
            {
                DebugWrapper.LogExceptionWithExtraMessage(ex, "解码启动参数失败");
                return result;
            }

            foreach (var paramPair in rawSp.Split('&'))
            {
                // Splits on the first '=' only, so values may contain '='; "password=a=b" sets
                // password to "a=b". Pairs without '=' and unknown keys are skipped, and a
                // repeated key keeps its last value.
                var pair = paramPair.Split(new[] { '=' }, 2);
                if (pair.Length < 2)
                {
                    continue;
                }

                switch (pair[0])
                {
                    case "username":
                        result.username = pair[1];
                        break;
                    case "password":
                        result.password = pair[1];
                        break;
                    case "target":
                        result.target = pair[1];
                        break;
                    case "game":
                        result.game = pair[1];
                        break;
                    default:
                        break;
                }
            }
            return result;
        }

        public IHyperlink GetHyperlink()
        {
            // Only the "server_list" target maps to a link. Any other target, including null,
            // returns null.
            if (target == "server_list")
            {
                return new HyperlinkOpeners.ServerListHyperlink()
                {
                    GameType = GameSigns.ParseServerGameType(game)
                };
            }

            return null;
        }

        public static String BuildString(StartupParameter p)
        {
            // Writes only username and password, plus a from field that ParseString ignores;
            // target and game are not included. Values are inserted unescaped, so they must not
            // contain '&'. An '=' is fine because parsing splits on the first one only.
            var spStr = $"from=rallerio&username={p.username}&password={p.password}";
            // The result is "-sp <salt>-<base64>", which becomes two tokens on a command line,
            // matching ParseString's lookup of the next argument.
            return $"{sp_head} {EncryptSp(spStr)}";
        }

        static byte[] EncryptStringToBytes_Aes(Aes aesAlg, string plainText)
        {
            // An empty string throws ArgumentNullException, just as null does.
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException(nameof(plainText));
            }
            byte[] encrypted;
            var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
            using (var msEncrypt = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }
                    // Disposing the writer first disposes the crypto stream, which writes the
                    // final padded block. Only then does the buffer hold the complete ciphertext.
                    encrypted = msEncrypt.ToArray();
                }
            }
            return encrypted;
        }

        static string DecryptStringFromBytes_Aes(Aes aesAlg, byte[] cipherText)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException(nameof(cipherText));
            }
            string plaintext = null;
            var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
            using (var msDecrypt = new MemoryStream(cipherText))
            {
                using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                using (var srDecrypt = new StreamReader(csDecrypt))
                {
                    // ReadToEnd strips the PKCS7 padding. A wrong key usually surfaces here as a
                    // padding exception.
                    plaintext = srDecrypt.ReadToEnd();
                }
            }

            return plaintext;
        }

        static string EncryptSp(string sp)
        {
            var key = GenerateKey();
            var salt = GenerateSalt();
            using (var aes = CreateAes(key + salt))
            {
                var encrypted = EncryptStringToBytes_Aes(aes, sp);
                // The salt is hex and Base64 never contains '-', so DecryptSp can split on the
                // first '-'.
                return $"{salt}{salt_spliter}{Convert.ToBase64String(encrypted)}";
            }
        }

        static string DecryptSp(string sp)
        {
            int spliterIdx = sp.IndexOf(salt_spliter);
            var key = GenerateKey();
            var salt = string.Empty;
            // Without a separator, the whole string is treated as ciphertext with an empty salt.
            if (spliterIdx > -1)
            {
                salt = sp.Substring(0, spliterIdx);
                sp = sp.Substring(spliterIdx + 1);
            }
            using (var aes = CreateAes(key + salt))
            {
                return DecryptStringFromBytes_Aes(aes, Convert.FromBase64String(sp));
            }
        }

        static Aes CreateAes(string key)
        {
            var keyBitLength = 256;
            // SHA-256 yields exactly 32 bytes, so Take(32) keeps the whole digest as a 256-bit AES
            // key.
            var keyBytes = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key)).Take(keyBitLength / 8).ToArray();
            var result = Aes.Create();
            // ECB mode uses no IV, so the zero-filled 16-byte IV has no effect on the output.
            result.Mode = CipherMode.ECB;
            result.Padding = PaddingMode.PKCS7;
            result.KeySize = keyBitLength;
            result.Key = keyBytes;
            result.IV = new byte[16];
            return result;
        }

        static string GenerateKey()
        {
            // Formats the drive serial number as uppercase hex, padded to at least 8 digits.
            return GameBase.DecryptSharePassword.getDiskSerialNumber("C:\\").ToString("X8");
        }

        static string GenerateSalt()
        {
            // Picks a fresh random number from 10000 up to, but not including, Int32.MaxValue,
            // formatted as hex padded to 8 digits; 10000 gives "00002710".
            return new System.Random().Next(10000, Int32.MaxValue).ToString("X8");
        }
    }
}
