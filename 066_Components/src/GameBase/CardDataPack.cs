/*
 * Converts between a list of strings and the byte packet sent on the wire. packageStrList writes a
 * packet-ID byte, the first string, then the remaining strings separated by carriage returns, and
 * appends an MD5-based digest of those bytes. unpackData reads back the bracketed message ID and
 * the carriage-return-separated values as strings.
 */
using System;
using System.Text;
using System.Collections.Generic; 
using GameBase.EngineImport;

namespace GameBase
{
    //数据打包分拆类
    public class CardDataPack
    {
        /// <summary>
        /// Delimiters: a carriage return between values, and '&lt;' and '&gt;' around the message
        /// ID.
        /// </summary>
        private const byte cs_MsgValue_ListSeparator = (byte)('\r');
        private const byte cs_MsgIDBegin_ListSeparator = (byte)('<');
        private const byte cs_MsgIDEnd_ListSeparator = (byte)('>');
        //封装字符串列表
        public static void packageStrList(byte packID, Encoding destEncoding, List<string> strList, 
        out byte[] outData, out int outDataLength){
            outDataLength = 0;
            int strListCount = strList.Count;
            // An empty list gives an empty array and a length of 0, which the sender treats as
            // nothing to send.
            if(strListCount > 0){
                StringBuilder strBuilder = new StringBuilder();
                // A one-character placeholder is encoded first so that its byte can be overwritten
                // with packID; this relies on the encoding writing the space as a single byte.
                strBuilder.Append(" ");//占位符
                strBuilder.Append(strList[0]);
                // No separator follows the first string, because the reader finds its end from the
                // '>' byte; so ["<a>", "x", "y"] becomes space, "<a>x", carriage return, "y"
                // before the ID byte is written.
                for(int i = 1; i < strListCount; i++){
                    strBuilder.Append(strList[i]);
                    if(i != (strListCount - 1)){
                        strBuilder.Append((char)cs_MsgValue_ListSeparator);
                    }
                }
                string sourceText = strBuilder.ToString();
                outData = SysImport.stringToByteArray(sourceText, destEncoding);
                outData[0] = packID;
                byte[] md5BinData;
                // The digest is computed over the whole packet, ID byte included, and appended
                // after it.
                MD5.getMyMD5StrBin8(outData, outData.Length, out md5BinData);
                byte[] newData = new byte[outData.Length + md5BinData.Length];
                outData.CopyTo(newData, 0);
                md5BinData.CopyTo(newData, outData.Length);
                outData = newData;
                outDataLength = newData.Length;

            }else{
                outData = new byte[0];
            }
        }

        //数据分拆，将数据转换成字符串列表
        public static bool unpackData(byte[] data, Encoding srcEncoding, out List<string> outStrList){
            outStrList = new List<string>();

            //首先得到消息的ID
            int idBegin = Array.IndexOf(data, cs_MsgIDBegin_ListSeparator);
            // The ID runs from the first '<' to the next '>' and keeps both brackets. Any bytes
            // before '<', such as a leading ID byte, are skipped, and a missing bracket returns
            // false.
            if(idBegin < 0)return false;

            int idEnd = Array.IndexOf(data, cs_MsgIDEnd_ListSeparator, idBegin + 1);
            if(idEnd < 0)return false;

            int length = idEnd + 1 - idBegin;
            byte[] temp = new byte[length];
            Array.Copy(data, idBegin, temp, 0, temp.Length);
            string msgIDStr = SysImport.byteArrayToString(temp, srcEncoding);
            outStrList.Add(msgIDStr);

            idBegin = idEnd + 1;
            // Splits the rest on carriage returns. Bytes "<a>x", CR, "y", CR yield ["<a>", "x",
            // "y", ""], while no trailing CR yields ["<a>", "x", "y"]; nothing after '>' leaves
            // only the ID.
            while(idBegin < data.Length){
                idEnd = Array.IndexOf(data, cs_MsgValue_ListSeparator, idBegin); 
                if(idEnd < 0){
                    idEnd = data.Length;
                }
                length = idEnd - idBegin;
                temp = new byte[length];
                Array.Copy(data, idBegin, temp, 0, temp.Length);
                string restStr = SysImport.byteArrayToString(temp, srcEncoding);
                outStrList.Add(restStr);
                if(idEnd == (data.Length - 1)){
                    //消息的末尾有个换行符
                    outStrList.Add("");
                    idBegin = data.Length;
                }else{
                    idBegin = idEnd + 1;
                }
            }
  
            return true;
        }
    }
}
