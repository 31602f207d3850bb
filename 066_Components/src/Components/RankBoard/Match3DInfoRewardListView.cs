/*
 * Shows one rank label and a paged row of reward items for that rank. UpdateView stores the
 * rewards, writes the rank text and builds the first page. The left and right buttons wired in
 * Start move _pageNumber by one and rebuild through ShowRewards. ShowRewards first sets button
 * visibility from the page, then recreates the item views for that page, numberOfBooths at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.Assertions;
using ViewComponents.Data;

namespace Components.RankBoard {
    public class Match3DInfoRewardListView : ModelingView<Match3DInfoRewardListView.Model> {
        [Serializable]
        public class Model {
            public IntRange rankRange;
            public PropertyReward[] rewards;
        }

        [SerializeField] private Match3DInfoRewardItemView rewardItemPrefab;

        [SerializeField] private GameObject rewardRoot;
        [SerializeField] private int numberOfBooths = 3;
        [SerializeField] private Vector3 firstRewardPosition = new Vector3(0.1f, 0, 0);
        [SerializeField] private Vector3 rewardIntervalPosition = new Vector3(-0.32f, 0, 0);
        [SerializeField] private TextMesh rankText;
        [SerializeField] private Components.UI.FlagView leftBtn;
        [SerializeField] private Components.UI.FlagView rightBtn;
        [SerializeField] private AudioClip clickAudioClip;

        /// <summary>
        /// Item views of the page on screen; GenerateRewards destroys them and replaces the list on
        /// each rebuild.
        /// </summary>
        public List<Match3DInfoRewardItemView> rewardGOList = new List<Match3DInfoRewardItemView>();
        private int _pageNumber;
        private bool _firstPage;
        private bool _lastPage;
        List<PropertyReward> _allRewards;

        /// <summary>
        /// The arrows step the page without bounds checks of their own. The page stays in range
        /// because SetBtnActive hides the left arrow on page 0 and the right arrow on the last
        /// page.
        /// </summary>
        private void Start() {
            leftBtn.SetSingleListener(() => {
                _pageNumber--;
                ShowRewards();
                App.audioPlayer.PlayOneShot(clickAudioClip);
            });
            rightBtn.SetSingleListener(() => {
                _pageNumber++;
                ShowRewards();
                App.audioPlayer.PlayOneShot(clickAudioClip);
            });
        }

        public override Task UpdateView(Model model) {
            // OfType drops null entries as well as filtering by type. A null reward array leaves
            // _allRewards null, which GenerateRewards turns into an empty page.
            _allRewards = model.rewards?.OfType<PropertyReward>().ToList();
            SetRanks(model.rankRange);
            ShowRewards();
            return Task.CompletedTask;
        }

        private void ShowRewards() {
            SetBtnActive();
            GenerateRewards();
        }

        private void SetRanks(IntRange rankRange) {
            if (rankRange.Min == rankRange.Max) {
                rankText.text = string.Format("第 {0} 名", rankRange.Min);
                return;
            }
            
            rankText.text = string.Format("第 {0}~{1} 名", rankRange.Min, rankRange.Max);
        }

        private void SetBtnActive() {
            _firstPage = _pageNumber == 0;
            // This is the last page when the page's end reaches the reward count. With 7 rewards
            // and 3 booths, pages 0 and 1 end at 3 and 6, and page 2 ends at 9 >= 7.
            _lastPage = ((_pageNumber + 1) * numberOfBooths) >= _allRewards.SafeLength();
            leftBtn.gameObject.SetActive(!_firstPage);
            rightBtn.gameObject.SetActive(!_lastPage);
        }

        private void GenerateRewards() {
            foreach (var reward in rewardGOList) {
                DestroyImmediate(reward.gameObject);
            }

            rewardGOList = new List<Match3DInfoRewardItemView>();

            // Takes the slice for the current page, clipped at the end. Page 2 of 7 rewards with 3
            // booths starts at 6 and takes Min(3, 1) = 1 item.
            var rewards = _allRewards?.GetRange(_pageNumber * numberOfBooths, Mathf.Min(numberOfBooths, _allRewards.SafeLength() - _pageNumber * numberOfBooths)) ?? new List<PropertyReward>();
            
            var currentRewardPosition = firstRewardPosition;
            foreach (var reward in rewards) {
                var propertyReward = Instantiate(rewardItemPrefab, rewardRoot.transform);
                propertyReward.UpdateView(reward);
                propertyReward.transform.localPosition = currentRewardPosition;
                rewardGOList.Add(propertyReward);
                // Each item is offset by rewardIntervalPosition from the one before, so with the
                // defaults the x positions run 0.1, -0.22, -0.54.
                currentRewardPosition += rewardIntervalPosition;
            }
        }
    }
}
