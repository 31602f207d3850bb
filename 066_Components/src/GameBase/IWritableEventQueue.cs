/*
 * Producer-side queue contract: a typed push or an untyped dispatch, each returning a bool.
 */
using Nornerio.GameFrame.Extention;

namespace GameBase
{
    public interface IWritableEventQueue
    {
        bool PushMsg<T>(T msg);
        bool Dispatch(object msg);
    }
}
