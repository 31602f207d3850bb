/*
 * Shows an info text that slides in and fades up, holds, then slides out and fades away along a
 * direction given in degrees, and finally deactivates itself. The arrow images are rotated to that
 * direction. The tween sequence is keyed by this component, so each update cancels the previous
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Threading.Tasks;
using Components;
using Components.Audio;
using DG.Tweening;

namespace PokerGames.GD
{
    [Serializable]
    public class GameInfoWithDirectionViewModel
    {
        public bool Show;
        public string InfoText;
        public int DirectionAngleIdx;
    }

    public class GameInfoWithDirectionView : Components.ModelingView<GameInfoWithDirectionViewModel>
    {
        public Text infoText;
        public Transform[] arrowImages;
        public Transform animRoot;
        public CanvasGroup animCanvasGroup;
        public float moveOffset, moveTime, holdTime;

        public AudioClip flyAudio;
        
        [TestModel]
        public GameInfoWithDirectionViewModel test;

        public override Task UpdateView(GameInfoWithDirectionViewModel model)
        {
            // Killing by id also drops the old sequence's final hide callback, so a fresh show is
            // not switched off by an earlier run.
            DOTween.Kill(this);
            this.gameObject.SetActive(model.Show);
            if (model.Show)
            {
                infoText.text = model.InfoText;
                
                // DirectionAngleIdx is used directly as an angle in degrees.
                float angle = model.DirectionAngleIdx* Mathf.Deg2Rad;
                // The arrow's z rotation is (450 - angle) mod 360. For example, 0 gives 90 and 90
                // gives 0.
                var imageAngle = new Vector3(0, 0, (360 - model.DirectionAngleIdx + 90) % 360);
                arrowImages.ForEach(tr => tr.localEulerAngles = imageAngle);
                // For angle 0, p0 is (0, -moveOffset), so the text enters from (0, +moveOffset)
                // and leaves downward.
                var p0 = new Vector3(-Mathf.Sin(angle), -Mathf.Cos(angle), 0) * moveOffset;
                var p2 = -p0;
                var mt = moveTime;
                // Moves and fades in over moveTime, holds for holdTime, then moves to p0 and fades
                // out over moveTime starting at moveTime + holdTime. It then hides the object.
                DOTween.Sequence()
                    .SetId(this)
                    .Append(animRoot.DOLocalMove(Vector3.zero, mt).From(p2))
                    .Insert(0, DOTween.To(() => animCanvasGroup.alpha, v => animCanvasGroup.alpha = v, 1f, mt)
                        .From(0))
                    .AppendInterval(holdTime)
                    .Append(animRoot.DOLocalMove(p0, mt))
                    .Insert(mt + holdTime, DOTween.To(() => animCanvasGroup.alpha, v => animCanvasGroup.alpha = v, 0, mt))
                    .AppendCallback(() =>
                    {
                        this.gameObject.SetActive(false);
                    });
                App.audioPlayer.PlayOneShot(flyAudio, AudioSourceType.Sound);
            }
            return Task.CompletedTask;
        }
    }
}
