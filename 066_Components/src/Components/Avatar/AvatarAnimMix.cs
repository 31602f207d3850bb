/*
 * Describes one avatar animation request: optional gesture, stance and emotion values with their
 * keys, plus delay, speed, lifecycle callbacks and named event handlers, all set through a fluent
 * chain that starts at Make. Make registers a completion handler that only raises a finished flag,
 * and OnKill callbacks later receive that flag. The playback side drives the mix through the
 * internal methods. They fire a lifecycle phase, fire and remove the handlers matching an event
 * key, or run every remaining skip handler and empty the list.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.Avatar
{
  public class AvatarAnimMix
  {
    public AvatarEmotion? emotion;
    public AvatarGesture? gesture;
    public AvatarStance? stance;
    public string emotionKey;
    public string gestureKey;
    public string stanceKey;
    /// <summary>
    /// Stays 0 until SetDelay is called; only SetDelay writes it.
    /// </summary>
    public float delayTime { get; private set; }
    public float speed = 1f;

    private bool isAnimFinish;
    private List<AnimEvent> events;
    private AnimCallbacks _callbacks;

    private AvatarAnimMix()
    {
      events = new List<AnimEvent>();
    }

    public static AvatarAnimMix Make(AvatarGesture? gesture = null, AvatarStance? stance = null,
      AvatarEmotion? emotion = null, string gestureKey = null, string stanceKey = null, string emotionKey = null)
    {
      AvatarAnimMix animMix = new AvatarAnimMix
      {
        stance = stance,
        gesture = gesture,
        emotion = emotion,
        stanceKey = stanceKey,
        gestureKey = gestureKey,
        emotionKey = emotionKey
      };

      // This handler only marks the mix finished, so an OnKill callback can report completion even
      // when no OnComplete callback was ever supplied.
      AnimCallbacks.Prepare(ref animMix._callbacks)
        .SetCallback(AnimCallbacks.Phase.OnComplete, () => { animMix.isAnimFinish = true; });

      return animMix;
    }

    public override string ToString()
    {
      return $"GESTURE: {gesture}({gestureKey}), STANCE: {stance}({stanceKey}), EMOTION: {emotion}({emotionKey})";
    }

    public AvatarAnimMix SetDelay(float delay)
    {
      delayTime = delay;
      return this;
    }

    public AvatarAnimMix SetSpeed(float speed)
    {
      this.speed = speed;
      return this;
    }

    public AvatarAnimMix AddEventCallback(string eventKey, Action onFire, Action onSkip)
    {
      // An entry is dropped only when all three arguments are null; a null key with handlers is
      // kept and matches InvokeEvent(null).
      if (eventKey == null && onFire == null && onSkip == null) return this;
      events.Add(new AnimEvent {Key = eventKey, onFire = onFire, onSkip = onSkip});
      return this;
    }

    public AvatarAnimMix OnStart(Action callback)
    {
      if (callback != null) AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnStart, callback);
      return this;
    }

    public AvatarAnimMix OnComplete(Action callback)
    {
      if (callback != null)
      {
        // The flag setter is appended to the caller's delegate so the finished flag is still
        // raised whenever this completion handler runs.
        callback += () => { isAnimFinish = true; };
        AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnComplete, callback);
      }

      return this;
    }

    public AvatarAnimMix OnKill(Action<bool> callback)
    {
      if (callback != null)
        AnimCallbacks.Prepare(ref _callbacks).SetCallback(AnimCallbacks.Phase.OnKill, () => { callback(isAnimFinish); });
      return this;
    }

    internal void InvokeCallback(AnimCallbacks.Phase phase)
    {
      _callbacks?.Invoke(phase);
    }

    internal void InvokeEvent(string eventKey)
    {
      // Walking backwards lets RemoveAt drop a match without skipping the next entry. Every
      // handler with the key fires once, newest first, and is removed.
      for (int i = events.Count - 1; i > -1; i--)
      {
        if (events[i].Key == eventKey)
        {
          events[i].onFire?.Invoke();
          events.RemoveAt(i);
        }
      }
    }

    internal void InvokeEventsSkip()
    {
      // Skip handlers run in the order they were added, and then the list is cleared, so a later
      // InvokeEvent finds nothing left to fire.
      foreach (var animEvent in events)
        animEvent.onSkip?.Invoke();
      events.Clear();
    }

    private struct AnimEvent
    {
      public string Key;
      public Action onFire;
      public Action onSkip;
    }
  }
}
