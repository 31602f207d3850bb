/*
 * Plays the revealed-card step of a scoring round and the money changes that follow.
 * FanXingCardView shows one card and calls back with its value after FanXingCardSeconds. It then
 * shows "+count" for FanXingCountSeconds and returns the total time so a caller can wait.
 * FanXingView.ShowFanXing is a coroutine that gathers each seat's money change. If any change is
 * nonzero, effects fly from the other seats to the winning seat, then each seat's money text jumps
 * and its amount is added to that player's panel; otherwise it only waits. Each step returns its
 * duration, and the coroutine waits on it.
 */
using DG.Tweening;
using Components.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PHZ
{
    public class FanXingCardView : MonoBehaviour
    {
        [Header("翻醒牌")]
        [SerializeField]
        ScripCardSprite FanXingCardSprite;
        [Header("翻醒计数")]
        [SerializeField]
        GameObject rootCount;
        [SerializeField]
        Text FanXingCount;
        [SerializeField]
        float FanXingCardSeconds = 1f;
        [SerializeField]
        float FanXingCountSeconds = 0.5f;

        /// <summary>
        /// Stored so the delayed callback reports the card set by the most recent call.
        /// </summary>
        int _cardValue;

        public float ShowCardAndCount(TFanXing fx, Action<int> onFanXing)
        {
            _cardValue = (int)fx.Card;
            FanXingCardSprite.Value = _cardValue;
            gameObject.SetActive(true);
            StartCoroutine(ShowFanXingCount(true, fx.XingCount, onFanXing));
            // With the defaults this returns 1 + 0.5 = 1.5 seconds, matching the coroutine's two
            // waits.
            return FanXingCardSeconds + FanXingCountSeconds;
        }

        IEnumerator ShowFanXingCount(bool isShow, int count, Action<int> onFanXing)
        {
            yield return new WaitForSeconds(this.FanXingCardSeconds);
            if (onFanXing != null)
            {
                onFanXing(this._cardValue);
            }
            // ShowCardAndCount, the only caller, always passes true, so the count is shown and
            // then hidden after FanXingCountSeconds.
            rootCount.gameObject.SetActive(isShow);
            if (isShow)
            {
                FanXingCount.text = "+" + count.ToString();
                yield return new WaitForSeconds(this.FanXingCountSeconds);
                rootCount.SetActive(false);
            }
        }
    }

    public class FanXingView : MonoBehaviour
    {
        [Header("翻醒牌")]
        [SerializeField]
        GameObject FanXingCard;

        [Header("翻醒总和")]
        [SerializeField]
        GameObject FanXingSumRoot;
        [SerializeField]
        Text FanXingSum;

        [Header("飞特效")]
        [SerializeField]
        GameObject prefFly;
        [SerializeField]
        float FlyWaitSeconds = 0.2f;
        [SerializeField]
        float MoneyFlySeconds = 1f;

        [Header("悟性变化")]
        [SerializeField]
        Text[] FanXingMoney;
        [SerializeField]
        float NoMoneyWaitSeconds = 2f;
        [SerializeField]
        float MoneyWaitSeconds = 0.5f;
        [SerializeField]
        float MoneyJumpSeconds = 0.5f;
        [SerializeField]
        float MoneyJumpY = 1f;

        [Header("悟性值")]
        [SerializeField]
        Color WinMoneyColor;
        [SerializeField]
        Color loseMoneyColor;

        List<GameObject> showingCards = new List<GameObject>();

        public IEnumerator ShowFanXing(List<TFanXing> fxs, TFanXingMoney fxm, Action<int> onEachFanXing)
        {
            Action HideCards = () =>
            {
            };

            // Keyed by seat index; Dictionary.Add throws if two entries share a SeatIndex.
            Dictionary<int, int> dictMoney = new Dictionary<int, int>();
            bool hasWinLose = false;
            foreach (TFanXingMoney.Data d in fxm.datas)
            {
                dictMoney.Add(d.SeatIndex, d.Money);
                if (d.Money != 0)
                {
                    hasWinLose = true;
                }
            }

            if (hasWinLose)
            {
                // The flight and the jump run one after the other: with the defaults the coroutine
                // waits 1.2 seconds for the flight, then 1 second for the jump.
                yield return new WaitForSeconds(ShowFlyEffect(dictMoney));

                yield return new WaitForSeconds(ShowFanXingMoney(dictMoney, HideCards));
            }
            else
            {
                yield return new WaitForSeconds(NoMoneyWaitSeconds);
                HideCards();
            }
        }
        


        void Start()
        {
            Reset();
        }

        public void Reset()
        {
            FanXingCard.SetActive(false);
            prefFly.SetActive(false);
            FanXingSum.text = "";
            FanXingSumRoot.SetActive(false);
            ShowFanXingMoney(new Dictionary<int, int>());
            foreach (var card in showingCards)
            {
                if (card != null)
                {
                    Destroy(card);
                }
            }
            showingCards.Clear();
        }

        float ShowFlyEffect(Dictionary<int, int> moneyNums)
        {
            // The winner is the last entry with positive money met while enumerating. Every other
            // seat that has an entry, including a zero amount, gets a flying object.
            int seatOfWinner = -1;
            foreach (var d in moneyNums)
            {
                if (d.Value > 0)
                {
                    seatOfWinner = d.Key;
                }
            }


            for (int i = 0; i < FanXingMoney.Length; ++i)
            {
                int num;
                if (i == seatOfWinner)
                {
                    continue;
                }
                if (moneyNums.TryGetValue(i, out num))
                {
                    // Each flyer is a clone of prefFly parented to this view. The template stays
                    // inactive after Reset, so each clone is activated, and it is destroyed when
                    // its tween is killed.
                    GameObject fly = GameObject.Instantiate(prefFly, transform, false);
                    fly.transform.position = FanXingMoney[i].transform.position;
                    fly.name = i.ToString();
                    fly.SetActive(true);
                    fly.transform.DOMove(FanXingMoney[seatOfWinner].transform.position, this.MoneyFlySeconds).SetDelay(this.FlyWaitSeconds).onKill = () =>
                    {
                        Destroy(fly.gameObject);
                    };
                }
            }
            // Returns the delay plus the flight time, 0.2 + 1 = 1.2 seconds with the defaults.
            return FlyWaitSeconds + MoneyFlySeconds;
        }


        /// <summary>
        /// Seats with an entry show their text and every other text is hidden. An empty dictionary
        /// therefore hides all of them, which Reset relies on.
        /// </summary>
        float ShowFanXingMoney(Dictionary<int, int> moneyNums, Action callBack = null)
        {
            for (int i = 0; i < FanXingMoney.Length; ++i)
            {
                int moneyNum;
                int index;
                Text moneyTxt = FanXingMoney[i];
                if (moneyNums.TryGetValue(i, out moneyNum))
                {
                    SetMoneyNum(moneyTxt, moneyNum);
                    moneyTxt.gameObject.SetActive(true);
                    index = i;



                    // Jumps down by MoneyJumpY with a peak of twice that height. On completion
                    // MoneyJumpY is added back, so the next showing starts from the same position.
                    var a = moneyTxt.transform.DOLocalJump(
                        moneyTxt.transform.localPosition - Vector3.up * this.MoneyJumpY,
                        this.MoneyJumpY * 2,
                        1,
                        this.MoneyJumpSeconds
                        ).OnComplete(()=>
                        {
                            try

                            {
                                moneyTxt.gameObject.SetActive(false);
                                var t = Common.GameModel.View.PlayerViewHub.Instance.GetPanel(index)?.txtWuXing;
                                if (t != null)
                                {
                                    string moneystr = t.text;
                                    // Adds the change to the panel's number, treating empty text
                                    // as 0; text "10" with a change of -3 becomes "7". Non-numeric
                                    // text makes long.Parse throw, and the catch logs it.
                                    t.text = (moneyNum + (string.IsNullOrEmpty(moneystr) ? 0 : long.Parse(moneystr))).ToString();
                                }
                                moneyTxt.transform.localPosition += Vector3.up * this.MoneyJumpY;
                                // The callback runs once for each seat shown, not once overall.
                                if (callBack != null)
                                    callBack();
                            }
                            catch(Exception e)
                            {
                                DebugWrapper.LogException(e);
                            }
                        });
                    // Appending places the jump in a sequence after a MoneyWaitSeconds pause, so
                    // it starts only after that interval.
                    DOTween.Sequence().AppendInterval(this.MoneyWaitSeconds).Append(a);
                }
                else
                {
                    moneyTxt.gameObject.SetActive(false);
                }
            }
            // Returns 0.5 + 0.5 = 1 second with the defaults, even when no seat is shown.
            return MoneyWaitSeconds + MoneyJumpSeconds;
        }

        void SetMoneyNum(Text text, int num)
        {
            var g = text.GetComponent<TextVerticalGradientColor>();
            text.text = num.ToString();
            // Only positive values get a "+", because a negative already carries its minus sign
            // from ToString. Zero and negative values use the lose color.
            if (num > 0)
            {
                text.text = "+" + text.text;
                g.colorBottom = this.WinMoneyColor;
            }
            else
            {
                g.colorBottom = this.loseMoneyColor;
            }
        }
    }
}
