/*
 * Defines a contract for objects that can be halted, returning a result.
 */
namespace zalnotia.fun_map
{
    public interface Haltable
    {
        object halt_BANG_();
    }
}
