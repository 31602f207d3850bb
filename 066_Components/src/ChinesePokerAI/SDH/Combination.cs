/*
 * Enumerates every way to choose n of m positions using a 0/1 mask that starts with n ones at the
 * front. The mask advances by moving the first "1 then 0" pair one step right and packing the ones
 * before it back to the start. Each next call reports the current mask's set positions and then
 * advances. Once no such pair exists, the following call returns false, and n must not exceed m.
 */
namespace ChinesePokerAI.SDH
{
    class Combination
    {
        private byte[] m_coding; //the object's code
        private int[] m_index;
        private bool m_isEnd;

        public Combination(int m, int n)
        {
            m_coding = new byte[m];
            m_index = new int[n];
            reset();
        }

        /// <summary>
        /// index is the same array on every call and is overwritten by the next call, so callers
        /// must copy it to keep it. Example m=4, n=2: masks 1100, 1010, 0110, 1001, 0101 and 0011
        /// give {0,1}, {0,2}, {1,2}, {0,3}, {1,3} and {2,3}.
        /// </summary>
        public bool next(out int[] index)
        {
            index = m_index;
            if (m_isEnd)
            {
                return false;
            }
            int n = 0; //choose n objects
            for (int i = 0; i < m_coding.Length; i++)
            {
                if(m_coding[i] != 0){
                    m_index[n] = i;
                    n++;
                }
            }

            // index_2 counts the ones before the first 1-then-0 pair; these are repacked to the
            // front after the swap.
            int index_1 = -1;
            int index_2 = 0;
            for (int i = 0; i < m_coding.Length - 1; i++)
            {
                if (m_coding[i] != 0 && m_coding[i + 1] == 0)
                {
                    index_1 = i;
                    break;
                }
                else
                {
                    if (m_coding[i] != 0)
                    {
                        index_2++;
                    }
                }
            }

            m_isEnd = index_1 < 0;
            if (m_isEnd == false)
            {
                m_coding[index_1] = 0;
                m_coding[index_1 + 1] = 1;
                for (int i = 0; i < index_2; i++)
                {
                    m_coding[i] = 1;
                }
                for (int i = index_2; i < index_1; i++)
                {
                    m_coding[i] = 0;
                }
            }
            return true;
        }

        private void reset()
        {
            m_isEnd = false;
            for (int i = 0; i < m_index.Length; i++)
            {
                m_coding[i] = 1;
            }
            for (int i = m_index.Length; i < m_coding.Length; i++)
            {
                m_coding[i] = 0;
            }
        }
    }
}
