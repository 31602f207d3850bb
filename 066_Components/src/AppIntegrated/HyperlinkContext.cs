/*
 * Exposes a clipboard reader to Clojure, plus helpers that accept a hyperlink value as either one
 * map or a sequence of maps. Opening a link does not act directly: it queues an open-hyperlink
 * event on the Clojure system.
 */
using System;
using System.Linq;
using clojure.lang;
using Components;
using Nornerio.ClojureTool;

namespace AppIntegrated
{
    public static class HyperlinkContext
    {
        private const string Tag = "[CljSystem][Hyperlink]";

        public static object BuildContext()
            => Clj.Map(
                Clj.Keyword("f-clipboard"), Clj.Fn((FFunc<object>) SystemAPI.getClipBoard)
            );

        public static object MapHyperlink(object cljHyperlinks, Func<IPersistentMap, IPersistentMap> func)
        {
            // A single map gives func's result directly. Otherwise the Select is lazy, so func
            // runs only when the result is enumerated.
            if(cljHyperlinks is IPersistentMap single) return func(single);
            return cljHyperlinks.CastEnumerable().Cast<IPersistentMap>().Select(func);
        }

        public static void OpenHyperlinks(this object cljHyperlinks)
        {
            if(cljHyperlinks is IPersistentMap single) { OpenCljHyperlink(single); return; }
            foreach (var link in cljHyperlinks.CastEnumerable()) OpenCljHyperlink(link);
        }

        private static void OpenCljHyperlink(object cljHyperlink)
        {
            // Builds {:event-id :event-id/open-hyperlink :hyperlink link} and queues it, so the
            // link opens on a later work-loop tick.
            App.CljSystem.Dispatch(Clj.Map(KeyEventId, KeyOpenLink, KeyHyperlink, cljHyperlink));
        }

        //event

        private static readonly Keyword KeyEventId = Clj.Keyword("event-id");
        private static readonly Keyword KeyOpenLink = Clj.Keyword("event-id", "open-hyperlink");
        private static readonly Keyword KeyHyperlink = Clj.Keyword("hyperlink");
    }
}
