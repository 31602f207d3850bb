/*
 * Turns animation event calls into an observable string stream. GetEventsFrom finds or attaches
 * the receiver so callers can subscribe.
 */
using UniRx;
using UnityEngine;

namespace Components.Avatar
{
  public class AvatarAnimationEventReceiver : MonoBehaviour
  {
    public Subject<string> Events = new Subject<string>();

    public void OnEvent(string event_id)
    {
      Events.OnNext(event_id);
    }

    public static Subject<string> GetEventsFrom(GameObject obj)
    {
      return obj.GetOrAddComponent<AvatarAnimationEventReceiver>().Events;
    }
  }
}
