/*
 * Fills in the base, win and total points from the summary map. It then flies a copy of prefabFly
 * along curveFly for tFlyS, starting at the curve's first key point, with a sound, and after
 * tDelayFinalScoreS plays the final-score sound. The flight tween is tagged with the GameObject,
 * so the Kill at the start of Refresh stops an earlier flight, and its onKill destroys the copy.
 */
using Components;
using TMPro;
using UnityEngine;
using Nornerio.ClojureTool;
using static Nornerio.ClojureTool.Clj;
using DG.Tweening;
using System.Linq;
using System.Threading.Tasks;
using NaughtyBezierCurves;
using Components.Audio;
using Components.Wingman;
using ViewComponents.Async;

namespace AppIntegrated.GameObjectBridge {
public class FinalScoreView : MonoBehaviour, IGameObjectView {
    public GameObject root;
    public TMP_Text txtBaseScore;
    public TMP_Text txtMingciScore;
    public TMP_Text txtFinalScore;

    public GameObject prefabFly;
    public BezierCurve3D curveFly;
    public float tFlyS;
    public AudioClip audioFly;

    public float tDelayFinalScoreS;
    public AudioClip audioFinalScore;

    public async Task Refresh(object data) {
        var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Keyword("active")), true);
        root.SetActive(active);
        // Kill runs even when inactive, so hiding the view also ends a flight in progress.
        DOTween.Kill(gameObject);
        if (!active) {
            return;
        }

        var summary = ClojureObjectConverter.Get(data, Keyword("summary"));
        txtBaseScore.text = ClojureObjectConverter.Get(summary, Keyword("base-score")).ToString();
        txtMingciScore.text = ClojureObjectConverter.Get(summary, Keyword("win-point")).ToString();
        txtFinalScore.text = ClojureObjectConverter.Get(summary, Keyword("total-point")).ToString();
        var endPoint = curveFly.KeyPoints.First();
        var goFly = Instantiate(prefabFly, endPoint.Position,
            Quaternion.identity);
        goFly.transform.UniformBezierMotion(curveFly, tFlyS, false)
            .SetId(gameObject)
            .onKill = () => {
            Destroy(goFly);
        };
        App.audioPlayer.PlayOneShot(audioFly);
        // Refresh's task completes only after this delay; inactive refreshes return before
        // reaching it.
        await new WaitForSeconds(tDelayFinalScoreS);
        App.audioPlayer.PlayOneShot(audioFinalScore);
    }
}
}
