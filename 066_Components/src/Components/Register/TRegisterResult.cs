/*
 * Outcome passed to Register's callback; message holds the success hint or the error text.
 */
namespace Components.Register
{
    public class TRegisterResult
    {
        public bool isSucc;
        public string userName = "";
        public string password = "";
        public string message = "";
    }
}
