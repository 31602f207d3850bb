using System;
using System.Collections.Generic;
using Cheers;
using Zalnotia;

namespace Components
{
    /// <summary>
    /// 通过结构描述，直接生成Edn数据
    /// </summary>
    public class RawEdnKeyValues : IEdnData
    {
        /// <summary>
        /// Returned as given, without a copy; a lazy sequence is evaluated again on each
        /// enumeration.
        /// </summary>
        public readonly IEnumerable<Tuple<Edn, Edn>> Data;
        
        public RawEdnKeyValues(IEnumerable<Tuple<Edn, Edn>> data)
        {
            this.Data = data;
        }
        public RawEdnKeyValues(params Tuple<Edn, Edn>[] data) : this((IEnumerable<Tuple<Edn, Edn>>) data)
        {
        }

        public IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues()
        {
            return Data;
        }
    }
}
