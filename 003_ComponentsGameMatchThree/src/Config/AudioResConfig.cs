/*
 * Inspector-edited asset that holds the audio clips for game events, with labels shown in the
 * editor. GetScore picks a score clip by testing each AudioScore range in array order.
 */
using System;
using System.Linq;
using Components.EditorExtension;
using UnityEngine;


namespace Components.Game.MatchThree.Config
{
    [CreateAssetMenu(fileName = "AudioResConfig.asset", menuName = "音效配置表", order = 0)]
    public class AudioResConfig : ScriptableObject
    {
        [ShowAs("移动音效")] public AudioClip move;
        [ShowAs("移动失败音效")] public AudioClip moveFaild;

        [Header("得分音效")] public AudioScore[] gotScores;

        [ShowAs("消除音效")] public AudioClip blockDestroy;
        [ShowAs("掉落音效")] public AudioClip blockFallDown;
        [ShowAs("选中音效")] public AudioClip focusFallDown;
        [ShowAs("按钮音效")] public AudioClip clickButton;
        [ShowAs("回击音效")] public AudioClip huiJi;
        [Header("进度条阶段音乐")] public AudioClip[] phases;
        [ShowAs("结算背景音乐")] public AudioClip balanceBGM;
        [ShowAs("结算庆祝音效")] public AudioClip balanceCelebrate;
        [ShowAs("爆炸道具音效")] public AudioClip boomEffect;
        [ShowAs("时间道具音效")] public AudioClip timeClearEffect;

        public AudioClip GetScore(int score)
        {
            // Both bounds are inclusive and the first matching entry wins. With ranges 0–99 and
            // 100–max, a score of 150 returns the second clip, and a score that no range covers
            // returns null.
            return gotScores.FirstOrDefault(x => x.scoreMin <= score && score <= x.scoreMax)?.audioClip;
        }
    }

    [Serializable]
    public class AudioScore
    {
        public int scoreMin;
        /// <summary>
        /// The int.MaxValue default leaves a range open-ended unless an upper bound is set.
        /// </summary>
        public int scoreMax = int.MaxValue;
        public AudioClip audioClip;
    }
}
