/*
 * Fills the win-style rows from the winner's balance and returns a DOTween sequence that shows the
 * rows one after another. Show plays the first win style's vocal once, and Reset kills every
 * sequence tagged with this window and plays all rows out.
 */
using Common;
using Components.UIAnimation;
using DG.Tweening;
using Mahjong;
using Mahjong.Balance;
using Cheers;
using System.Collections.Generic;
using UnityEngine;

namespace NCMJ.Balance.View
{
    public class WinStylesWindow : MonoBehaviour
    {
        public List<WinStyles> winStyles;
        public float tableShowInterval = 0.2f;

        public Sequence Show(Model.NCMJPlayerBalance winnerPb)
        {
            Sequence seq = DOTween.Sequence().SetId(this);

            winnerPb.winStyleInfos.ForEach((info, index) =>
            {
                // Row i takes win style i, so the list needs at least as many rows as the winner
                // has win styles.
                var ws = winStyles[index];
                ws.Set(info.name, info.score);

                // The waits add up, so with an interval of 0.2 the rows start at 0, 0.2, 0.6 and
                // 1.2 seconds.
                var waitTime = tableShowInterval * index;

                seq.AppendInterval(waitTime);
                // The row's own tween is started but not added to the sequence, so the sequence
                // does not wait for each row's animation.
                seq.AppendCallback(() => ws.Show());

                if (index == 0)
                {
                    // The seat enum is converted to a wind direction by its integer value, so that
                    // the vocal can be chosen for the winner's wind.
                    WindDirection winnerWind = (WindDirection)(int)winnerPb.seat;
                    seq.AppendCallback(() =>
                    {
                        //播放牌型播报
                        Audio.NCMJAudioSourceManager.Instance.PlayWinTypeVocal(winnerPb.winStyleInfos[0].raw, winnerWind);
                    });
                }
            });

            seq.AppendInterval(tableShowInterval);

            return seq;
        }

        [ClickMe]
        public void Reset()
        {
            DOTween.Kill(this);
            foreach (var it in winStyles)
            {
                it.Reset();
            }
        }
    }
}
