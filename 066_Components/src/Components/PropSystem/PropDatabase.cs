/*
 * Holds one prop service's settings and its in-memory prop and seed tables, along with extension
 * helpers that decide whether a Property can be used, pick its effect mode, and append a path to a
 * Uri.
 */
using Nornerio.CoreData.Prop;
using Nornerio.Protocol.HTTP;
using Components.DataCenter;
using System;
using System.IO;
using System.Linq;
using BestHTTP;
using Nornerio.Protocol.HTTP;
using UnityEngine;

namespace Components.PropSystem
{
    using Path = System.IO.Path;
    /// <summary>
    /// The tables start empty, and SeedsForSale starts as an empty array rather than null.
    /// </summary>
    public class PropDatabase
    {
        public PropTable Props = new PropTable();
        public SeedTable Seeds = new SeedTable();
        public PropertySeed[] SeedsForSale = { };
    }

    public static class PropertyExtension
    {
        /// <summary>
        /// 结合Api给出的validto和LocalDB给出的dbtime得出该道具是否可用
        /// </summary>
        public static bool IsUseable(this Property p, GlobalDataCenter db)
        {
            // All four checks must pass. The validTo check is strict, so a prop whose validTo
            // equals NowMsInPropSvr already counts as unusable.
            return p.status != PropertyStatus.used &&
                   p.status != PropertyStatus.expired &&
                   db.NowMsInPropSvr < p.validTo && //Check local Prop DB timestamp in case some prop was used offline
                   db.IsOwnedByCurrentUser(p);
        }
        
        public static Components.Prop.PropEffectMode GetPropEffectModeOrDefault(this Property p, Components.Prop.PropEffectMode propEffectMode = Components.Prop.PropEffectMode.Package)
        {
            // The ShowShellPropPanel tag always wins. Without it, the caller's mode is returned,
            // which is Package by default.
            if (p.Appearance.ShowTags.Contains(PropertyShowTag.ShowShellPropPanel))
            {
                return Components.Prop.PropEffectMode.Shell;
            }

            return propEffectMode;
        }


        public static Uri WithSuffix(this Uri uri,string suffix)
        {
            // Leading slashes are trimmed because Path.Combine returns the second argument alone
            // when it is rooted. Without the trim, "/x" would drop the base URI.
            return new Uri(Path.Combine(uri.AbsoluteUri,suffix.TrimStart('/')));
        }
    }

    public class PropService
    {
        /// <summary>
        /// PropService识别号
        /// </summary>
        public readonly PropServiceId ID;

        /// <summary>
        /// PropService地址
        /// </summary>
        public readonly Uri Uri;

        /// <summary>
        /// PropService使用的AcceptType
        /// </summary>
        public readonly AcceptType AcceptType;
        
        /// <summary>
        /// 返回值至少需要gzip的数据大小
        /// </summary>
        public readonly long MinGzipSize;
        

        /// <summary>
        /// Each service gets its own database, created empty in the constructor.
        /// </summary>
        public readonly PropDatabase Database;

        public readonly GlobalDataCenter GlobalDB;


        public PropService(PropServiceId id,Uri uri, long minGzipSize, AcceptType acceptType,GlobalDataCenter globalDb)
        {
            ID = id;
            Uri = uri;
            MinGzipSize = minGzipSize;
            AcceptType = acceptType;
            this.GlobalDB = globalDb;
            Database = new PropDatabase();
        }
    }
}
