/*
 * Result of an agreement version check, passed to the caller's callback.
 */
namespace Components.Register
{
    public class TAgreementData
    {
        public bool changed;
        public string text = "";
        public string message = "";
    }
}
