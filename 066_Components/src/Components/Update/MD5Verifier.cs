/*
 * Checks data against an expected MD5 hex checksum incrementally. Create returns a verifier, or
 * null when the checksum is empty. Callers feed chunks through CalculateBlock, then call
 * CalculateFinal once, after which IsEqual holds the result.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Components.Update {
  public class MD5Verifier {
    private string checksum;
    private bool isFinish;
    private MD5 md5;
    private bool verifierResult;
    
    public void CalculateBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
      md5.TransformBlock(inputBuffer, inputOffset, inputCount, null, 0);
    }
    
    /// <summary>
    /// With no buffer, the hash is closed with an empty final block. The hash bytes are only
    /// readable after this step.
    /// </summary>
    public void CalculateFinal(byte[] inputBuffer = null, int inputOffset = 0, int inputCount = 0) {
      if (inputBuffer == null) {
        byte[] numArray = new byte[0];
        md5.TransformFinalBlock(numArray, 0, 0);
      }
      else {
        md5.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
      }
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = 0; index < md5.Hash.Length; ++index)
        stringBuilder.AppendFormat("{0:x2}", md5.Hash[index]);
      // The hash is formatted as lowercase two-digit hex and compared ignoring case, so an
      // uppercase expected checksum still matches.
      verifierResult = String.Compare(stringBuilder.ToString(), checksum, true) == 0;
      isFinish = true;
    }
    
    public bool IsEqual {
      get {
        if (isFinish)
          return verifierResult;
        // Reading the result before CalculateFinal throws rather than returning false.
        throw new Exception("Wasn't finished!");
      }
    }
    
    public bool IsFinish {
      get {
        return isFinish;
      }
    }
    
    public static MD5Verifier Create(string checksum) {
      if (!string.IsNullOrEmpty(checksum))
        return new MD5Verifier(checksum);
      return null;
    }
    
    protected MD5Verifier(string checksum) {
      this.checksum = checksum;
      md5 = MD5.Create();
    }
  }
}
