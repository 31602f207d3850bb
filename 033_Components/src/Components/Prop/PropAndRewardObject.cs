/*
 * Displays either a property or a property reward as a scene object and keeps its child visuals in
 * sync. UpdateProp and UpdateReward store one of the two and clear the other, then send an
 * appearance to the virtual UpdateAppr hook, which is empty here and meant for subclasses.
 * UpdateShell, UpdateAppearanceEffect and UpdateFeatureAppearanceEffect each destroy the child
 * they created earlier and instantiate a replacement under this transform. Every Update method
 * returns this, so calls can be chained. While the object is enabled, a coroutine cycles through
 * the feature children and shows one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop
{
    /// <summary>
    /// 道具-道具奖励等物体
    /// </summary>
    public class PropAndRewardObject : MonoBehaviour
    {
        /// <summary>
        /// Seconds each feature stays visible in the carousel before the next one is shown; the
        /// value below it is the gap during which all features are hidden.
        /// </summary>
        [Header("特性展示轮播切换时间(秒)")] private float featureCarouselRate = 5;

        [Header("特性展示轮播切换之间消失时间(秒)")]
        private float featureCarouselHideRate = 0;

        public Property prop { get; private set; }
        public PropertyReward reward { get; private set; }
        private GameObject shell;
        private GameObject appearanceEffect;
        private List<GameObject> AppearanceFeatures { get; set; }

        /// <summary>
        /// The conditional is evaluated last. If there is no prop and the reward is a store reward,
        /// the result is whether that reward has a seed; otherwise it is whether a prop is set.
        /// Example: prop null and a goods reward gives false, so the reward's own appearance is
        /// used.
        /// </summary>
        public bool ShowAsProp => prop == null && reward?.type == PropertyRewardType.store ? reward?.seed != null : prop != null;

        /// <summary>
        /// Falls back to the reward's seed, which is cast to Property, so the result is null when
        /// neither is present.
        /// </summary>
        public Property PropToShow => (Property) prop ?? reward?.seed;


        public PropAndRewardObject UpdateProp(Property prop)
        {
            this.prop = prop;
            reward = null;
            // UpdatePropAppr reads prop.Appearance, so the argument must not be null.
            UpdatePropAppr(PropToShow);
            return this;
        }

        public PropAndRewardObject UpdateReward(PropertyReward reward)
        {
            prop = null;
            this.reward = reward;
            // prop has just been cleared, so this is true only for a store reward that carries a
            // seed; the seed is then shown as a prop.
            if (ShowAsProp)
            {
                UpdatePropAppr(PropToShow);
            }
            else
            {
                UpdateRewardAppr(reward);
            }

            return this;
        }

        public PropAndRewardObject UpdateAppearance(PropertyAppearance appearance)
        {
            UpdateAppr(appearance);
            return this;
        }

        public PropAndRewardObject UpdateShell(GameObject shellPrefab, PropertyAppearance appr)
        {
            if (shell != null)
            {
                // Clearing the field keeps a later call from destroying the same object again.
                Destroy(shell);
                shell = null;
            }

            if (shellPrefab != null)
            {
                shell = Instantiate(shellPrefab, transform, false);
                // Only shells that carry a ShellView receive the appearance; any other prefab is
                // shown as instantiated.
                shell.GetComponent<ShellView>()?.UpdateView(appr);
            }


            return this;
        }


        public PropAndRewardObject UpdateAppearanceEffect(GameObject appearanceEffectPrefab)
        {
            if (appearanceEffect != null)
            {
                Destroy(appearanceEffect);
                appearanceEffect = null;
            }

            if (appearanceEffectPrefab != null)
            {
                appearanceEffect = Instantiate(appearanceEffectPrefab, transform, false);
            }

            return this;
        }

        public PropAndRewardObject UpdateFeatureAppearanceEffect(GameObject[] featurePrefabs)
        {
            // The list is replaced with a new instance rather than cleared, because the carousel
            // detects a swap by comparing list references.
            AppearanceFeatures?.ForEach(Destroy);
            AppearanceFeatures = new List<GameObject>();
            if (featurePrefabs != null)
            {
                featurePrefabs.ForEach(f =>
                {
                    if (f != null)
                    {
                        var obj = Instantiate(f, transform, false);
                        AppearanceFeatures.Add(obj);
                        // An exception from one tag view is logged and swallowed, so the remaining
                        // feature prefabs are still instantiated.
                        try
                        {
                            obj.GetComponent<View.IPropShowTagView>()?.RefreshViewIn(this);
                        }
                        catch (Exception e)
                        {
                            DebugWrapper.LogExceptionWithExtraMessage(e, $"IPropShowTagView.RefreshViewIn");
                        }
                    }
                });
            }

            return this;
        }


        /// <summary>
        /// The carousel restarts on every enable; OnDisable stops it, so only one copy runs at a
        /// time.
        /// </summary>
        void OnEnable()
        {
            StartCoroutine(CarouselShowFeatures());
        }

        private IEnumerator CarouselShowFeatures()
        {
            while (true)
            {
                if (AppearanceFeatures != null)
                {
                    // A single feature is simply kept visible. An empty list makes the foreach
                    // below do nothing.
                    if (AppearanceFeatures.Count == 1)
                    {
                        AppearanceFeatures[0].SetActive(true);
                    }
                    else
                    {
                        // Keeps the current list reference so the check after each wait can tell
                        // whether the features were rebuilt meanwhile.
                        var features = AppearanceFeatures;
                        foreach (var o in features)
                        {
                            AppearanceFeatures?.ForEach(f => f.SetActive(false));

                            yield return new WaitForSeconds(featureCarouselHideRate);
                            // If the list was replaced during the wait, o may already be
                            // destroyed, so the pass ends and the loop restarts with the new list.
                            if (!ReferenceEquals(features, AppearanceFeatures)) break;
                            o.SetActive(true);
                            yield return new WaitForSeconds(featureCarouselRate);
                        }
                    }
                }

                // Yields a frame on every pass, so the endless loop never runs without yielding
                // when there are no features or only one.
                yield return null;
            }
        }

        protected virtual void UpdatePropAppr(Property prop)
        {
            UpdateAppr(prop.Appearance);
        }

        protected virtual void UpdateRewardAppr(PropertyReward reward)
        {
            UpdateAppr(reward.Appearance);
        }

        protected virtual void UpdateAppr(PropertyAppearance appr)
        {
        }

        void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
