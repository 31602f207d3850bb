/*
 * Read-only order identity: an order id string and a business id string.
 */
namespace Generic.Store
{
    public interface IOrder
    {
        string orderid { get; }
        string bussinessid { get; }
    }
}
