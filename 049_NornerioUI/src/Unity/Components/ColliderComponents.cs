/*
 * Configures a GameObject's physics collider from a Clojure map whose area-type keyword picks box,
 * sphere or capsule. The size, center, radius, height and direction entries are read as the chosen
 * shape needs. The chosen collider is enabled or created through EnableOrCreateFirst and returned.
 * A "none", missing or unknown area type instead disables every Collider on the object and returns
 * null.
 */
using System.Collections.Generic;
using UnityEngine;
using Nornerio.ClojureTool;
using Lang = Nornerio.ClojureTool.Clj;
using Clojure = clojure.lang;

namespace Nornerio.UI.Unity.Components
{
    public static partial class ColliderComponents
    {
        private static readonly Clojure.Keyword KAreaType = Lang.Keyword("area-type");
        private static readonly Clojure.Keyword KSize = Lang.Keyword("size");
        private static readonly Clojure.Keyword KCenter = Lang.Keyword("center");
        private static readonly Clojure.Keyword KRadius = Lang.Keyword("radius");
        private static readonly Clojure.Keyword KHeight = Lang.Keyword("height");
        private static readonly Clojure.Keyword KDirection = Lang.Keyword("direction");

        public static Collider UpdateCollider(GameObject go, object data)
        {
            // A null keyword gives a null name, which matches no case and falls into the default
            // branch.
            switch (ClojureObjectConverter.CastKeyword(data.Get(KAreaType))?.Name)
            {
                case "box":
                    var box = EnableOrCreateFirst<BoxCollider>(go);
                    box.size = DataConverter.CastVector3(data.Get(KSize));
                    box.center = DataConverter.CastVector3(data.Get(KCenter));
                    return box;
                case "sphere":
                    var sphere = EnableOrCreateFirst<SphereCollider>(go);
                    sphere.radius = ClojureObjectConverter.CastFloat(data.Get(KRadius));
                    sphere.center = DataConverter.CastVector3(data.Get(KCenter));
                    return sphere;
                case "capsule":
                    var capsule = EnableOrCreateFirst<CapsuleCollider>(go);
                    capsule.radius = ClojureObjectConverter.CastFloat(data.Get(KRadius));
                    capsule.height = ClojureObjectConverter.CastFloat(data.Get(KHeight));
                    // Unity reads direction as an axis index: 0 is X, 1 is Y, 2 is Z.
                    capsule.direction = ClojureObjectConverter.CastInt(data.Get(KDirection));
                    capsule.center = DataConverter.CastVector3(data.Get(KCenter));
                    return capsule;
                default:
                case "none":
                    // GetComponents refills the shared Results list with this object's colliders,
                    // so the loop touches only the current object's colliders.
                    go.GetComponents(Results);
                    foreach (var col in Results)
                    {
                        col.enabled = false;
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Static scratch list shared by all calls and refilled each time the disabling branch
        /// runs.
        /// </summary>
        private static readonly List<Collider> Results=new List<Collider>();
    }
}
