/*
 * Contracts for a byte-level connection: connect, send, read, close and process state, with state
 * reported to a delegate set through setNetIODelegate.
 */
using GameBase;
using LitJson;

namespace GameBase
{
    public interface INetIOBase
    {
        bool connect(string hostName, int port);

        bool sendData(byte[] data);

        /// <summary>
        /// The buffer is passed by ref, so an implementation may replace the caller's array rather
        /// than only filling it.
        /// </summary>
        bool readData(ref byte[] data);

        void close();

        void processState(TNetStateInfo netStateInfo);

        void setNetIODelegate(INetIODelegate ioDelegate);

        bool connected { get; }

        bool canRead { get; }
    }

    public interface INetIODelegate
    {
        void didReceiveNetState(TNetStateInfo netStateInfo);
    }
}
