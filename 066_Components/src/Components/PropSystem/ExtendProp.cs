/*
 * Builds one shared Clojure prop system from the "nornerio.prop" namespace and sends prop requests
 * to it. LocalPropHttpProxy serves those requests over HTTP: it reads the request body as EDN,
 * stamps in the current username, runs it through ExtendProp.Request and writes the result back as
 * EDN with a 200, 400 or 500 status. LocalPropLogHandler is a Clojure function that reads the
 * operation, user and prop from a map holding :params and :response, then publishes a
 * prop-operation event to App.Topics. System must run before Request or ResetSystem, because it
 * sets both the shared map and the factory that ResetSystem uses.
 */
using ClojureObject = System.Object;
using clojure.lang;
using GameBase.EngineImport;
using Components.LocalEventSystem;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using GameBase;
using UnityEngine;
using ViewComponents.Async;

using static Nornerio.ClojureTool.Clj;
using Nornerio.Protocol.HTTP;

namespace Components.PropSystem
{
    public static class ExtendProp
    {
        /// <summary>
        /// 道具系统本地数据库相对路径
        /// </summary>
        public const string DefaultDBFilename = "LocalPropDB.dat";

        /// <summary>
        /// Written as the content of a new database file when the path given to System has no file
        /// yet: a map holding an empty :seed map.
        /// </summary>
        private const string DefaultDBInitData = "{:seed {\r\n                      }}";

        /// <summary>
        /// Stays null until System runs, and ResetSystem replaces it. Request reads it without
        /// taking Locker.
        /// </summary>
        static IPersistentMap _sys;

        /// <summary>
        /// Guards only the first creation inside System. ResetSystem and Request do not take this
        /// lock.
        /// </summary>
        static readonly object Locker = new object();

        private static void RequireProp()
        {
            Require("nornerio.prop");
        }

        /// <summary>
        /// The first call builds and caches the system from its arguments. Later calls return the
        /// cached map and ignore path, initData and logHandler.
        /// </summary>
        public static IPersistentMap System(string path = null,
            string initData = DefaultDBInitData,
            IFn logHandler = null)
        {
            lock (Locker)
            {
                if (_sys != null)
                    return _sys;
                RequireProp();
                // The factory captures path, initData and logHandler, so ResetSystem rebuilds the
                // system with the same options as the first call.
                createSystemDelegate = () =>
                {
                    Var mapCtor = Var("nornerio.prop", "system");
                    // With no path, the database lives in memory only.
                    var db = RT.map(RT.keyword(null, "mem?"), true);
                    if (path != null)
                    {
                        var realPath = GameBase.EngineImport.UnityImport.getValidFileName(path);
                        // A missing file is created with initData before the system opens it. An
                        // existing file is left untouched.
                        if (!File.Exists(realPath))
                        {
                            var spit = Var("clojure.core", "spit");
                            spit.invoke(realPath, initData);
                        }

                        db = RT.map(RT.keyword(null, "mem?"), false, RT.keyword(null, "path"), realPath);
                    }

                    var opt = RT.map(RT.keyword(null, "db"), db,
                        RT.keyword(null, "log-handler"), logHandler);
                    return (IPersistentMap)mapCtor.invoke(opt);
                };
                ResetSystem();
                return _sys;
            }
        }

        /// <summary>
        /// Null until System runs. Calling ResetSystem before that invokes a null delegate and
        /// throws NullReferenceException.
        /// </summary>
        static Func<IPersistentMap> createSystemDelegate;

        public static void ResetSystem()
        {
            _sys = createSystemDelegate();
        }

        /// <summary>
        /// Passes the cached system together with the request map to the Clojure request function.
        /// If System has not run yet, _sys is null at this point.
        /// </summary>
        public static ClojureObject Request(ClojureObject ps)
        {
            var req = Var("nornerio.prop", "request");
            return req.invoke(_sys, ps);
        }
    }

    public static class LocalPropHttpProxy
    {
        /// <summary>
        /// Loads clojure.edn once, so the read-string Var can be resolved in RequestDelegate.
        /// </summary>
        static LocalPropHttpProxy()
        {
            Require("clojure.edn");
        }

        /// <summary>
        /// A replaceable hook for handling requests. It defaults to ExtendProp.Request, so the
        /// Clojure system does the work unless this is reassigned.
        /// </summary>
        public static Func<ClojureObject, ClojureObject> ExtendPropRequest = ExtendProp.Request;

        /// <summary>
        /// All the work runs synchronously before the first await. The completion source is always
        /// finished by one of the three branches, so the awaited task below returns at once.
        /// </summary>
        public static async Task<IHttpResponse> RequestDelegate(IHttpRequest req)
        {
            var bdata = req.Data;
            var tcs = new TaskCompletionSource<IHttpResponse>();

            {
                ClojureObject ret;
                try
                {
                    var readString = Var("clojure.edn", "read-string");
                    var writeStr = Var("clojure.core", "pr-str");
                    var mapAssoc = Var("clojure.core", "assoc");
                    // A null body is parsed as an empty string.
                    var edn = readString.invoke(bdata == null ? "" : Encoding.UTF8.GetString(bdata));
                    if (App.database.CurrentUsername != null)
                    {
                        // assoc replaces any :user/name the caller put in the body with the
                        // logged-in user. When nobody is logged in, the body's own value is kept.
                        edn = mapAssoc.invoke(edn, RT.keyword("user", "name"), App.database.CurrentUsername);
                    }

                    ret = ExtendPropRequest(edn);
                    var ednStr = (string) writeStr.invoke(ret);
                    tcs.SetResult(new HttpResponse(200, ednStr.ToBytes()));
                }
                catch (ExceptionInfo ex)
                {
                    ex.LogExceptionWithExtraMessage(req.ToLogInfo());
                    tcs.SetResult(new HttpResponse(400, string.Empty.ToBytes()));
                }
                catch (Exception ex)
                {
                    ex.LogExceptionWithExtraMessage(req.ToLogInfo());
                    tcs.SetResult(new HttpResponse(500, string.Empty.ToBytes()));
                }
            }
            // Holds the response back until the next fixed-update tick, even though it is already
            // known.
            await new WaitForFixedUpdate();
            return await tcs.Task;
        }

        /// <summary>
        /// Null input gives null output. The encoding defaults to UTF-8.
        /// </summary>
        static byte[] ToBytes(this string content, Encoding encoding = null)
        {
            if (content == null)
            {
                return null;
            }

            return (encoding ?? Encoding.UTF8).GetBytes(content);
        }

        static string ToLogInfo(this IHttpRequest request)
        {
            return string.Format("[{0}]{1}", request.Method, request.Uri.AbsolutePath);
        }
    }


    public class LocalPropLogHandler : AFn
    {
        //cache
        private static readonly IFn _getIn = Var("clojure.core", "get-in");

        private static Keyword _params = RT.keyword(null, "params"),
            _opName = RT.keyword("op", "name"),
            _userName = RT.keyword("user", "name"),
            _response = RT.keyword(null, "response"),
            _propId = RT.keyword("prop", "id"),
            _propName = RT.keyword("prop", "name"),
            _propSeed = RT.keyword("prop", "seed"),
            _seedId = RT.keyword("seed", "id");

        /// <summary>
        /// Publishes only when the operation, the user and the prop id are all present. Otherwise
        /// it returns null and does nothing.
        /// </summary>
        public override object invoke(object arg1)
        {
            var op = _getIn.invoke(arg1, RT.vector(_params, _opName));
            var userName = _getIn.invoke(arg1, RT.vector(_params, _userName));
            var propId = _getIn.invoke(arg1, RT.vector(_response, _propId));
            if (op == null || userName == null || propId == null)
            {
                return null;
            }

            //提取拿出日志所需参数
            var eopName = op as Keyword;
            var eUserName = userName as string;
            // A direct cast, so the response's :prop/id must be a boxed Guid. A value of any other
            // type throws InvalidCastException.
            var ePropId = (Guid)propId;
            // The prop name and the seed id use "as string", so a missing value or one of another
            // type becomes null.
            var ePropName = _getIn.invoke(arg1, RT.vector(_response, _propName)) as string;
            var ePropSeedId = _getIn.invoke(
                    arg1, RT.vector(_response, _propSeed, _seedId)
                ) as string;

            //发布
            var evt = LocalEventPublishTopicEvent.PropOpEvent(eUserName,
                eopName, new Nornerio.CoreData.Prop.Property
                {
                    propId = ePropId.ToString(), name = ePropName,
                    propSeed = new Nornerio.CoreData.Prop.PropertySeed
                    {
                        seedId = ePropSeedId
                    }
                }, 0);
            App.Topics.Publish(evt);
            return null;
        }
    }
}
