/*
 * Static helpers that DES-encrypt text to bytes or Base64 and decrypt it back, plus an uppercase
 * hex MD5 digest of a string. Key and optional IV strings both go through generateKey_64Bits,
 * which UTF-8 encodes them for MD5.getMyMD5StrBin8; an empty IV string uses the shared IV array
 * instead. The Base64 methods only add encoding around desEncrypt and desDecrypt, and decryption
 * reports failure as false plus an error message instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GameBase
{
    public class CryptoMemoryStream
    {
        //定义密钥向量
        static readonly byte[] IV = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };   

        static byte[] getIVKey( string iv)
        {
            // A non-empty iv is derived the same way as the key, so the same iv text must reach
            // both encryption and decryption.
            if (!string.IsNullOrEmpty(iv))
            {
                return generateKey_64Bits(iv);
            }
            return IV;
        }

        static byte[] generateKey_64Bits(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                //定义密钥
                byte[] buf = System.Text.Encoding.UTF8.GetBytes(key);
                byte[] outBin =null;

				// The array written to outBin becomes the DES key or IV, so it must be 8 bytes or
				// CreateEncryptor and CreateDecryptor throw.
				MD5.getMyMD5StrBin8(buf, buf.Length, out outBin);
                return outBin;
            }
            return null;
        }

        /// <summary>
        /// md5得到16进制的结果
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string getMd5HashHexString_32Bytes(string input)
        {
          //使用输入字符串创建一个新的MD5对象实例  
          System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

          //将输入字符串转换为字节数组并计算哈希数据  
          byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
          // System MD5 yields 16 bytes, so the result is always 32 hex characters.
          byte[] hash = md5.ComputeHash(inputBytes);

          //创建一个新的Stringbuilder来收集字节并创建字符串  
          StringBuilder sb = new StringBuilder();

          //循环遍历哈希数据的每一个字节并格式化为十六进制字符串  
          for (int i = 0; i < hash.Length; i++)
          {
              // X2 writes two uppercase digits per byte with a leading zero, e.g. 10 becomes "0A"
              // and 255 becomes "FF".
              sb.Append(hash[i].ToString("X2"));
          }

          return sb.ToString();
        }
        /// <summary>
        /// des的内存加密
        /// </summary>
        /// <param name="plainText">要加密的消息明文</param>
        /// <param name="key">密码</param>
        /// <param name="srcEncoding">原始文本编码</param>
        /// <returns>返回成功加密的结果字符串</returns>
        public static byte[] desEncrypt(string plainText, string key, Encoding srcEncoding, string iv = "")
        {
            // An empty key or plaintext returns null, which desEncryptToBase64String turns into an
            // empty string.
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(plainText))
            {
                return null;
            }

            byte[] rgbIV = getIVKey(iv);
            //声明一个DES对称计算对象
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] rgbKey = generateKey_64Bits(key);
            byte[] outputBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write))
                {
                    // The default DES mode pads to whole 8-byte blocks, so 5 encoded bytes give 8
                    // bytes of output and exactly 8 give 16.
                    using (StreamWriter sw = new StreamWriter(cs, srcEncoding)) 
                    {
                        sw.Write(plainText);
                    }
                    // Read only after the StreamWriter is disposed: that flushes and closes the
                    // CryptoStream, which writes the final padded block, and reading earlier would
                    // lose it. ToArray still works on the closed MemoryStream.
                    outputBytes = ms.ToArray();
                }
            }

            return outputBytes;
        }

        /// <summary>
        /// des的内存解密
        /// </summary>
        /// <param name="bytes">要解密的字节数据</param>
        /// <param name="key">解密密码</param>
        /// <param name="destEncoding">要解析成的内容编码</param>
        /// <param name="decryptString"></param>
        /// <param name="error"></param>
        /// <returns>true成功, false失败</returns>
        public static bool desDecrypt(byte[] bytes, string key, Encoding destEncoding, out string decryptString, out string error, string iv = "")
        {
            decryptString = "";
            error = "";
            // Both outs are set first, so every false return leaves empty strings; empty input
            // fails without an error message.
            if (string.IsNullOrEmpty(key) || bytes == null || bytes.Length == 0)
            {
                return false;
            }

            // Anything thrown while decrypting, such as a failed padding check under a wrong key
            // or IV, is caught; its message goes to error and false is returned.
            try
            {
                byte[] rgbIV = getIVKey(iv);
                MemoryStream ms = new MemoryStream(bytes);

                //声明一个DES对称计算对象
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] rgbKey = generateKey_64Bits(key);
                //利用byte数组创建一个解密流对象

                CryptoStream decStream = new CryptoStream(ms, des.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read);

                //创建读取数据流对象，并传入解密的Encoding和数据流，由它来转换。
                StreamReader reader = new StreamReader(decStream, destEncoding);

                //输出解密内容
                decryptString = reader.ReadToEnd();
                return true;
            }
            catch (Exception exp)
            {
                error = exp.Message;
            }
            return false;
        }

        /// <summary>
        /// des的内存加密
        /// </summary>
        /// <param name="plainText">要加密的消息明文</param>
        /// <param name="key">密码</param>
        /// <param name="srcEncoding">原始文本编码</param>
        /// <returns>返回成功加密的base64结果字符串</returns>
        public static string desEncryptToBase64String(string plainText, string key, Encoding srcEncoding, string iv = "")
        {
            byte[] byteCypher = desEncrypt(plainText, key, srcEncoding, iv);
            if (byteCypher != null && byteCypher.Length != 0)
            {
                return Convert.ToBase64String(byteCypher);
            }
            return "";
        }

        /// <summary>
        /// des的内存解密
        /// </summary>
        /// <param name="cypherBase64Text">要解密的Base64编码字符串</param>
        /// <param name="key">解密密码</param>
        /// <param name="destEncoding">要解析成的内容编码</param>
        /// <param name="decryptString"></param>
        /// <param name="error"></param>
        /// <returns>true成功, false失败</returns>
        public static bool desDecryptFromBase64String(string cypherBase64Text, string key, Encoding destEncoding, out string decryptString, out string error, string iv = "")
        {
            decryptString = "";
            error = "";
            if (!string.IsNullOrEmpty(cypherBase64Text))
            {
                byte[] bytes = null;
                try
                {
                    // Malformed Base64 throws here; its message goes to error, bytes stays null,
                    // and false is returned without decrypting.
                    bytes = Convert.FromBase64String(cypherBase64Text);
                }
                catch (Exception exp)
                {
                    error = exp.Message;
                }
                if (bytes != null)
                {
                    // desDecrypt reassigns both outs, so the result and the error come only from
                    // decryption.
                    return GameBase.CryptoMemoryStream.desDecrypt(bytes, key, destEncoding, out decryptString, out error, iv);
                }
            }
            return false;
        }

    }
}
