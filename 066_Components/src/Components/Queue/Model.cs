/*
 * Queue snapshot: id, status, destination, queue and online counts, and player strings.
 */
namespace Components.Queue
{
    public struct Model
    {
        public string id;
        public Status status;
        public string dest;
        public int queueNum;
        public int onlineNum;
        public string[] players;
    }
}
