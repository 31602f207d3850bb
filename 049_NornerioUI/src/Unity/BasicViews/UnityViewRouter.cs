/*
 * Resolves a two-element route to a GameObject. Only a name route is handled, by GameObject.Find;
 * any other type returns null.
 */
using clojure.lang;
using Nornerio.ClojureTool;
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews
{
    public static class UnityViewRouter
    {
        private static readonly IFn Nth = Clj.Var("clojure.core", "nth");

        private static readonly Keyword KeyName = Clj.Keyword("name");

        public static GameObject Default(GameObject rawGameObject, object route)
        {
            // Elements 0 and 1 are read with nth, so the route needs at least two.
            var 选择器类型 = Nth.invoke(route, 0);
            var 选择器参数 = Nth.invoke(route, 1);
            if (KeyName.Equals(选择器类型))
                return GameObject.Find(ClojureObjectConverter.CastString(选择器参数));
            return null;
        }
    }
}
