/*
 * Plays the end-of-round effect from a game-over model, either a fading draw banner with sounds or
 * a timed win effect. It reports through timeTaken how long the effect runs.
 */
using System;
using System.Collections;
using DG.Tweening;
using Mahjong.Model;
using UnityEngine;
using UI;
using Components;
using Mahjong;
using UnityEngine.UI;
public class MahjongGameOver : ModelingViewInTime<GameOverModel>
{
    [SerializeField] protected Animator _winScreenFx;
    [SerializeField] protected CanvasRenderer _drawScreenFx;
    
    public float winAnimDuration = 6;
    public float drawAnimDuration = 4;
    
    /// <summary>
    /// timeTaken becomes drawAnimDuration (4 by default) for a draw, or winAnimDuration (6) when
    /// winnerWind is 0. Any other case plays nothing and yields 0.
    /// </summary>
    protected override void UpdateModel(GameOverModel model, ref float timeTaken) {

        float animTime = 0;
        if (model.isDrawGame) {
            PlayDraw(model.callback);
            animTime = drawAnimDuration;
        }
        else if (model.winnerWind == 0) {
            StartCoroutine(PlayWinCo()); 
            animTime = winAnimDuration;
        }

        timeTaken = animTime;
    }
    
    /// <summary>
    /// Hides both effect objects immediately.
    /// </summary>
    public void Reset()
    {
        _winScreenFx.gameObject.SetActive(false);
        _drawScreenFx.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the win effect with a dragon sound and hides it after winAnimDuration. No model
    /// callback is invoked here.
    /// </summary>
    public IEnumerator PlayWinCo()
    {
        _winScreenFx.gameObject.SetActive(true);
        MahjongAudioSourceManager.Instance.PlayDragonSfx();
        yield return new WaitForSeconds(winAnimDuration);
        _winScreenFx.gameObject.SetActive(false);
    }
    
    public void PlayDraw(Action onComplete) {
        _drawScreenFx.gameObject.SetActive(true);
        // Starting from alpha 0 makes the fade-in begin invisible even if an earlier run left the
        // banner showing.
        _drawScreenFx.SetAlpha(0);
        Sequence seq = DOTween.Sequence();
        // Fades in over 0.5 s, holds for drawAnimDuration, then fades out over 0.5 s, which totals
        // 5 s with the default 4.
        seq.Append(DOTween.To(() => _drawScreenFx.GetAlpha(),_drawScreenFx.SetAlpha, 1, 0.5f))
            .AppendInterval(drawAnimDuration)
            .Append(DOTween.To(() => _drawScreenFx.GetAlpha(),_drawScreenFx.SetAlpha, 0, 0.5f));
        // The banner is hidden and the callback runs only after the fade-out ends. A null callback
        // is skipped.
        seq.OnComplete(() =>
        {
            _drawScreenFx.gameObject.SetActive(false);
            onComplete?.Invoke();
        });
        
        MahjongAudioSourceManager.Instance.PlayHuangZhuangSfx();
        MahjongAudioSourceManager.Instance.PlayHuangZhuangVocal();
    }
}
