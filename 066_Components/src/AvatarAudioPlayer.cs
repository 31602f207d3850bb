/*
 * Listens on an animation event channel for animation starts. For each start it picks a random
 * matching clip from the config for the event's character and animation mix, then plays it after
 * the clip's delay, either on the avatar's own voice source or through the app-wide audio hub. At
 * most one delayed play is pending at a time, because each new start, Init and Dispose all cancel
 * the previous one held in delayPlayTask.
 */
using System;
using Components;
using Components.Audio;
using Components.Avatar;
using Components.Avatar.Scripts.Configs;
using Nornerio.Bamboo.PubSub;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;

public class AvatarAudioPlayer : MonoBehaviour
{
  [SerializeField]
  private AvatarAudioConfig _audioConfig;

  public void Init(ISub animationEventSub, AudioSource voiceSource)
  {
    // Subscribes only once, so a repeated Init only swaps the voice source and cancels a pending
    // play.
    if (animEventSubscriber == null)
    {
      animEventSubscriber = animationEventSub.Subscribe<AvatarAnimationPlayEvent>(this.OnAnimPlay);
    }
    avatarVoiceSource = voiceSource;
    this.CancelPlayTask();
  }

  public void Dispose()
  {
    animEventSubscriber?.Dispose();
    animEventSubscriber = null;
    this.CancelPlayTask();
  }

  private void OnAnimPlay(AvatarAnimationPlayEvent playEvent)
  {
    HandleStartPlayEvent(playEvent);
  }

  private void CancelPlayTask()
  {
    delayPlayTask?.Cancel();
    delayPlayTask = null;
  }

  private void HandleStartPlayEvent(AvatarAnimationPlayEvent playEvent)
  {
    if (playEvent.Phase != AnimationEventPhase.OnStart)
      return;
    this.CancelPlayTask();
    AvatarAudioConfig.AudioClipItem item;
    if (_audioConfig.TryFindRandomMatch(playEvent.Character, playEvent.AnimMix, out item))
    {
      if (item.AudioClip == null)
        return;
      var playCts = new CancellationTokenSource();
      delayPlayTask = playCts;
      playAudio(item, playCts.Token).ContinueWith(_ =>
      {
        // This runs on a task continuation, and a newer play may already have replaced
        // delayPlayTask, so the field is only cleared when it still holds this play's token.
        if (delayPlayTask == playCts)
          delayPlayTask = null;
        playCts.Dispose();
      });
    }
  }

  async private Task playAudio(AvatarAudioConfig.AudioClipItem clipItem, CancellationToken playTask)
  {
    // Delays of 0.01 s or less play at once without awaiting.
    if (clipItem.DelaySec > 0.01f)
    {
      await new WaitForSeconds(clipItem.DelaySec);
    }

    // Cancellation is checked only after the delay, so a clip that has already started keeps
    // playing.
    if (playTask.IsCancellationRequested)
      return;

    // Player-type clips fall back to the hub when no voice source was given.
    if (clipItem.AudioType == AudioSourceType.Player && avatarVoiceSource != null)
      avatarVoiceSource.PlayOneShot(clipItem.AudioClip);
    else 
      audioPlayer.PlayOneShot(clipItem.AudioClip, clipItem.AudioType);
  }

  private AudioPlayerHub audioPlayer => App.audioPlayer;

  private IDisposable animEventSubscriber;
  private AudioSource avatarVoiceSource;
  private CancellationTokenSource delayPlayTask;
}
