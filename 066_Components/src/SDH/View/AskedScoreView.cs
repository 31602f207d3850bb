/*
 * Shows each seat's bid in a bubble and styles that seat's score text by level. A reset model
 * hides the root child, all bubbles and backgrounds. Otherwise the seat goes through the optional
 * mapper to a display index. History only writes the text, while live bids show a bubble and
 * background and can play a voice. The style comes from passLevelConfig when passing by
 * multiplier, else the clamped mulIdx level, else the level found from the score.
 */
using GameBase;
using PokerGames.SDH.Room.View;
using System;
using UnityEngine;
using Components;
using Components.UI;
using Components.Attributes;
using UnityEngine.UI;

namespace SDH.View {
    public class AskedScoreView : ModelingViewInTime<AskedScoreView.Model> {

        [Serializable]
        public struct Model {
            public bool reset;
            public int seat;
            public PlayerScore askedScore;
            public bool isHistory;
            public bool playVoice;

            /// <summary>
            /// 档位索引。为 null 时按分数取档；否则取 levelConfigs 中对应档位（越界时夹取到有效范围）
            /// </summary>
            public int? mulIdx;

            /// <summary>
            /// 按倍数分档模式下的不叫标记。为 true 时套用 passLevelConfig
            /// </summary>
            public bool isPassByMul;
        }

        /// <summary>
        /// Shown instead of a number when the score equals _passScore.
        /// </summary>
        private const string PassText = "不叫";

        [SerializeField] BubbleViewHub bubble;
        [SerializeField] GameObject[] scoreBgs;

        /// <summary>
        /// 表示“不叫”的叫牌分数
        /// </summary>
        [SerializeField] int _passScore;

        [Header("等级配置，按MinScore降序排列")]
        [SerializeField] LevelConfig[] levelConfigs;

        [Header("按 bid-multipliers 分档时，不叫专用配置（MinScore 字段忽略）")]
        [SerializeField] LevelConfig passLevelConfig;
        [SerializeField] Text[] scoreTexts;
        [SerializeField, AllowNone] AngleIndexMapper indexMapper;


        [Serializable]
        public struct LevelConfig {
            public int MinScore;
            public int fontSize;
            public Color topColor;
            public Color bottomColor;
            public AudioClip audioClip;
        }

        int[] _prevAskedScores;

        protected override void UpdateModel(Model model, ref float timeTaken) {
            if(model.reset) {
                // The first child acts as the root of all visuals; reset hides it and the update
                // path reactivates it.
                transform.GetChild(0).gameObject.SetActive(false);
                bubble.HideAll(0);
                foreach(var item in scoreBgs) {
                    item.SetActive(false);
                }
                return;
            }
            transform.GetChild(0).gameObject.SetActive(true);
            int index = MapIndex(model.seat);
            if(model.isHistory) {
                scoreTexts[index].text = score2text(model.askedScore.score);
            } else {
                UpdateAskedScores(model.seat, index, model.askedScore, model.playVoice);
            }

            LevelConfig level;
            if(model.isPassByMul) {
                level = passLevelConfig;
            } else if(model.mulIdx != null) {
                // Example with 3 configs: mulIdx 5 clamps to 2 and -1 clamps to 0.
                int idx = Mathf.Clamp(model.mulIdx.Value, 0, levelConfigs.Length - 1);
                level = levelConfigs[idx];
            } else {
                level = GetLevel(model.askedScore.score);
            }
            ApplyLevel(scoreTexts[index], level);
        }

        private void ApplyLevel(Text text, LevelConfig config) {
            text.fontSize = config.fontSize;
            var textGrad = text.GetComponent<TextVerticalGradientColor>();
            if(textGrad != null) {
                textGrad.colorTop = config.topColor;
                textGrad.colorBottom = config.bottomColor;
            }
        }

        private void UpdateAskedScores(int seat, int index, PlayerScore askedScore, bool playVoice) {
            // Pass counts as an ask even when _passScore is negative.
            bool wasPass = askedScore.score == _passScore;
            bool isAsk = askedScore.score >= 0 || wasPass;

            string text = score2text(askedScore.score);
            // Asks and passes send -1 to ShowBubble and other scores send 0, and only asks and
            // passes light the seat background.
            int autoHide = isAsk ? -1 : 0;
            bubble.ShowBubble(index, text, autoHide);
            // An empty scoreBgs skips backgrounds; a non-empty one must have an entry for every
            // mapped index.
            if(scoreBgs.Length > 0) {
                scoreBgs[index].SetActive(isAsk);
            }
            if(playVoice) {
                SDHAudioSourceMgr.Instance.PlayAskScore((TSeatType)seat, askedScore.score, askedScore.voice);
            }
        }

        /// <summary>
        /// Returns the first config whose MinScore is at or below the score, which relies on
        /// descending order: with [100, 80, 0], a score of 85 picks 80. A score below every entry
        /// falls back to element 0.
        /// </summary>
        LevelConfig GetLevel(int score) {
            for(int i = 0; i < levelConfigs.Length; ++i) {
                if(levelConfigs[i].MinScore <= score) {
                    return levelConfigs[i];
                }
            }
            return levelConfigs[0];
        }

        private string score2text(int score) {
            // Any other score is shown with the 分 suffix, for example 80 becomes 80分.
            return score == _passScore ? PassText : $"{score}分";
        }

        private int MapIndex(int index) {
            // Without a mapper the seat number is used as the index directly.
            return indexMapper == null ? index : indexMapper[index];
        }
    }
}
