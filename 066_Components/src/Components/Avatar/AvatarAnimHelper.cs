/*
 * Helpers that play an avatar animation as a Unity coroutine and wait for its sequence to end. Run
 * looks up the avatar by seat and plays a gesture mix that stops any playing sequence. It fires
 * onFinish or onSkip from the named animation event and yields until the sequence is killed.
 * SafeOnKill waits for a kill and then runs a callback.
 */
using System;
using System.Collections;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;
using Common;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.Avatar
{
    public static class AvatarAnimHelper
    {
        public class AvatarAnimParameter
        {
            public Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture gesture;
            public string gestureKey;
            public string onFinishEventName;

            public AvatarAnimParameter(Nornerio.CoreData.Hyperlink.Extends.Types.AvatarGesture gesture, string gestureKey,string onFinishEventName)
            {
                this.gesture = gesture;
                this.gestureKey = gestureKey;
                this.onFinishEventName = onFinishEventName;
            }

            public override string ToString()
            {
                return $"{this.gesture}/{this.gestureKey}({this.onFinishEventName})";
            }
        }
        public static IEnumerator Run(int seat, AvatarAnimParameter animParam, Action<AvatarPlayer> onStart,Action onFinish,Action onSkip)
        {
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[seat];
            // A missing or invalid avatar plays nothing and still calls onFinish, so onFinish is
            // reached on both paths.
            if (avatar == null || !avatar.isValid)
            {
                onFinish?.Invoke();
                yield break;
            }
            
            onStart?.Invoke(avatar);
            
            var signal = new WaitForSignal();
            avatar.anim.Play(AvatarAnimMix.Make(gesture:animParam.gesture,gestureKey:animParam.gestureKey)
                .AddEventCallback(animParam.onFinishEventName, onFire:onFinish,onSkip:onSkip)
                .OnKill(_ => signal.Trigger()),stopPlayingSequence:true);
            // The coroutine ends on the sequence's kill, not on the finish event.
            yield return signal;
        }

        public static IEnumerator SafeOnKill(this AvatarAnimation.PlaySequence playSequence, Action onKill)
        {
            var wfs = new WaitForSignal();
            // Registers Trigger as the kill callback; onKill runs only after that signal has
            // fired.
            playSequence.OnKill(wfs.Trigger);
            yield return wfs;
            
            onKill?.Invoke();
        }
    }
}
