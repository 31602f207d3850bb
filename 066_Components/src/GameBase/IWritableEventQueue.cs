using Nornerio.GameFrame.Extention;
using Nornerio.GameFrame.Log;

namespace GameBase
{
    public interface IWritableEventQueue
    {
        /// <summary>
        /// The bool reports whether the message was accepted.
        /// </summary>
        bool PushMsg<T>(T msg);
        bool Dispatch(object msg);
    }
}
