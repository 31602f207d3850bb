/*
 * Plays the 3D settlement sequence for a winning hand. WinBalanceView receives the model, hides
 * the main UI canvas and the UI camera, and runs one coroutine. In order, it plays the camera shot
 * toward the winner's seat, the winner panel and victory animation, and the meld cards laid out by
 * PaiXingView. Then come the HuXi total, the tun count, the ming tang list with its formula, and a
 * final wait before onFinish. PaiXingView spawns one card object per card and passes the groups to
 * ZiPaiPaiXingMockValuer, which tags each card with its group for the layout animation. Each
 * view's Reset or Clear undoes its part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Common;
using Common.GameModel;
using GameBase;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Components.Avatar;
using Components.Card;
using ScripCardType;
using Components.UIAnimation;
using Components.UI;
using Components;
using Components.Cam;
using Components.WinBalance3D;

namespace PHZ.WinBalance3D
{
    [Serializable]
    public class PaiXing
    {
        public List<TScripCardNo> cards;
        /// <summary>
        /// Stores the given list itself, so later changes to that list show here.
        /// </summary>
        public PaiXing(List<TScripCardNo> cards)
        {
            this.cards = cards;
        }
    }

    /// <summary>
    /// Shows the win in two steps, ShowCameraMove and then ShowPaiXing; WinBalanceView calls the
    /// two steps directly and does its own work between them.
    /// </summary>
    public class PaiXings3DView : ModelingViewInTime<PaiXings3DView.Model>
    {
        public List<PaiXingView> paiXingViews;
        public EpicCamera epicCamera;

        [Serializable]
        public class Model
        {
            //胡牌方的座位
            public TSeatType winSeat;
            //牌型组
            public List<PaiXing> paiXings;
        }


        /// <summary>
        /// Starts the sequence and returns at once; the coroutine continues on its own.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            StartCoroutine(ShowWinBalance(model));
        }

        public IEnumerator ShowWinBalance(Model model)
        {
            yield return StartCoroutine(ShowCameraMove(model));

            yield return StartCoroutine(ShowPaiXing(model));
        }

        public IEnumerator ShowCameraMove(Model model)
        {
            yield return StartCoroutine(epicCamera.PlayEpicShot(model.winSeat));
        }

        /// <summary>
        /// paiXingViews is indexed by the seat enum's integer value, so it needs one entry per seat
        /// in enum order. The wait equals the animation time returned by that view.
        /// </summary>
        public IEnumerator ShowPaiXing(Model model)
        {
            var animationTime = paiXingViews[(int)model.winSeat].UpdateView(model.paiXings);

            yield return new WaitForSeconds(animationTime);
        }
        /// <summary>
        /// Stops any running sequence before clearing every seat's cards and resetting the camera
        /// shot.
        /// </summary>
        [ClickMe("Reset")]
        public void Reset()
        {
            StopAllCoroutines();
            foreach (var paiXingView in paiXingViews)
                paiXingView.Clear();
            epicCamera.ResetShot();
        }
    }


    /// <summary>
    ///  3D胡息牌型展示
    /// </summary>
    public class PaiXingView : MonoBehaviour
    {
        public CardsAnimation cardAnim;
        public CardsLayout layout;
        public ZiPaiPaiXingMockValuer valuer;

        public CardObject cardPref;

        /// <summary>
        /// 当前显示的牌
        /// </summary>
        private CardListObject currentShowCards;


        /// <summary>
        /// Clears any previous display first. It then spawns one card per card number, keeping each
        /// PaiXing as its own group, and registers the groups with the valuer before animating so
        /// Caculate can tag them. Returns the animation duration; e.g. two melds of three cards
        /// give six spawned cards in two groups.
        /// </summary>
        public float UpdateView(List<PaiXing> paiXings)
        {
            if (currentShowCards != null)
                Clear();

            gameObject.SetActive(true);

            var cardss = new List<CardListObject>();

            foreach (var paiXing in paiXings)
            {
                var cards = new CardListObject();
                foreach (var cardNo in paiXing.cards)
                {
                    var card = SpawnCard(cardNo);
                    cards.Add(card);
                }
                cardss.Add(cards);
            }

            valuer.InitPaiXingGroup(cardss);

            currentShowCards = new CardListObject();
            foreach (var cards in cardss)
                currentShowCards.AddRange(cards);
            return cardAnim.Run(currentShowCards, null, layout);
        }

        /// <summary>
        /// Local forward offset given to every spawned card.
        /// </summary>
        public float originalOffset = -60;

        private ICardObject SpawnCard(TScripCardNo cardNo)
        {
            ICardObject _card = Instantiate(cardPref);
            // Passing false keeps the prefab's local transform, so the localPosition set next is
            // relative to this view.
            _card.transform.SetParent(transform, false);
            _card.transform.localPosition = Vector3.forward * originalOffset;

            _card.Value = (int)cardNo;
            _card.isSelected = false;
            _card.isCovered = false;
            _card.ColorMode = CardColor.Default;

            return _card;
        }

        /// <summary>
        /// Empties the valuer's groups, destroys the spawned card objects and hides the view; the
        /// card list is null-checked, so this also works when nothing is shown.
        /// </summary>
        [ClickMe("清空")]
        public void Clear()
        {
            valuer.Reset();
            if (currentShowCards != null)
                currentShowCards.ForEach(delegate (ICardObject c) { Destroy(c.transform.gameObject); });
            currentShowCards = null;
            gameObject.SetActive(false);
        }
    }

    public class ZiPaiPaiXingMockValuer : CardsValuer
    {
        /// <summary>
        /// 整手牌牌组
        /// </summary>
        public List<CardListObject> paiXingGroup = new List<CardListObject>();

        /// <summary>
        /// For each card of current, finds the group that holds it. It sets groupId to the 1-based
        /// group index i + 1 and groupValue to Count - i + 1, so earlier groups get a higher
        /// groupValue. E.g. with 3 groups, a card in the first group gets groupId 1 and groupValue
        /// 4, and a card in the last gets groupId 3 and groupValue 2. Cards that are in no group
        /// are left unchanged.
        /// </summary>
        public override void Caculate(CardListObject current, CardListObject add)
        {
            foreach (var card in current)
            {
                for (int i = 0; i < paiXingGroup.Count; i++)
                {
                    if (paiXingGroup[i].Contains(card))// 找在不在这组牌里,不在就不用操作了
                    {
                        var faceValue = card.Value;
                        var cv = card.ValueInCards;
                        cv.faceValue = faceValue;
                        cv.groupId = i + 1;
                        cv.groupValue = paiXingGroup.Count - i + 1;
                        card.ValueInCards = cv;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the caller's list by reference, so Reset clears that same list.
        /// </summary>
        public void InitPaiXingGroup(List<CardListObject> paiXingGroup)
        {
            this.paiXingGroup = paiXingGroup;
        }

        public void Reset()
        {
            paiXingGroup.Clear();
        }
    }

    /// <summary>
    /// 单条名堂显示
    /// </summary>
    public class MingTangInfoItemView : MonoBehaviour
    {
        public Text MingTangTypeName;
        public Text Count;
        public UIAnimationInOutPlaylist UIAnimation;

        /// <summary>
        /// Shows the sum of the base and added fan counts; the name text is optional, but Count
        /// must be assigned.
        /// </summary>
        public void UpdateMingTangInfo(TSingleMingTangInfo data)
        {
            if (MingTangTypeName != null)
                MingTangTypeName.text = MapMingTang.FriendlyName(data);
            Count.text = (data.BaseFanCount + data.AddFanCount).ToString();
            gameObject.SetActive(true);
            UIAnimation.PlayIn();
        }

        public void Clear()
        {
            gameObject.SetActive(false);
            UIAnimation.PlayOut();
        }
    }

    /// <summary>
    /// 名堂列表显示
    /// </summary>
    public class MingTangListView : MonoBehaviour
    {
        public List<MingTangInfoItemView> MingTangList;
        public Text TotalCount;
        public UIAnimationInOutPlaylist TotalCountAnim;
        public GameObject FenDing;
        public Text UnitText;
        public UIAnimationInOutPlaylist UnitTextAnim;
        public GridLayoutGroup gridLayout;
        public UIAnimationInOutPlaylist shareBtnAnim;
        public GameObject effect;

        public int formulaFontSize = 36;
        public float showMingTangItemTime = 0.5f;

        private float defaultGridSpace = 30f;
        private float gridSpaceFourItem = 20f;
        /// <summary>
        /// Five items use this field's default value of 0.
        /// </summary>
        private float gridSpaceFiveItem;
        private float gridSpaceSixItem = -10f;

        /// <summary>
        /// The vertical grid spacing shrinks with the item count: 30 by default, 20 for four items,
        /// gridSpaceFiveItem for five and -10 for six. Items appear one by one, each with a sound
        /// and a showMingTangItemTime pause, so MingTangList needs at least as many entries as
        /// MingTangInfos.
        /// </summary>
        public IEnumerator UpdateMingTang(TWinMingTang data, bool isFenDing, int finalTunCount, string unit, bool isZiMo, int tunCount)
        {
            if (UnitText != null)
                UnitText.text = string.Format("总{0}数", unit);

            gridLayout.spacing = defaultGridSpace * Vector2.up;
            if (data.MingTangInfos.Length == 4)
                gridLayout.spacing = gridSpaceFourItem * Vector2.up;
            if (data.MingTangInfos.Length == 5)
                gridLayout.spacing = gridSpaceFiveItem * Vector2.up;
            if (data.MingTangInfos.Length == 6)
                gridLayout.spacing = gridSpaceSixItem * Vector2.up;

            for (int i = 0; i < data.MingTangInfos.Length; i++)
            {
                PHZAudioSourceMgr.instance().playWinMingTang();
                MingTangList[i].UpdateMingTangInfo(data.MingTangInfos[i]);
                yield return new WaitForSeconds(showMingTangItemTime);
            }

            PHZAudioSourceMgr.instance().playWinMingTang();
            UnitText.gameObject.SetActive(true);
            UnitTextAnim.PlayIn();
            yield return new WaitForSeconds(showMingTangItemTime);

            // The formula prefix is display only; finalTunCount comes from the caller and is not
            // computed here. With tunCount 5, self-draw and fans 2 and 3, the text reads
            // (5+1)x(2+3)= followed by finalTunCount. With no ming tang, only the number shows.
            var formula = "";
            if (data.MingTangInfos.Any())
            {
                var tunCounts = new int[isZiMo ? 2 : 1];
                tunCounts[0] = tunCount;
                if (isZiMo)
                    tunCounts[1] = 1;
                var fanCounts = data.MingTangInfos.Select(x => x.BaseFanCount + x.AddFanCount).ToArray();
                formula = string.Format("<size={0}>{1}</size>", formulaFontSize, GetMultiFormula(tunCounts, fanCounts));
            }
            TotalCount.text = formula + finalTunCount.ToString();
            TotalCount.gameObject.SetActive(true);
            TotalCountAnim.PlayIn();
            effect.SetActive(true);
            if (isFenDing)
                FenDing.SetActive(true);

            yield return new WaitForSeconds(showMingTangItemTime);
            shareBtnAnim.PlayIn();
        }

        /// <summary>
        /// Adds parentheses only around a side with more than one term, e.g. [4] and [2] give 4x2=.
        /// </summary>
        private static string GetMultiFormula(int[] tunCounts, int[] fanCounts)
        {
            var tunPart = string.Join("+", tunCounts);
            if (tunCounts.Length > 1)
                tunPart = "(" + tunPart + ")";
            var fanPart = string.Join("+", fanCounts);
            if (fanCounts.Length > 1)
                fanPart = "(" + fanPart + ")";
            return tunPart + "x" + fanPart + "=";
        }

        /// <summary>
        /// Restores the default spacing so the next UpdateMingTang starts from it.
        /// </summary>
        public void Clear()
        {
            foreach (var item in MingTangList)
                item.Clear();
            gridLayout.spacing = defaultGridSpace * Vector2.up;
            UnitText.gameObject.SetActive(false);
            UnitTextAnim.PlayOut();
            TotalCount.gameObject.SetActive(false);
            TotalCountAnim.PlayOut();
            effect.SetActive(false);
            FenDing.SetActive(false);
            shareBtnAnim.PlayOut();
        }
    }

    /// <summary>
    /// 总胡息显示
    /// </summary>
    public class TotalHuXiView : MonoBehaviour
    {
        public Text TotalHuXiCount;
        public UIAnimationInOutPlaylist UIAnimation;

        public void UpdateWinPaiXing(TWinPaiXing data)
        {
            TotalHuXiCount.text = data.HuXiTotalCount.ToString();
            gameObject.SetActive(true);
            UIAnimation.PlayIn();
        }

        public void Clear()
        {
            gameObject.SetActive(false);
            UIAnimation.PlayOut();
        }
    }

    /// <summary>
    /// 囤数显示
    /// </summary>
    public class TunShuInfoView : MonoBehaviour
    {
        public GameObject UnitTun;
        public GameObject UnitDuo;
        public Text TunCount;
        public GameObject[] goZimo;
        public UIAnimationInOutPlaylist Anim;

        public void UpdateTunCount(int count, string unit, bool isZiMo)
        {
            SetUnit(unit);
            TunCount.text = count.ToString();
            SetZiMoFlag(isZiMo);
            gameObject.SetActive(true);
            Anim.PlayIn();
        }

        /// <summary>
        /// Only the exact string "舵" selects UnitDuo; any other value, null included, selects
        /// UnitTun.
        /// </summary>
        private void SetUnit(string unit)
        {
            bool isDuo = unit == "舵";
            UnitDuo.SetActive(isDuo);
            UnitTun.SetActive(!isDuo);
        }

        /// <summary>
        /// Skips null entries in goZimo.
        /// </summary>
        private void SetZiMoFlag(bool isZiMo)
        {
            foreach (var go in goZimo)
            {
                if (go != null)
                    go.SetActive(isZiMo);
            }
        }

        public void Clear()
        {
            gameObject.SetActive(false);
            foreach (var go in goZimo)
            {
                if (go != null)
                    go.SetActive(false);
            }
            Anim.PlayOut();
        }
    }

    /// <summary>
    /// 3D胡牌结算
    /// </summary>
    public class WinBalanceView : ModelingViewInTime<ZiPaiWinBalanceModel>
    {
        public PaiXings3DView paiXing3DView;
        public WinEffectView winEffectView;
        public TotalHuXiView totalHuXiView;
        public PlayerPanelView WinerPlayer;
        public TunShuInfoView tunShuInfoView;
        public MingTangListView mingTangView;
        public GameObject mingTangContent;
        public Button btnContinue;
        public GameObject mainUICanvas;

        public float uiAnimTime = 0.2f;
        public float lastKeepTime = 2f;

        /// <summary>
        /// A model with show set to false resets everything and returns. Otherwise the main canvas
        /// and the UI camera are switched off and the continue button is rebound, so only this
        /// model's onFinish fires. Any earlier sequence is stopped before the new one starts.
        /// </summary>
        protected override void UpdateModel(ZiPaiWinBalanceModel model, ref float timeTaken)
        {
            gameObject.SetActive(model.show);
            if (!model.show)
            {
                Reset();
                return;
            }

            mainUICanvas.SetActive(false);
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = false;
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => model.onFinish.Invoke());
            StopAllCoroutines();
            StartCoroutine(PlayWinBalanceAnimation(model));
        }

        /// <summary>
        /// The steps run strictly in order, because each step waits on the previous coroutine or on
        /// a fixed delay. The winner effect plays only for big wins, and onFinish fires at the end
        /// if it is set.
        /// </summary>
        private IEnumerator PlayWinBalanceAnimation(ZiPaiWinBalanceModel model)
        {
            var msg = model.balanceMsg;
            int winIdx = model.balanceMsg.WinIdx;
            var gameData = model.balanceMsg.GameData;
            var paiXingModel = GetPaiXingModel(gameData.WinPaiXing, model.balanceMsg.WinIdx);

            yield return StartCoroutine(paiXing3DView.ShowCameraMove(paiXingModel));

            WinerPlayer.Show(model.balanceMsg.playerModel);
            WinerPlayer.gameObject.SetActive(true);
            PlayGeneralVictory(winIdx);
            if (model.isBigWin)
                winEffectView.PlayNormalWinFX(winIdx);

            yield return StartCoroutine(paiXing3DView.ShowPaiXing(paiXingModel));

            totalHuXiView.UpdateWinPaiXing(gameData.WinPaiXing);
            yield return new WaitForSeconds(uiAnimTime);

            mingTangContent.SetActive(true);
            // Same test as TPHZWinBalanceMsg.IsZiMo: the discarder seat equals the winner seat.
            // Below, the result is further gated by ShowZiMoFlag.
            bool isZiMo = gameData.WindCard.FanPaoSeatIndex == gameData.WinSeatIndex;
            tunShuInfoView.UpdateTunCount(gameData.WinPaiXing.TunCount, msg.Unit, isZiMo && msg.ShowZiMoFlag);
            yield return new WaitForSeconds(uiAnimTime);

            yield return StartCoroutine(mingTangView.UpdateMingTang(gameData.WinMingTang, gameData.IsFenDing, msg.TotalWinCount, msg.Unit, isZiMo && msg.ShowZiMoFlag, gameData.WinPaiXing.TunCount));
            yield return new WaitForSeconds(lastKeepTime);

            if (model.onFinish != null)
                model.onFinish.Invoke();
        }

        /// <summary>
        /// Avatars is indexed by the winner's seat; a missing or invalid avatar is skipped.
        /// </summary>
        private void PlayGeneralVictory(int winSeatType)
        {
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            if (avatar != null && avatar.isValid)
                avatar.PlayGeneralVictory(true, false);
        }

        /// <summary>
        /// Turns each SinglePaiXing into a PaiXing whose card numbers are copied into a new list.
        /// SinglePaiXing must be non-null, as TWinPaiXing.Clear ensures.
        /// </summary>
        private PaiXings3DView.Model GetPaiXingModel(TWinPaiXing winPaiXing, int seatType)
        {
            var model = new PaiXings3DView.Model
            {
                winSeat = (TSeatType)seatType,
                paiXings = new List<PaiXing>()
            };
            foreach (var singlePaiXing in winPaiXing.SinglePaiXing)
            {
                var paiXing = new PaiXing(singlePaiXing.CardNos.ToList());
                model.paiXings.Add(paiXing);
            }
            return model;
        }

        /// <summary>
        /// Starts hidden, with the main UI and the UI camera restored, before any model arrives.
        /// </summary>
        private void Awake()
        {
            Reset();
        }

        /// <summary>
        /// Undoes everything UpdateModel changes and clears each sub-view. It stops the sequence
        /// first, so no running coroutine shows a view again after it is cleared.
        /// </summary>
        private void Reset()
        {
            StopAllCoroutines();
            mainUICanvas.SetActive(true);
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = true;
            winEffectView.Clear();
            paiXing3DView.Reset();
            totalHuXiView.Clear();
            WinerPlayer.gameObject.SetActive(false);
            tunShuInfoView.Clear();
            mingTangView.Clear();
            mingTangContent.SetActive(false);
        }
    }
}
