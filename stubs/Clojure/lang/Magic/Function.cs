// Stands in for the MAGIC compiler runtime's typed fn interfaces (return type first, then the argument types).
namespace Magic
{
    public interface Function<R> { R invokeTyped(); }
    public interface Function<R, A1> { R invokeTyped(A1 a1); }
    public interface Function<R, A1, A2> { R invokeTyped(A1 a1, A2 a2); }
    public interface Function<R, A1, A2, A3> { R invokeTyped(A1 a1, A2 a2, A3 a3); }
    public interface Function<R, A1, A2, A3, A4> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4); }
    public interface Function<R, A1, A2, A3, A4, A5> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5); }
    public interface Function<R, A1, A2, A3, A4, A5, A6> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6); }
    public interface Function<R, A1, A2, A3, A4, A5, A6, A7> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7); }
    public interface Function<R, A1, A2, A3, A4, A5, A6, A7, A8> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8); }
    public interface Function<R, A1, A2, A3, A4, A5, A6, A7, A8, A9> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9); }
    public interface Function<R, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10> { R invokeTyped(A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, A7 a7, A8 a8, A9 a9, A10 a10); }
}
