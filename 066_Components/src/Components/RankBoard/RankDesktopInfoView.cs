/*
 * Renders a player's standing on a rank board: the rank or a status text, the board size, the
 * board name, a type icon and a countdown to start or end that refreshes once per second. Show
 * fills every element from a RankEventDesktopViewModel and restarts the countdown coroutine. When
 * the visible rank changes on a rank-change event, it plays a rank-up or rank-down animator state.
 * When customization is enabled it then applies colors and builds hyperlink buttons from the
 * model's RankBoardInfo. Repeated Show calls replace the previous countdown and button set. Hide
 * deactivates the object, kills its tweens and hides the optional switch view.
 */
using Nornerio.Bamboo;
using Nornerio.CoreData;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink;
using ViewComponents;
using ViewComponents.Runtime.Script.Ext;

using UnityEngine;
using UnityEngine.UI;
using Components.UI;
using Components.EditorExtension;
using System.Collections;
using System;
using Components.Attributes;
using Components.Audio;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using DG.Tweening;
using UniRx;
using System.Threading;

namespace Components.RankBoard
{
    /// <summary>
    /// 排行榜组件
    /// </summary>
    public class RankDesktopInfoView : MonoBehaviour
    {
        /// <summary>
        /// 我的排名
        /// </summary>
        [SerializeField] Text txtMyRank;

        /// <summary>
        /// 我的排名 装饰符
        /// </summary>
        [SerializeField] Text txtMyRankDecoration;

        /// <summary>
        /// 排行榜人数
        /// </summary>
        [SerializeField] Text txtRankSize;

        /// <summary>
        /// 排行榜人数是否携带单位
        /// </summary>
        [SerializeField] bool withRankUnit;

        /// <summary>
        /// 我的排名 装饰符是否自动隐藏
        /// </summary>
        [SerializeField] bool rankDecorationAutoHide = true;
        
        /// <summary>
        /// 文字 上次更新
        /// </summary>
        [SerializeField] Text txtLastTime;
        
        /// <summary>
        /// 文字 排行榜名称
        /// </summary>
        [SerializeField] Text txtRankName;
        
        /// <summary>
        /// 按钮 点击查看详情
        /// </summary>
        [SerializeField] Button _btnSwitchView;
        
        /// <summary>
        /// Animator state names played on a rank change: _rankDownState when the rank number grows,
        /// _rankUpState when it shrinks. _rankUpAudio plays only together with the rank-up state
        /// and may be left empty.
        /// </summary>
        [SerializeField] Animator _animator;
        [SerializeField] string _rankUpState;
        [SerializeField] string _rankDownState;
        [SerializeField] AudioClip _rankUpAudio;
        
        /// <summary>
        /// Shows spriteTeam for team boards and spriteDefault for every other rank type.
        /// </summary>
        [SerializeField] Image _imgRankType;
        [SerializeField] Sprite spriteTeam;
        [SerializeField] Sprite spriteDefault;

        /// <summary>
        /// When isAllowCustomize is off, SetColors and SetButtons return at once, so none of the
        /// fields below are touched and the serialized look stays as authored.
        /// </summary>
        [Header("自定义配置区")]
        [SerializeField] bool isAllowCustomize;
        
        /// <summary>
        /// Colors are written into this material asset, so every renderer sharing the material
        /// changes with it.
        /// </summary>
        [SerializeField] Material flagMaterial;
        /// <summary>
        /// Cached shader property id, so each SetColor call skips the string lookup.
        /// </summary>
        private static readonly int IDColor = Shader.PropertyToID("_BaseColor");
        
        [SerializeField] Color flagColor;
        [SerializeField] Color rankColor;
        [SerializeField] Color infoColor;
        /// <summary>
        /// Indexed by the numeric value of RankBoardInfo.tableRankIcon, and only the matching entry
        /// is shown; atmospheres below follows the same rule with tableAtmosphere.
        /// </summary>
        [SerializeField] Image[] icons;
        [SerializeField] Color iconColor;

        [SerializeField] GameObject[] atmospheres;

        /// <summary>
        /// 按钮预设
        /// </summary>
        [SerializeField, AllowNone, ShowAs("按钮预设")] FlagView btnPrefab;
        /// <summary>
        /// 按钮父节点
        /// </summary>
        [SerializeField, AllowNone, ShowAs("按钮父节点")] Transform btnRoot;

        /// <summary>
        /// 切换视图
        /// </summary>
        [SerializeField, AllowNone, ShowAs("切换视图")] private RankDesktopInfoSwitchView rankDesktopInfoSwitchView;
        

        private RankEventDesktopViewModel _model;
        private bool _shown;

        private CancellationTokenSource _autoRefreshCancellationTokenSource;

        /// <summary>
        /// One WaitForSeconds shared by every instance's countdown, so each tick allocates nothing.
        /// </summary>
        private static readonly WaitForSeconds WaitOneSecond = new WaitForSeconds(1);
        /// <summary>
        /// Handle of the running countdown, kept so the next Show can stop it before starting
        /// another.
        /// </summary>
        private Coroutine updateTimeCoroutine;

        public RankDesktopInfoView Show(RankEventDesktopViewModel model, bool anim)
        {
            gameObject.SetActive(true);

            // Text from before this update, compared later so the rank animation plays only when
            // the visible rank actually changes.
            var oldRank = txtMyRank.text;
            // Before the start time (server clock, in ms) the status text wins over any rank.
            // After it, a missing rank shows the not-ranked text.
            txtMyRank.text = model.startTime > App.database.NowMsInPropSvr 
                ? "未开始"
                : (model.rank.HasValue
                ? (model.rank.Value.ToString()) : "未上榜");
            // The decoration is hidden only when auto-hide is on and there is no rank.
            txtMyRankDecoration.gameObject
                .SetActive(!rankDecorationAutoHide || model.rank.HasValue);
            // The unit is appended only when withRankUnit is set. A null info or unit concatenates
            // as nothing, so 120 with a null unit gives "120".
            txtRankSize.text = model.rankSize.ToString() 
                + (withRankUnit ? model.info?.rankKeyUnit : "");

            txtRankName.text = model.rankName;
            _imgRankType.sprite = model.rankType == RankType.Team 
                ? spriteTeam : spriteDefault;

            // Stops the previous loop so that two coroutines never take turns writing txtLastTime.
            if(updateTimeCoroutine!=null)
                StopCoroutine(updateTimeCoroutine);

             // A failed entry gets a fixed line instead of a countdown: the over text when the
             // board status is Over, otherwise the eliminated text.
             if (!model.hasFailed)
            {
                updateTimeCoroutine = 
                    StartCoroutine(LoopUpdateLastTime(model.rankType, model.startTime, model.endTime, model.matchQuota));
            }
            else
            {
                if(model.info?.rankStatus==RankStatus.Over)
                    txtLastTime.text = "比赛已结束";
                else
                    txtLastTime.text = "已被淘汰";
            }

            // A missing rank counts as int.MaxValue, below everyone. Rank 5 with lastRank 8 gives
            // -3, a rise. Rank null with lastRank 8 gives a large positive step, a drop. Both null
            // give 0, so no animation plays.
            var rankStep = (model.rank ?? int.MaxValue)
                - (model.lastRank ?? int.MaxValue);

            // Without this check, a repeated Show with the same rank would replay the animation.
            var liveRankAnimValidate = oldRank != txtMyRank.text;
            if (model.type == ServerEventType.RankChange
                && anim && rankStep != 0
                && liveRankAnimValidate)
            {
                // A positive step means a larger rank number, so it plays the down state. Only a
                // negative step, a climb, triggers the rank-up sound.
                var animState = rankStep > 0 ? _rankDownState : _rankUpState;
                _animator.Play(animState);
                if (rankStep < 0 && _rankUpAudio != null)
                {
                    App.audioPlayer.PlayOneShot(_rankUpAudio);
                }
            }

            _model = model;

            SetColors(model.info);
            SetButtons(model.info);
            
            //切换视图
            if (rankDesktopInfoSwitchView != null)
            {
                rankDesktopInfoSwitchView.Show(model);
            }
            
            
            // Runs last, after every element, the switch view included, has been updated.
            model.OnShow?.Invoke();

            return this;
        }

        /// <summary>
        /// 设置按钮
        /// </summary>
        /// <param name="modelInfo"></param>
        private void SetButtons(RankBoardInfo modelInfo)
        {
            // On this early return, the old buttons and the visibility of btnRoot and txtRankName
            // are left as they were.
            if (!isAllowCustomize || btnRoot == null || btnPrefab == null)
            {
                return;
            }

            // Clears the previous Show's buttons so that repeated calls do not stack them.
            btnRoot.DestroyAllChildren();
            
            var btns = modelInfo?.tableInteraction?.Buttons;

            // The loop runs only when SafeLength reports entries; a null info, table or button
            // list builds nothing.
            if (btns.SafeLength() > 0)
            {
                foreach (var btnModel in btns)
                {
                    var flagView = Instantiate(btnPrefab, btnRoot);
                    flagView
                        .Show(btnModel.Title, false)
                        .SetSingleListener((() =>
                        {
                            // Filled in at click time and only when the link has no rank id yet,
                            // so a link that already carries an id keeps its own.
                            if (btnModel.OnClick is RankBoardHyperlink hyperlink)
                            {
                                hyperlink.rankId ??= modelInfo.rankId;
                            }
                            App.openerHub.OpenAsync(btnModel.OnClick);
                        }));
                    // Only appearance data of type OriginalAppearance restyles the button, and the
                    // ColorBlock overrides go through RankDesktopMessageView.SetColorBlock.
                    if (btnModel.Appearance is OriginalAppearance appearance)
                    {
                        if (flagView.btn != null)
                        {
                            flagView.btn.colors =
                                RankDesktopMessageView.SetColorBlock(flagView.btn.colors, appearance);
                        }

                        if (flagView.txtInfo != null)
                        {
                            // Each gradient end is set only when its hex is given and the title
                            // carries a TextVerticalGradientColor; the other end keeps the prefab
                            // value.
                            if (appearance.TitleColorBottom != null || appearance.TitleColorTop != null)
                            {
                                var textGradientColor = flagView.txtInfo
                                    .GetComponent<TextVerticalGradientColor>();

                                if (textGradientColor != null && appearance.TitleColorBottom != null)
                                {
                                    ViewComponents.Data.ColorString.Hex2Color(appearance.TitleColorBottom, out var color);
                                    textGradientColor.colorBottom = color;
                                }

                                if (textGradientColor != null && appearance.TitleColorTop != null)
                                {
                                    ViewComponents.Data.ColorString.Hex2Color(appearance.TitleColorTop, out var color);
                                    textGradientColor.colorTop = color;
                                }
                            }
                        }
                    }
                    

                }
            }
            // Buttons and the rank name are never visible together: the name shows only when the
            // list is null or empty.
            btnRoot.gameObject.SetActive(btns.SafeLength() > 0);
            txtRankName.gameObject.SetActive(btns.IsNullOrEmpty());
        }

        private void SetColors(RankBoardInfo info)
        {
            if (!isAllowCustomize)
            {
                return;
            }

            // Every color group follows one pattern: a null info or an empty hex field falls back
            // to the serialized default, otherwise the parsed hex wins. The rank color covers the
            // rank, its decoration and the board size.
            if (string.IsNullOrEmpty(info?.tableRankColor))
            {
                txtMyRank.color = rankColor;
                    
                txtMyRankDecoration.color = rankColor;
                txtRankSize.color = rankColor;
            }
            else
            {
                ViewComponents.Data.ColorString.Hex2Color(info.tableRankColor, out var rc);
                txtMyRank.color = rc;
                    
                txtMyRankDecoration.color = rc;
                txtRankSize.color = rc;
            }

            // The table background color goes into the shared flag material rather than onto a
            // component.
            if (string.IsNullOrEmpty(info?.tableBackgroundColor))
            {
                flagMaterial.SetColor(IDColor, flagColor);
            }
            else
            {
                ViewComponents.Data.ColorString.Hex2Color(info.tableBackgroundColor, out var fc);
                flagMaterial.SetColor(IDColor, fc);
            }

            // The info color covers both the countdown line and the board name.
            if (string.IsNullOrEmpty(info?.tableInfoColor))
            {
                txtLastTime.color = infoColor;
                
                txtRankName.color = infoColor;
            }
            else
            {
                ViewComponents.Data.ColorString.Hex2Color(info.tableInfoColor, out var itc);
                txtLastTime.color = itc;
                
                txtRankName.color = itc;
            }

            // Resolved once, then applied only to the single icon that ends up active.
            Color ic;
            if (string.IsNullOrEmpty(info?.tableRankIconColor))
            {
                ic = iconColor;
            }
            else
            {
                ViewComponents.Data.ColorString.Hex2Color(info.tableRankIconColor, out ic);
            }

            for (var i = 0; i < icons.SafeLength(); i++)
            {
                if (icons[i] != null)
                {
                    // If tableRankIcon has numeric value 2, icons[2] is activated and every other
                    // slot is hidden. With a null info every icon is hidden. Null slots are
                    // skipped.
                    var isActive = info != null && i == (int) info.tableRankIcon;
                    icons[i].gameObject.SetActive(isActive);
                    if (isActive)
                    {
                        icons[i].color = ic;
                    }
                }
            }

            for (int i = 0; i < atmospheres.SafeLength(); i++)
            {
                if (atmospheres[i] != null)
                {
                    // Same index rule as the icons, but no color is applied.
                    var isActive = info != null && i == (int) info.tableAtmosphere;
                    atmospheres[i].SetActive(isActive);
                }
            }
        }
        
        
        

        public void Hide()
        {
            gameObject.SetActive(false);
            
            // Kills the tweens whose target is this component.
            DOTween.Kill(this);
            
            //切换状态
            if (rankDesktopInfoSwitchView != null)
            {
                rankDesktopInfoSwitchView.Hide();
            }
        }

        public RankDesktopInfoView SetOnClick(UnityEngine.Events.UnityAction action)
        {
            _btnSwitchView.onClick.SetListener(action);
            return this;
        }

        public RankDesktopInfoView SetInteractable(bool interactable)
        {
            // The switch button appears only when interaction is allowed and no switch view is
            // assigned. With a switch view it stays hidden whatever interactable says.
            _btnSwitchView.gameObject.SetActive(interactable && rankDesktopInfoSwitchView==null);
            return this;
        }
        
        /// <summary>
        /// Writes the countdown line, ticking once per second until the board ends. A zero
        /// startTime means no schedule. Tournaments then show the fill-to-start text, with the
        /// quota when it is above zero. Other types show the not-started text, and the loop exits.
        /// </summary>
        IEnumerator LoopUpdateLastTime(RankType rankType, long startTime, long endTime, long matchQuota)
        {
            if (startTime == 0)
            {
                if (rankType == RankType.Tournament)
                {
                    txtLastTime.text = matchQuota > 0
                        ? $"满{matchQuota}人开赛"
                        : "满人开赛";
                }
                else
                {
                    txtLastTime.text = "比赛未开始";
                }
                yield break;
            }

            // A tournament before its start time gets the quota text and no countdown.
            if (rankType == RankType.Tournament && startTime > App.database.NowMsInPropSvr)
            {
                txtLastTime.text = matchQuota > 0 
                    ? $"满{matchQuota}人开赛" 
                    : "满人开赛";
                yield break;
            }
            
            while (startTime > App.database.NowMsInPropSvr)
            {
                var diff = TimeSpan.FromMilliseconds(startTime - App.database.NowMsInPropSvr);
                // Under an hour away, the remaining time shows as h:mm:ss, so 45 minutes reads
                // 0:45:00. Further out it shows the start as local clock time, with the day of
                // month added once a full day remains.
                if (diff.Days == 0 && diff.Hours < 1)
                    txtLastTime.text = diff.ToString(@"h\:mm\:ss")+"后开始";
                else
                    txtLastTime.text = $"{startTime.ToUtcDateTime().ToLocalTime().ToString(diff.Days >= 1 ? "d日HH时mm分" : "HH时mm分")} 开始";
                yield return WaitOneSecond;
            }
            while (endTime > App.database.NowMsInPropSvr)
            {
                var diff = TimeSpan.FromMilliseconds(endTime - App.database.NowMsInPropSvr);
                // With one full day or more left, only the whole day count shows, so 26 hours
                // reads as 1 day. Below a day it shows h:mm:ss.
                txtLastTime.text = (diff.Days >= 1 ? $"{diff.Days}天" : diff.ToString(@"h\:mm\:ss"))+"后结束";
                yield return WaitOneSecond;
            }
            // Also reached when endTime has already passed on entry, so an ended board shows the
            // over text at once.
            txtLastTime.text = "比赛已结束";
        }

    }
}
