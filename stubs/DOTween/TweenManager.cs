// Stand-in for DOTween's tween manager: the running tweens, stepped each frame by a hidden updater component.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            DOTweenComponent.Ensure();
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static void Update(UpdateType type, float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || !t.isPlaying || t.sequenceParent != null) continue;
                // Every update type other than Late and Manual, DOTween's Fixed among them, is
                // stepped here in Update with Time.deltaTime. DOTween steps Fixed tweens in
                // FixedUpdate.
                if ((t.updateType == UpdateType.Late) != (type == UpdateType.Late) || t.updateType == UpdateType.Manual) continue;
                float step = (t.isIndependentUpdate ? unscaledDeltaTime : deltaTime) * t.timeScale * DOTween.timeScale;
                if (!t.delayComplete)
                {
                    t.elapsedDelay += step;
                    if (t.elapsedDelay < t.delay) continue;
                    step = t.elapsedDelay - t.delay;
                    t.delayComplete = true;
                }
                if (!t.startupDone) t.Goto(0, true);
                t.Goto(t.Elapsed + (t.isBackwards ? -step : step), true);
                if (t.isBackwards && t.Elapsed <= 0) t.isPlaying = false;
                if (t.isComplete && t.autoKill) t.DoKill();
            }
        }

        internal static bool Matches(Tween t, object targetOrId) =>
            t.active && (Equals(t.id, targetOrId) || Equals(t.target, targetOrId) || (targetOrId is string s && t.stringId == s) || (targetOrId is int i && t.intId == i));
    }

    // The hidden component whose Update and LateUpdate drive every tween.
    [AddComponentMenu("")]
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;

        internal static void Ensure()
        {
            if (instance != null) return;
            var go = new GameObject("[DOTween]");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
        }

        void Update() => TweenManager.Update(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        void LateUpdate() => TweenManager.Update(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);

        internal static Coroutine Wait(Tween t) { Ensure(); return instance.StartCoroutine(WaitRoutine(t)); }

        static System.Collections.IEnumerator WaitRoutine(Tween t)
        {
            while (t.active && !t.isComplete) yield return null;
        }
    }
}
