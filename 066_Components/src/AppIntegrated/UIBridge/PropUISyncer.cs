/*
 * Rebuilds a prop model under a Unity view from a Clojure data map. Sync destroys the view's
 * previous model, sets rotation and uniform scale from the map, yields once, destroys any model
 * placed meanwhile, then builds a new one through CreateProp and stores it on the view. CreateProp
 * builds from the first of the appearance, reward and prop keys present.
 */
using System;
using System.Threading.Tasks;
using clojure.lang;
using Components.Prop;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Pattern.Clojure;
using Nornerio.CoreData.Prop;
using Nornerio.UI.Unity;
using UnityEngine;

namespace AppIntegrated.UIBridge
{
    public class PropUIView : APrefabView
    {
        public PropAndRewardObjectConfig config;
        public PropAndRewardObject CurrentObj { get; set; }
    }

    public class PropUISyncer : AUISyncer<PropUIView>
    {
        private readonly PropAndRewardObjectConfig _defaultCfg;

        private static readonly Keyword KeyScale = Clj.Keyword("scale");
        private static readonly Keyword KeyAppearance = Clj.Keyword("appearance");
        private static readonly Keyword KeyReward = Clj.Keyword("reward");
        private static readonly Keyword KeyProp = Clj.Keyword("prop");

        public PropUISyncer(PropAndRewardObjectConfig propCfg)
        {
            _defaultCfg = propCfg;
        }

        public override string SupportType => "prop-ui";

        public async override void Sync(object data, PropUIView ui)
        {
            var propObj = ui.CurrentObj;
            if (propObj != null && propObj.gameObject != null)
            {
                UnityEngine.Object.Destroy(propObj.gameObject);
            }

            var tf = ui.transform;
            // Missing rotation falls back to Euler (0, 90, 0); a missing scale gives 1400, so
            // localScale becomes (1400, 1400, 1400).
            tf.localRotation =
                Quaternion.Euler(
                    DataConverter.CastVector3(ClojureObjectConverter.Get(data, UIField.Rotation), new Vector3(0, 90, 0)));
            var k = ClojureObjectConverter.CastFloat(ClojureObjectConverter.Get(data, KeyScale), 1400);
            tf.localScale = new Vector3(k, k, k);

            // The caller regains control here, and the rest runs in a later continuation, which is
            // why the view is checked again below.
            await Task.Yield();

            // Another Sync for this slot may have placed a model while this one waited.
            var leftover = ui.CurrentObj;
            if (leftover != null && leftover.gameObject != null)
            {
                UnityEngine.Object.Destroy(leftover.gameObject);
            }

            // Unity's object truth test sends both a null and a destroyed per-view config to the
            // constructor's default.
            propObj = CreateProp(ui.config ? ui.config : _defaultCfg, tf, data);

            ui.CurrentObj = propObj;
        }

        public static PropAndRewardObject CreateProp(PropAndRewardObjectConfig config, Transform transform,
            object data)
        {
            if (TryGet(data, KeyAppearance, out PropertyAppearance appearance))
            {
                return config.CreateAppearance(appearance, transform, false);
            }

            if (TryGet(data, KeyReward, out PropertyReward reward))
            {
                return config.CreateReward(reward, transform, false);
            }

            if (TryGet(data, KeyProp, out Property prop))
            {
                return config.CreateProp(prop, transform, false);
            }

            // With none of the three keys present, Sync stores null as the view's current object.
            return null;
        }

        private static bool TryGet<T>(object data, Keyword keyword, out T output)
        {
            var raw = ClojureObjectConverter.Get(data, keyword);
            // Only a null lookup counts as absent; any present value is mapped and reported as
            // found.
            if (raw != null)
            {
                output = ClojureMapper.MapTo<T>(raw);
                return true;
            }

            output = default;
            return false;
        }
    }
}
