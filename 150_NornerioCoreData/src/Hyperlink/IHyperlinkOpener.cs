/*
 * Contract for an asynchronous opener, identified by a Type key, that takes a hyperlink and
 * returns one.
 */
using System;
using System.Threading.Tasks;

namespace Nornerio.CoreData.Hyperlink
{
    public interface IHyperlinkOpener
    {
        Type Key { get; }

        Task<IHyperlink> OpenAsync(IHyperlink hyperlink);
    }
}
