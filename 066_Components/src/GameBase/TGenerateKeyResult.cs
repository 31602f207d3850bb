/*
 * Response shape with one code string, read by QueryOncePassword.
 */
using System.Reflection;

namespace GameBase
{
   [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
   public class TGenerateKeyResult
   {
      public string code;
   }
}
