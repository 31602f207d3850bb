/*
 * Plays a rank-start banner: UpdateView stores the model, fills in the rank name, time window,
 * participant count and both sides' players, then runs the entry animation. The banner waits
 * initStayTime at the first point of the start path, then flies along showPath at moveSpeed while
 * growing from initScale to full size. It stays for the display time, after which CloseView flies
 * it along hidePath, shrinks it and destroys the object; the close button calls CloseView early.
 * Sequences use this component as their id, which is how a restart or the auto-close timer cancels
 * the pending one.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using Components.UI.PlayerList;
using Components.User;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Async;
using Task = System.Threading.Tasks.Task;
using Random = System.Random;

namespace Components.RankBoard
{
    public class RankBoardFlagView : ModelingView<RankBoardFlagView.Model>
    {
        [Serializable]
        public class Model
        {
            public RankBoardData rankBoard;
            /// <summary>
            /// Display time in milliseconds; ShowAnim turns it into whole seconds with a floor of
            /// 5.
            /// </summary>
            public long showTime;
            /// <summary>
            /// One entry shows the single-player widgets, while two or more clone a people view per
            /// user; a null or empty array shows neither.
            /// </summary>
            public UserData[] ourSideUserInfo;
            public UserData[] oppositeUserInfo;
            /// <summary>
            /// Path travel speed in units per second, since the path tweens are speed based; 0
            /// makes the computed animation time effectively endless.
            /// </summary>
            public float moveSpeed;
            // 开始幅板路径
            public RankBoardStartPath startPath;
            // 幅板缩放初始大小
            public float initScale;
            // 初始停留时间
            public float initStayTime;
            // 赛事真实参赛人数
            public int peopleCount;
            // 参赛人数后缀，默认为 "人" ，花漾一对一传 "组"
            public string peopleCountUnit = "人";
        }

        [SerializeField] private FlagView closeBtn;
        [SerializeField] private Text rankNameText;
        [SerializeField] private Text rankTimeText;
        [SerializeField] private Text peopleNumberText;
        [SerializeField] private GameObject ourSideMultiplayerGO;
        [SerializeField] private GameObject ourSideSinglePlayerGO;
        [SerializeField] private PlayerListItemView ourSideSinglePlayerView;
        [SerializeField] private Text ourSideSingleUsernameText;
        [SerializeField] private RankBoardFlagPeopleView ourSideRankBoardFlagPeopleView;
        [SerializeField] private GameObject oppositeMultiplayerGO;
        [SerializeField] private GameObject oppositeSinglePlayerGO;
        [SerializeField] private PlayerListItemView oppositeSinglePlayerView;
        [SerializeField] private Text oppositeSingleUsernameText;
        [SerializeField] private RankBoardFlagPeopleView oppositeRankBoardFlagPeopleView;

        private Model _model;

        public override Task UpdateView(Model model)
        {
            // Stored first because SetRankInfo reads the participant count from _model, and the
            // animation reads the path and timings from it.
            _model = model;
            closeBtn.SetSingleListener(CloseView);
            SetRankInfo(model.rankBoard);
            SetUsers(model);
            return ShowAnim();
        }

        private async Task ShowAnim()
        {
            // Cancels a still-pending sequence from an earlier call, so a repeated UpdateView
            // starts over instead of stacking two timelines.
            DOTween.Kill(this);
            gameObject.SetActive(true);
            // Requires showPath to hold at least one point; the banner starts there.
            transform.localPosition = _model.startPath.showPath[0];
            transform.localScale = Vector3.one * _model.initScale;
            transform.localRotation = Quaternion.Euler(_model.startPath.initRotation);
            var animTime = GetAnimTime(_model.startPath.showPath, _model.moveSpeed);
            // Integer division floors milliseconds to seconds: 12500 gives 12, while 3000 gives 3
            // and is raised to the 5-second minimum.
            var showTime = Math.Max(_model.showTime / 1000, 5);
            //延时split时间后出来动画
            DOTween.Sequence()
                .AppendInterval(_model.initStayTime)
                .AppendCallback(() =>
                {
                    // SetSpeedBased makes moveSpeed a speed rather than a duration, so the flight
                    // lasts path length / speed, the same animTime the scale tween uses, and both
                    // end together.
                    transform.DOPath(_model.startPath.showPath, _model.moveSpeed).SetSpeedBased();
                    transform.DOScale(Vector3.one, animTime);
                    // Started at the beginning of the flight, so the display countdown includes
                    // the travel time.
                    DelayAutoClose(showTime);
                })
                .SetId(this);
            // The returned task finishes after the stay, the flight and the display time; with
            // moveSpeed 0 the flight term is about 9.2e18 seconds.
            await new WaitForSeconds(_model.initStayTime + animTime + showTime);
        }

        private float GetAnimTime(Vector3[] Path, float modelMoveSpeed)
        {
            // Guards the division below by returning long.MaxValue as a float, a duration no
            // caller will reach.
            if (modelMoveSpeed == 0f)
            {
                return long.MaxValue; //当平移速度为0时，确保value为最大值
            }

            float dis = 0f;

            // Sums straight segment lengths: points (0,0,0), (3,4,0), (3,4,10) give 5 + 10 = 15,
            // which at speed 5 is 3 seconds; a path of zero or one point gives 0.
            for (int i = 0; i < Path.Length - 1; i++)
            {
                dis += Vector3.Distance(Path[i], Path[i + 1]);
            }

            float animValue = dis / modelMoveSpeed;

            return animValue;
        }

        void SetRankInfo(RankBoardData rankBoardData)
        {
            // A name of the form name(第N期) shows only its leading part; other names show
            // unchanged.
            if (RankBoardUtil.ParsePeriodRankName(rankBoardData.info.rankName, out var shortName, out var periodNum))
            {
                rankNameText.text = shortName;
            }
            else
            {
                rankNameText.text = rankBoardData.info.rankName;
            }

            peopleNumberText.text = $"{_model.peopleCount}{_model.peopleCountUnit}";
            // Both timestamps must be positive, otherwise the time label is cleared; they are in
            // milliseconds, as the one-day comparison shows.
            if (rankBoardData.info.startTime > 0 && rankBoardData.info.endTime > 0)
            {
                string startTimeText, endTimeText;
                // Spans of at least 86,400,000 ms show month and day, and shorter ones show only
                // hours and minutes; for example, a 10:00 to 12:00 window prints 10:00-12:00.
                if (rankBoardData.info.endTime - rankBoardData.info.startTime >= TimeSpan.FromDays(1).TotalMilliseconds)
                {
                    startTimeText = TimeUtility.ToDateString(rankBoardData.info.startTime, "MM月dd日");
                    endTimeText = TimeUtility.ToDateString(rankBoardData.info.endTime, "MM月dd日");
                }
                else
                {
                    startTimeText = TimeUtility.ToDateString(rankBoardData.info.startTime, "HH:mm");
                    endTimeText = TimeUtility.ToDateString(rankBoardData.info.endTime, "HH:mm");
                }
                var rankTimeString = $"{startTimeText}-{endTimeText}";
                rankTimeText.text = rankTimeString;
            }
            else
            {
                rankTimeText.text = "";
            }
        }

        void SetUsers(Model model)
        {
            UserData[] ourSideUserInfo = model?.ourSideUserInfo;
            UserData[] oppositeUserInfo = model?.oppositeUserInfo;
            // With a null or empty array, neither of our side's objects is activated, so both keep
            // their prefab state.
            if (ourSideUserInfo != null && ourSideUserInfo.SafeLength() > 0)
            {
                if (ourSideUserInfo.SafeLength() == 1)
                {
                    ourSideSinglePlayerGO.SetActive(true);
                    ourSideSinglePlayerView.UpdateView(ourSideUserInfo[0]);
                    ourSideSingleUsernameText.text = ourSideUserInfo[0].Username;
                }
                else
                {
                    ourSideMultiplayerGO.SetActive(true);
                    foreach (var userInfo in ourSideUserInfo)
                    {
                        var rankBoardFlagPeopleView = Instantiate(ourSideRankBoardFlagPeopleView, ourSideMultiplayerGO.transform);
                        rankBoardFlagPeopleView.UpdateView(new RankBoardFlagPeopleView.Model()
                        {
                            userInfo = userInfo
                        }); ;
                    }
                }
            }

            if (oppositeUserInfo != null && oppositeUserInfo.SafeLength() > 0)
            {
                if (oppositeUserInfo.SafeLength() == 1)
                {
                    oppositeSinglePlayerGO.SetActive(true);
                    oppositeSinglePlayerView.UpdateView(oppositeUserInfo[0]);
                    oppositeSingleUsernameText.text = oppositeUserInfo[0].Username;
                }
                else
                {
                    oppositeMultiplayerGO.SetActive(true);
                    foreach (var userInfo in oppositeUserInfo)
                    {
                        var rankBoardFlagPeopleView = Instantiate(oppositeRankBoardFlagPeopleView, oppositeMultiplayerGO.transform);
                        rankBoardFlagPeopleView.UpdateView(new RankBoardFlagPeopleView.Model()
                        {
                            userInfo = userInfo
                        }); ;
                    }
                }
            }
        }

        //消失
        public void CloseView()
        {
            // The shrink duration comes from the show path's length, while the exit flight runs
            // along hidePath at moveSpeed; the object is destroyed once the shrink finishes.
            float animTime = GetAnimTime(_model.startPath.showPath, _model.moveSpeed);
            transform.DOPath(_model.startPath.hidePath, _model.moveSpeed).SetSpeedBased();
            transform.DOScale(Vector3.zero, animTime).OnComplete(() => { Destroy(gameObject); });
        }

        void DelayAutoClose(float showTime)
        {
            // Killing by id cancels the show sequence, whose callback is running at this point,
            // and any earlier close timer, so one countdown stays pending.
            DOTween.Kill(this);
            DOTween.Sequence()
                .AppendInterval(showTime)
                .AppendCallback(CloseView)
                .SetId(this);
        }
    }
}
