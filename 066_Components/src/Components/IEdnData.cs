/*
 * Exposes its data as a sequence of Edn key and value pairs.
 */
using Zalnotia;
using System;
using System.Collections.Generic;

namespace Components
{
    public interface IEdnData
    {
        IEnumerable<Tuple<Edn, Edn>> ToEdnKeyValues();
    }
}
