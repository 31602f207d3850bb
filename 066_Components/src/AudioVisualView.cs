/*
 * Creates one UI Image per spectrum sample and one per band under the two roots at Start, then
 * starts an AudioPeer on the source. While isWorking is set (Play sets it) and the source is
 * playing, it sets each bar's height to its value times heightScale every few frames.
 */
using Cheers;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class AudioVisualView : MonoBehaviour
{
  public AudioSource audioSource;
  public Transform sampleRoot;
  public Transform bandRoot;

  public int sample = 64;
  public int band = 8;
  public float heightScale = 10f;
  public int refreshDuration = 1;

  private Image[] audioSampleViews;
  private Image[] audioBandViews;

  private AudioPeer audioPeer;
  private int step;

  [SerializeField]
  private bool isWorking;

  void Start()
  {
    audioSampleViews = new Image[sample];
    for (int i = 0; i < sample; i++)
    {
      var sampleGo = new GameObject();
      audioSampleViews[i] = sampleGo.AddComponent<Image>();
      // Even and odd bars get different tints.
      audioSampleViews[i].color = new Color(i % 2 * 0.5f + 0.5f, 1f - i % 2 * 0.5f, 1f, 1f);
      sampleGo.transform.SetParent(sampleRoot);
    }

    audioBandViews = new Image[band];
    for (int i = 0; i < band; i++)
    {
      var bandGo = new GameObject();
      audioBandViews[i] = bandGo.AddComponent<Image>();
      audioBandViews[i].color = new Color(i % 2 * 0.7f + 0.3f, 1f - i % 2 * 0.3f, 0.7f, 1f);
      bandGo.transform.SetParent(bandRoot);
    }

    audioPeer = new AudioPeer(sample, band);
    audioPeer.Start(audioSource, 0.1f);
  }

  void Update()
  {
    if (!isWorking)
      return;
    // step is compared before it is incremented, so with refreshDuration 1 the bars update on
    // every second frame, and with 0 they update every frame.
    if (step++ < refreshDuration)
      return;

    step = 0;

    if (audioPeer != null && audioSource != null && audioSource.isPlaying)
    {
      var values = audioPeer.Sample;
      var len = Mathf.Min(values.Length, audioSampleViews.Length);
      for (int i = 0; i < len; i++)
      {
        var rt = audioSampleViews[i].rectTransform;
        var size = rt.sizeDelta;
        size.y = values[i] * heightScale;
        rt.sizeDelta = size;
      }

      // Reading Band recomputes the bands from the current Sample array.
      var volume = audioPeer.Band;
      len = Mathf.Min(volume.Length, audioBandViews.Length);
      for (int i = 0; i < len; i++)
      {
        var rt = audioBandViews[i].rectTransform;
        var size = rt.sizeDelta;
        size.y = volume[i] * heightScale;
        rt.sizeDelta = size;
      }
    }
  }

  [ClickMe]
  void Play()
  {
    // Enabling the component lets Update run, and isWorking opens its gate once playback has
    // begun.
    enabled = true;
    audioSource.Play();
    isWorking = true;
  }
}
