using System.Text;

namespace GameBase
{
    /// <summary>
    /// A text file stored DES-encrypted with the key, as Base64 text.
    /// </summary>
    public static class CryptoBase64TextFile
    {
        public static bool readFile(string fileName, string key, out string text, out string error)
        {
            text = "";
            string cypher;
            if (!TextFile.readFile(fileName, out cypher, out error))
                return false;
            return CryptoMemoryStream.desDecryptFromBase64String(cypher, key, Encoding.UTF8, out text, out error);
        }

        /// <summary>
        /// Appending decrypts the present content and writes the whole text encrypted again.
        /// </summary>
        public static bool writeFile(string fileName, string key, string text, bool append, out string error)
        {
            string old;
            if (append && readFile(fileName, key, out old, out error))
                text = old + text;
            return TextFile.writeFile(fileName, CryptoMemoryStream.desEncryptToBase64String(text, key, Encoding.UTF8), false, out error);
        }
    }
}
