/*
 * First-in first-out queue over a LinkedList whose Items enumeration tolerates removing the item
 * just yielded, which EventQueue uses to drop delivered events mid-scan.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameBase
{
    public class LinkedQueue<T>
    {
        LinkedList<T> list = new LinkedList<T>();

        public void Enqueue(T t)
        {
            list.AddLast(t);
        }

        public T Dequeue()
        {
            // An empty queue throws rather than returning default(T).
            if (list.Count == 0)
                throw new System.IndexOutOfRangeException();
            T t = list.First.Value;
            list.RemoveFirst();
            return t;
        }

        public T Peek()
        {
            if (list.Count == 0)
                throw new System.IndexOutOfRangeException();
            return list.First.Value;
        }

        public bool Remove(T t)
        {
            // Removes only the first equal item; for reference types without an Equals override
            // that is that exact instance.
            return list.Remove(t);
        }

        public IEnumerable<T> Items
        {
            get
            {
                var node = list.First;
                while (node != null)
                {
                    var val = node.Value;
                    // Next is read before yielding, so an item appended while the tail is being
                    // yielded is not visited in this pass.
                    node = node.Next;   // make sure can remove the current node

                    yield return val;
                }
            }
        }

        public void Clear()
        {
            list.Clear();
        }

        public int Count
        {
            get { return list.Count; }
        }
    }
}
