/*
 * Shows a base score read from a Clojure map. When an add-base-score entry is present, it animates
 * an increase: the earlier score and a delta label appear with a sound, then after
 * tDelayAddScoreFx the effect object turns on with a second sound, and after a further
 * tDelayAddScore the new score is shown. The DOTween sequence is tagged with this component, so
 * each Refresh kills any pending sequence before reading new data.
 */
using System.Threading.Tasks;
using Components;
using Components.Audio;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using static Nornerio.ClojureTool.Clj;
using Nornerio.ClojureTool;

namespace AppIntegrated.GameObjectBridge {
public class BaseScoreView : MonoBehaviour, IGameObjectView {
    public GameObject root;
    public Components.UI.FlagView vDeltaScore;
    public AudioClip audioDeltaScore;

    public float tDelayAddScoreFx;
    public GameObject goAddScoreFx;
    public AudioClip audioAddScore;

    public float tDelayAddScore;
    public Components.UI.FlagView vScore;

    public Task Refresh(object data) {
        // Without this, callbacks from an earlier sequence could later overwrite the score set by
        // this call.
        DOTween.Kill(this);
        var active = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Keyword("active")), true);
        root.SetActive(active);
        if (!active) {
            return Task.CompletedTask;
        }

        var score = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Keyword("base-score")), 1).ToString();
        var addText = ClojureObjectConverter.Get(data, Keyword("add-base-score"));
        goAddScoreFx.SetActive(false);
        vDeltaScore.gameObject.SetActive(false);

        if (addText == null) {
            vScore.Show(score, false);
            return Task.CompletedTask;
        }

        // If before-score is absent, vScore keeps its previous text until the sequence's final
        // callback.
        if (ClojureObjectConverter.Get(data, Keyword("before-score")) is { } beforeScore) {
            vScore.Show(beforeScore.ToString(), false);
        }

        vDeltaScore.gameObject.SetActive(true);
        vDeltaScore.Show(ClojureObjectConverter.Get(data, Keyword("add-text")).ToString(), false);
        App.audioPlayer.PlayOneShot(audioDeltaScore);
        DOTween.Sequence()
            .SetId(this)
            .AppendInterval(tDelayAddScoreFx)
            .AppendCallback(() => {
                goAddScoreFx.SetActive(true);
                App.audioPlayer.PlayOneShot(audioAddScore);
            })
            .AppendInterval(tDelayAddScore)
            .AppendCallback(() => { vScore.Show(score, false); });
        return Task.CompletedTask;
    }
}
}
