/*
 * Estimates voice presence by averaging the first 30 spectrum bins of a cached per-AudioSource
 * AudioPeer, emitting a value every interval until duration elapses. Detect turns that level into
 * true when it is above 0.1. The peer polls at twice the emission rate and is stopped when the
 * stream completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class VoiceDetecter
{
  const int SampleLength = 512;
  const int SampleStep = 40;
  //简单起见，根据经验用频段直接验证人声是否存在
  const int VoiceLower = 0, VoiceUpper = 1200;

  public static IObservable<bool> Detect(AudioSource audioSource, float duration, float interval)
  {
    return DetectRaw(audioSource, duration, interval)
      .Select(v => v > 0.1f);
  }

  public static IObservable<float> DetectRaw(AudioSource audioSource, float duration, float interval)
  {
    var peer = AudioPeerCacher.get(audioSource, SampleLength, 8, interval * 0.5f);
    return Observable.Interval(TimeSpan.FromSeconds(interval))
                     .TakeUntil(Observable.Timer(TimeSpan.FromSeconds(duration)))
                     .DoOnCompleted(peer.Stop)
                     .Select(_ => RateVoice(peer));
  }

  static float RateVoice(AudioPeer peer)
  {
    var sample = peer.Sample;
    //直接取低频段
    float rate = 0;
    // Peers created here have 512 bins, so indexes 0 to 29 exist.
    for (int i = 0; i < 30; i++)
    {
      rate += sample[i];
    }
    return rate / 30f;
  }

  class AudioPeerCacher
  {
    static Dictionary<int, AudioPeer> peers = new Dictionary<int, AudioPeer>();
    public static AudioPeer get(AudioSource source, int sample, int band, float intervalSecond)
    {
      // Peers are keyed by instance ID, so repeated calls for one source reuse the same peer and
      // restart its polling.
      var id = source.GetInstanceID();
      AudioPeer peer = null;
      if (!peers.TryGetValue(id, out peer))
      {
        peer = new AudioPeer(sample, band);
        peers.Add(id, peer);
      }
      peer.Start(source, intervalSecond);
      return peer;
    }
  }
}
