namespace GameBase
{
   public class CanSkipBalanceSecondTopic
   {
      /// <summary>
      /// Null until a listener assigns it, so callers must check it before invoking.
      /// </summary>
      public System.Action OnBalanceFinish;
   }
}
