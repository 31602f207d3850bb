/*
 * Hands out increasing section numbers from a per-instance counter and remembers the latest one
 * per key; unknown keys read back as -1.
 */
using System.Collections.Generic;

namespace GameBase
{
   public class TransactionId
   {
      Dictionary<string, int> SectionMap = new Dictionary<string, int>();
      int m_sectionId = 0;
      public int SectionId {
         get {
            // Every read of SectionId uses up one number.
            return m_sectionId++;
         }
      }

      public int GetSectionId(string key) {
         if (SectionMap.ContainsKey(key)) {
            return SectionMap[key];
         } else {
            return -1;
         }
      }

      public int CreateSectionId(string key) {
         SectionMap[key] = SectionId;
         return SectionMap[key];
      }

      public static int GetNextTransactionId(int current) {
         // Wraps to 0, so int.MaxValue - 1 is the largest result.
         current = current < int.MaxValue - 1 ? current + 1 : 0;
         return current;
      }
   }
}
