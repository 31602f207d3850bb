/*
 * Plays the selected clip and, for the clip's duration, drives blend shape 1 on every avatar from
 * VoiceDetecter's low-frequency level scaled by _mouseAnimScale. When the level stream completes,
 * it stops their trash-talk animation.
 */
using Cheers;
using Components.Avatar;
using GameBase;
using System;
using System.Linq;
using UniRx;
using UnityEngine;

public class LipSyncDemo : MonoBehaviour
{
  [ClickMe]
  public void Play()
  {
    // An out-of-range playIndex plays nothing.
    if (playIndex < 0 || playIndex >= _clips.Length)
      return;
    InitPlayers();
    var clip = _clips[playIndex];
    _audioSource.clip = clip;
    var duration = clip.length;
    _players.ForEach(p => p.PlayTrashTalk());
    VoiceDetecter.DetectRaw(_audioSource, duration, _updateRate)
     .Subscribe(v =>
     {
       _players.ForEach(p =>
       {
         p.SetBlendSharpWeight(1, v * _mouseAnimScale);
       });
     }, () =>
     {
       _players.ForEach(p => p.StopTrashTalk());
     });
    _audioSource.Play();
  }

  private void InitPlayers()
  {
    // Only players that are not yet valid get a random avatar of _sex, so repeated plays keep
    // existing avatars.
    _players
      .Where(p => !p.isValid)
      .ForEach(p => p.CreateRandomBySex(_sex));
  }

  [SerializeField]
  private AudioSource _audioSource;
  [SerializeField]
  private AvatarPlayer[] _players;
  [SerializeField]
  private TSex _sex;
  [SerializeField]
  private AudioClip[] _clips;
  [SerializeField]
  private float _mouseAnimScale = 100;
  [SerializeField]
  private float _updateRate = 0.1f;


  [SerializeField]
  private int playIndex;
}
