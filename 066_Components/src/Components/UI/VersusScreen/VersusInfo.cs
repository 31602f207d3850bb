/*
 * A player panel for the versus screen, fed by two models through its base class. A
 * PlayerInfoViewModel sets the shown fields at once: name, money, gem, region, grade, WeiXin name,
 * consortia, dealer role, offline state and battle flags. A PlayerInfoChangesModel animates money
 * and experience changes and reports their length through timeTaken. The view model is kept in
 * model, and a null or empty one deactivates the whole object. Show and Hide play the in/out
 * animations, and a delayed scale tween on btnTempOut schedules an automatic PlayOut.
 */
using Components;
using Components.Effects;
using Components.PlayerInfo;
using DG.Tweening;
using GameBase;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Cheers;
using Components.UIAnimation;

namespace Components.UI.VersusScreen
{
    public class VersusInfo : ModelingViewInTime<PlayerInfoChangesModel, PlayerInfoViewModel>
    {
        [SerializeField]
        Text txtName;

        [SerializeField]
        Text txtMoney;

        [SerializeField]
        Text txtGem;

        [SerializeField]
        Text txtRegion;

        [SerializeField]
        Text txtGrade;

        [SerializeField]
        Text txtWeiXin;

        [SerializeField]
        GameObject goWeiXin;

        [SerializeField]
        GameObject goConsortia;

        [SerializeField]
        Text txtConsortiaLevel;

        [SerializeField]
        Text txtConsortiaName;

        [SerializeField]
        GameObject goExp;

        [SerializeField]
        Image imgExpBar;

        [SerializeField]
        Text txtExpTip;

        [SerializeField]
        GameObject goOffline;

        [SerializeField]
        GameObject goDealer;

        [SerializeField]
        Text txtDealer;

        [Help("0为不是庄家的图，1为是庄家的图")]
        [SerializeField]
        Image imgDealerHighlight;

        [ArrayLabel("闲家", "庄家")]
        [SerializeField]
        Sprite[] dealerHighlightSprites;

        [SerializeField]
        UnityEngine.UI.Button btnTempOut;

        [Header("对战设置")]
        [SerializeField]
        Image imgMoneySign;

        [SerializeField]
        Sprite spriteMoneyIcon;

        [SerializeField]
        Sprite spriteScoreIcon;

        [SerializeField]
        string scoreName;

        [SerializeField]
        Text txtScoreName;

        [SerializeField]
        GameObject hostFlag;

        [SerializeField]
        GameObject readyFlag;

        [Header("动画设置")]
        [SerializeField]
        private UIAnimationInOutPlaylist inOutAnims;

        /// <summary>
        /// Every VerticalScrollShowcase on this object, collected in Awake and refreshed at the end
        /// of each view-model update.
        /// </summary>
        VerticalScrollShowcase[] _showcases;

        TextVerticalGradientColor _moneyGrad;

        /// <summary>
        /// Looks up the gradient on txtMoney lazily and caches it. While none is found it returns
        /// null and repeats the lookup on each access.
        /// </summary>
        TextVerticalGradientColor moneyGrad
        {
            get
            {
                if (_moneyGrad != null)
                {
                    return _moneyGrad;
                }

                if (txtMoney == null)
                {
                    return null;
                }

                _moneyGrad = txtMoney.GetComponent<TextVerticalGradientColor>();

                return _moneyGrad;
            }
        }

        /// <summary>
        /// The last view model given to UpdateModel, null until one arrives.
        /// </summary>
        public PlayerInfoViewModel model { get; private set; }

        [TestModel("玩家模型")]
        public PlayerInfoViewModel PlayerInfoViewModel;
        [TestModel("玩家模型")]
        public PlayerInfoChangesModel PlayerInfoChangesModel;

        /// <summary>
        /// Applies the held model. If none has been set yet it is null, and the object deactivates
        /// itself until a real model arrives.
        /// </summary>
        void Awake()
        {
            _showcases = GetComponents<VerticalScrollShowcase>();

            UpdateModel(model);
        }

        /// <summary>
        /// The display changes at once, so timeTaken is left unchanged.
        /// </summary>
        protected override void UpdateModel(PlayerInfoViewModel m, ref float timeTaken)
        {
            model = m;

            if (m == null || m.IsEmpty)
            {
                gameObject.SetActive(false);
                return;
            }
            else
            {
                gameObject.SetActive(true);
            }

            if (inOutAnims != null)
            {
                // IsFadedOut chooses Hide. Otherwise Show(-1) plays in with no automatic hide.
                if (m.IsFadedOut)
                {
                    Hide();
                }
                else
                {
                    Show(-1f);
                }
            }

            if (txtName != null)
            {
                txtName.text = m.Name;
            }

            if (txtMoney != null)
            {
                txtMoney.text = m.Money.ToString();
            }

            if (txtGem != null)
            {
                if (m.Gem.HasValue)
                {
                    txtGem.gameObject.SetActive(true);
                    txtGem.text = m.Gem.Value.ToString();
                }
                else
                {
                    txtGem.gameObject.SetActive(false);
                }
            }

            // Zero counts as positive, so money 0 uses PositiveColor. Without a gradient
            // component, only the bottom color goes to the plain text color.
            Color2 moneyColor = m.Money >= 0 ? UIUtility.PositiveColor : UIUtility.NegativeColor;
            if (moneyGrad == null)
            {
                if (txtMoney != null)
                {
                    txtMoney.color = moneyColor.bottomColor;
                }
            }
            else
            {
                moneyGrad.colorTop = moneyColor.topColor;
                moneyGrad.colorBottom = moneyColor.bottomColor;
            }

            if (txtRegion != null)
            {
                txtRegion.text = m.Region;
            }

            if (txtGrade != null)
            {
                txtGrade.text = m.grade.ToString();
            }

            if (goWeiXin != null)
            {
                var show = !string.IsNullOrEmpty(m.WeiXinName);
                goWeiXin.SetActive(show);
                // txtWeiXin is written only when goWeiXin exists and the name is non-empty.
                if (show)
                {
                    txtWeiXin.text = m.WeiXinName;
                }
            }

            if (goConsortia != null)
            {
                var show = !string.IsNullOrEmpty(m.ConsortiaName);
                goConsortia.SetActive(show);
                if (!string.IsNullOrEmpty(m.Name))
                {
                    PrettyLog.Log("[{0}] @ {1} show consortia? {2} => gameobject.active? {3}",
                                       m.Name, m.ConsortiaName, show, goConsortia.activeSelf);
                }
                if (show)
                {
                    txtConsortiaLevel.text = m.ConsortiaLevel.ToString();
                    txtConsortiaName.text = m.ConsortiaName;
                }
            }

            if (goExp != null)
            {
                // The experience bar stays hidden on plain updates; PlayGradeChange shows it when
                // a change is animated.
                goExp.SetActive(false);
            }

            if (goDealer != null)
            {
                goDealer.gameObject.SetActive(m.IsDealer);
            }

            if (txtDealer != null)
            {
                // Dealer takes precedence over IsXianJia, and neither gives empty text.
                txtDealer.text = m.IsDealer ? "庄" : (m.IsXianJia ? "闲" : "");
            }

            if (imgDealerHighlight != null)
            {
                // dealerHighlightSprites needs both entries, since index 1 is used for the dealer.
                imgDealerHighlight.sprite = dealerHighlightSprites[m.IsDealer ? 1 : 0];
            }

            if (goOffline != null)
            {
                // Any state other than dtNormal shows the offline marker.
                goOffline.gameObject.SetActive(m.State != TUserState.dtNormal);
            }

            if (_showcases != null)
            {
                foreach (var showcase in _showcases)
                {
                    showcase.Refresh();
                }
            }

            if (imgMoneySign != null)
            {
                imgMoneySign.sprite = m.IsBattle ? spriteScoreIcon : spriteMoneyIcon;
            }

            if (txtScoreName != null)
            {
                txtScoreName.gameObject.SetActive(m.IsBattle);
                txtScoreName.text = m.IsBattle ? scoreName : string.Empty;
            }

            // Host and ready flags show only in battle mode.
            if (hostFlag != null)
            {
                hostFlag.SetActive(m.IsBattle && m.IsHost);
            }

            if (readyFlag != null)
            {
                readyFlag.SetActive(m.IsBattle && m.IsReady);
            }
        }

        /// <summary>
        /// expAddDuration is the total bar fill time and the value PlayGradeChange reports.
        /// expTipWaitDuration is handed to the tip's fade.
        /// </summary>
        float expAddDuration = 0.7f;
        float expTipWaitDuration = 1f;
        /// <summary>
        /// Money and grade animations start together, so timeTaken is the longer one. A 1.2 s money
        /// tween and a 0.7 s fill give 1.2.
        /// </summary>
        protected override void UpdateModel(PlayerInfoChangesModel model, ref float timeTaken)
        {
            var moneyChange = PlayMoneyChange(model.oldMoney, model.moneyChange);
            var gradeChange = PlayGradeChange(model.oldGrade, model.newGrade);
            timeTaken = Mathf.Max(moneyChange, gradeChange);
        }

        /// <summary>
        /// DOKill first stops pending scale tweens on btnTempOut, which cancels an automatic
        /// PlayOut scheduled earlier. A delayToHide of 0 or less only plays in. A positive value
        /// calls PlayOut when the delayed scale tween starts.
        /// </summary>
        public void Show(float delayToHide)
        {
            inOutAnims.PlayIn();

            btnTempOut.transform.DOKill();

            btnTempOut.transform.DOScale(0f, 0.5f).OnStart(() => PrettyLog.Log("btntempout: doing <color=green>show</color> scale anim"));

            if (delayToHide > 0f)
            {
                btnTempOut.transform.DOScale(1f, 0.5f).SetDelay(delayToHide).OnStart(() => inOutAnims.PlayOut());
            }
        }

        /// <summary>
        /// Killing tweens here also drops any PlayOut that Show scheduled, so only this out
        /// animation runs.
        /// </summary>
        public void Hide()
        {
            inOutAnims.PlayOut();

            btnTempOut.transform.DOKill();

            btnTempOut.transform.DOScale(1f, 0.5f).OnStart(() => PrettyLog.Log("btntempout: doing <color=red>hide</color> scale anim"));
        }

        public void SetMoney(long money)
        {
            if (txtMoney != null)
            {
                txtMoney.text = money.ToString();
            }
        }

        /// <summary>
        /// The target is oldMoney + moneyChange: 500 with a change of -700 ends at -200, shown in
        /// NegativeColor. Returns 0 without a money text, otherwise the animation's duration.
        /// </summary>
        private float PlayMoneyChange(long oldMoney, long moneyChange)
        {
            if (txtMoney == null)
            {
                return 0f;
            }
            var targetMoney = oldMoney + moneyChange;
            return txtMoney.PlayNumberAnimationByTicks(
                targetMoney,
                numberColor: (targetMoney >= 0) ? UIUtility.PositiveColor : UIUtility.NegativeColor,
                format: "{0}")
                .duration;
        }

        /// <summary>
        /// Returns 0 when the bar is missing, so it adds nothing to timeTaken. Otherwise the bar
        /// starts from the old grade's progress. In the changes update, model here is the stored
        /// view model, used only for the log.
        /// </summary>
        private float PlayGradeChange(GameBase.TGrade oldGrade, GameBase.TGrade newGrade)
        {
            if (goExp == null || imgExpBar == null)
            {
                return 0f;
            }
            goExp.SetActive(true);
            imgExpBar.fillAmount = oldGrade.GetProgress();
            if (model != null)
            {
                PrettyLog.Log("{0} is exp up (old: {1}, new: {2})", model.Name, oldGrade, newGrade);
            }
            var seq = DOTween.Sequence();
            // A gain within the same grade shows the difference in the tip: curExp 40 to 65 reads
            // 经验+25. The bar then tweens to the new progress while the tip fades in and out.
            if (TGrade.IsGainExperience(oldGrade: oldGrade, updateGrade: newGrade))
            {
                txtExpTip.text = string.Format("经验+{0}", (newGrade.curExp - oldGrade.curExp));
                seq.AppendCallback(() => PlayAddExpSfx())
                    .Append(imgExpBar.DOFillAmount(newGrade.GetProgress(), expAddDuration))
                    .Join(PlayExpTip());
            }
            else if (TGrade.IsUpdateGrade(oldGrade: oldGrade, updateGrade: newGrade))
            {
                txtExpTip.text = "升级了！";
                // On grade up, the fill time is split between the old grade's remaining share and
                // the new grade's progress. Old 0.75 and new 0.5 give 0.25 and 0.5, so 0.7 s
                // splits into about 0.233 s and 0.467 s.
                var oldExpRatio = 1f - oldGrade.GetProgress();
                var newExpRatio = newGrade.GetProgress();
                var ratio = oldExpRatio + newExpRatio;
                var timeForFillOldExp = oldExpRatio / ratio * expAddDuration;
                var timeFilFillNewExp = newExpRatio / ratio * expAddDuration;
                seq.AppendCallback(() => PlayAddExpSfx())
                    .Append(imgExpBar.DOFillAmount(
                        endValue: 1,
                        duration: timeForFillOldExp))
                    .Join(PlayExpTip())
                    .AppendCallback(() =>
                    {
                        // Between the two fills the bar empties and the new grade number appears.
                        // The grade flash then runs before the second fill.
                        imgExpBar.fillAmount = 0f;
                        txtGrade.text = newGrade.grade.ToString();
                        PlayUpgradeSfx();
                    })
                    .Append(PlayUpgrade(oldGrade: oldGrade, newGrade: newGrade))
                    .Append(imgExpBar.DOFillAmount(newGrade.GetProgress(), timeFilFillNewExp));
            }
            else
            {
                // No gain and no grade up clears the tip, and the bar stays at the old progress.
                txtExpTip.text = string.Empty;
            }

            // With a bar present, every case reports expAddDuration.
            return expAddDuration;
        }

        /// <summary>
        /// Sets grade and fill directly, with no animation. The fill is curExp / upgradeExp, so 30
        /// of 120 gives 0.25.
        /// </summary>
        public void UpdateGrade(TGrade grade)
        {
            if (txtGrade != null)
            {
                txtGrade.text = grade.grade.ToString();
            }
            if (imgExpBar != null)
            {
                imgExpBar.fillAmount =
                    (float)(grade.curExp) / (float)(grade.upgradeExp);
            }
        }

        /// <summary>
        /// Returns the flash from txtGrade's GraphicFlashEffect, or null when it has none.
        /// </summary>
        Tween PlayUpgrade(TGrade oldGrade, TGrade newGrade)
        {
            var gradeFlash = txtGrade.GetComponent<GraphicFlashEffect>();
            if (gradeFlash != null)
            {
                return gradeFlash.Flash();
            }
            return null;
        }

        /// <summary>
        /// Returns the tip's fade tween, or null when txtExpTip has no FadeInOutEffect.
        /// </summary>
        Tween PlayExpTip()
        {
            var expTip = txtExpTip.GetComponent<FadeInOutEffect>();
            if (expTip == null)
            {
                return null;
            }
            return expTip.FadeInOut(expTipWaitDuration);
        }

        /// <summary>
        /// The sound plays only when the audio manager instance exists.
        /// </summary>
        void PlayAddExpSfx()
        {
            if (AudioSourceMgr.instance() != null)
            {
                AudioSourceMgr.instance().playAddExp();
            }
        }

        void PlayUpgradeSfx()
        {
            if (AudioSourceMgr.instance() != null)
            {
                AudioSourceMgr.instance().playUpgrade();
            }
        }

        public void Reset()
        {
            if (txtExpTip.text != null)
            {
                txtExpTip.text = "";
            }
        }

        public void SetIsBattle(bool isBattle)
        {
        }

    }
}
