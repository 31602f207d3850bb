/*
 * Polls an AudioSource's spectrum into Sample on a UniRx timer, and folds Sample into the smaller
 * Band array each time Band is read. Start replaces any running poll, and Stop ends it.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;

public class AudioPeer
{
  public float[] Sample { get; private set; }
  private float[] _band;

  public AudioPeer(int sample = 64, int band = 8)
  {
    Sample = new float[sample];
    _band = new float[band];
  }

  public float[] Band
  {
    get
    {
      MakeBands();
      return _band;
    }
  }

  public void Start(AudioSource audioSource, float intervalSecond = 0.1f)
  {
    if (m_working != null)
      Stop();
    m_working =
      Observable.Interval(TimeSpan.FromSeconds(intervalSecond))
                .Subscribe(_ =>
                {
                  audioSource.GetSpectrumData(Sample, 0, FFTWindow.Blackman);
                }).AddTo(audioSource);
  }

  public void Stop()
  {
    m_working?.Dispose();
    m_working = null;
  }

  IDisposable m_working;

  private float[] MakeBands()
  {
    var sampleStep = Sample.Length / _band.Length;

    var count = 0;
    for (var i = 0; i < _band.Length; i++)
    {
      // Each sample is weighted by its 1-based position in the whole array, and the sum is divided
      // by the band's last position. With 64 samples and 8 bands, band 1 is (s8*9+…+s15*16)/16.
      _band[i] =
              Sample.Skip(count)
                    .Take(sampleStep)
                    .Aggregate(0f, (float t, float n) => (t + (n * (++count))))
            / count;
    }
    return _band;
  }
}
