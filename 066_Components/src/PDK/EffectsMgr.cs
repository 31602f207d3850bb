/*
 * Plays the table's visual effects for this card game and returns how long each one lasts, so
 * callers can wait before their next step. Most play methods spawn prefabs and start a coroutine
 * that times the later stages. They hand back the total length at once, and several also take a
 * callback that a delayed action runs after that length. playCardsCombEffect is the main
 * dispatcher: it picks a bomb, airplane or lightning effect from the card combination, and it uses
 * the newer fly-in variants when fxLayoutHelper or AirplaneFxPrefab is assigned. Per-seat arrays
 * are indexed by the integer value of the seat enum, so their order has to match that enum.
 */
using System.Collections;
using UnityEngine;
using Components.Attributes;
using System;
using Components.Card;
using DG.Tweening;

namespace PDK
{
    public class EffectsMgr : MonoBehaviour
    {
        [Header("炸弹特效")]
        public GameObject BombStartPrefab;

        [AllowNone]
        public GameObject BombEffectPrefab;

        [Header("下雨收税特效")]
        public GameObject XiaYuPrefab;

        /// <summary>
        /// Anchor transforms indexed by seat enum value. The rain effect flies from each losing
        /// seat's anchor to the winner's anchor.
        /// </summary>
        public Transform[] BombFlyHeatPositions;

        /// <summary>
        /// Money displays kept in the same seat order as BombFlyHeatPositions. The rain-money
        /// coroutine and playBattleBombScoresFx index this array directly, so it needs at least as
        /// many entries.
        /// </summary>
        public MoneySprite[] BombWinMoney;

        public MoneySprite BombTax;

        [Header("包牌特效")]
        public GameObject BaoPaiPrefab;

        /// <summary>
        /// Anchors indexed by seat enum value. The BaoPai effect is parented to the chosen seat's
        /// anchor.
        /// </summary>
        public Transform[] BaoPaoSrcPositions;


        [Header("关的士特效")]
        public DishiManager DishiPrefab;
        /// <summary>
        /// A single instance, created on first use, that every playDishiEffect call reuses and
        /// clearDishiEffect hides.
        /// </summary>
        DishiManager m_DishiManager;

        public GameObject WinEffectPrefab;
        /// <summary>
        /// Created once on first use and afterwards only switched active or inactive; it is never
        /// destroyed here.
        /// </summary>
        private GameObject m_winEffect;

        [Header("飞机特效")]
        public AirplaneFx AirplaneFxPrefab;

        [Header("闪电特效")]
        public GameObject LightningPrefab;

        [Header("附加组件")]
        public FxLayoutHelper fxLayoutHelper;

        //配置时间
        public float AheadBombEffectTimeSec = 0.2f;
        /// <summary>
        /// Flight time of each rain object. AheadTimeSec is subtracted from it so the money display
        /// starts before the flights land.
        /// </summary>
        public float BombFlyHeartTimeSec = 3f;
        public float MoneyShowingTimeSec = 3f;
        public float AheadTimeSec = 0.5f;
        public float BaoPaiShowingTimeSec = 2.5f;
        public float DishiShowingTimeSec = 1.5f;

        /// <summary>
        /// Gap between successive airplanes in playNewAirplane. Each extra round adds this much to
        /// the returned length.
        /// </summary>
        public float FlyByRoundInterval = 0.5f;

        /// <summary>
        /// Resources path used both by playAirplaneEffects and by PreloadCardsCombEffect, so both
        /// load the same asset.
        /// </summary>
        private const string csAirplanePrefab = "Airplane/AirplaneEffects";
        /// <summary>
        /// Set by doBombEffection before its first yield. Unity runs that part inside
        /// StartCoroutine, so playBombEffects returns the value for the current bomb.
        /// </summary>
        private float BombEffectTimeSec; //炸弹特效时间
        void Awake()
        {
            // Shrinks this object and its children to one hundredth of their authored scale.
            transform.localScale *= 0.01f;
        }

        /// <summary>
        /// The returned length is the configured DishiShowingTimeSec; it is not read from the
        /// spawned manager.
        /// </summary>
        public float playDishiEffect(GameBase.TSeatType seat)
        {
            if (m_DishiManager == null) {
                m_DishiManager = Instantiate(DishiPrefab);
            }
            m_DishiManager.ShowDishi(seat);
            PDKAudioSourceMgr.instance().playSpringEffect();
            return DishiShowingTimeSec;
        }

        public void clearDishiEffect()
        {
            if (m_DishiManager != null) {
                m_DishiManager.Clear();
            }
        }

        /// <summary>
        /// Does nothing when WinEffectPrefab is unassigned. Otherwise the one instance is
        /// reactivated on each call.
        /// </summary>
        public void playWinEffect(GameBase.TSeatType seat)
        {
            if (WinEffectPrefab != null) {
                if (m_winEffect == null) {
                    m_winEffect = Instantiate(WinEffectPrefab);
                }
                m_winEffect.SetActive(true);
            }
        }

        public void clearWinEffect()
        {
            if (m_winEffect != null) {
                m_winEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the tax amount for MoneyShowingTimeSec and, if a callback is given, runs it after
        /// that same delay. The return value is that delay as well.
        /// </summary>
        public float playBombTaxEffect(long tax, Action callback)
        {
            //显示税收
            BombTax.ShowTaxMoney(MoneyShowingTimeSec, tax);
            if (callback != null) {
                StartCoroutine(CoroutineAnimCreator.DelayAction(MoneyShowingTimeSec, callback));
            }
            return MoneyShowingTimeSec;
        }

        /// <summary>
        /// 播放下雨数特效
        /// </summary>
        /// <param name="stWinner"></param>
        /// <param name="winMoney"></param>
        public float playXiaYuEffect(GameBase.TSeatType stWinner, long[] winMoney)
        {
            // The returned length is the flight time plus AheadTimeSec, 3.5 s with the defaults.
            // The money display itself starts at 2.5 s.
            StartCoroutine(playBombWinMoneyEffect(stWinner, winMoney));
            return (BombFlyHeartTimeSec + AheadTimeSec);
        }

        IEnumerator playBombWinMoneyEffect(GameBase.TSeatType stWinner, long[] winMoney)
        {
            // A single pass over every seat index. Each seat other than the winner sends a flying
            // object to the winner, and the chip sound plays once per seat, winner included.
            for (int i = 0; i < BombFlyHeatPositions.Length; i++)
            {
                GameBase.TSeatType stSeat = (GameBase.TSeatType)i;
                if (stWinner != stSeat)
                {
                    StartCoroutine(playFlyHeartEffect(stWinner, stSeat));
                }
                //播放
                PDKAudioSourceMgr.instance().playBalanceChipsMoving();
            }

            // Waits the flight time minus AheadTimeSec, for example 3 - 0.5 = 2.5 s, so the
            // amounts appear before the flights end.
            yield return new WaitForSeconds(BombFlyHeartTimeSec - AheadTimeSec);

            // Every seat shows its own winMoney entry, so winMoney must have an entry for each
            // seat. Only the winner's display also plays the add-money sound.
            for (int i = 0; i < BombFlyHeatPositions.Length; i++)
            {
                GameBase.TSeatType stSeat = (GameBase.TSeatType)i;
                if (stWinner == stSeat)
                {
                    BombWinMoney[i].ShowWinMoney(MoneyShowingTimeSec, winMoney[i], false);
                    PDKAudioSourceMgr.instance().playBombAddMoney();
                }
                else
                {
                    BombWinMoney[i].ShowWinMoney(MoneyShowingTimeSec, winMoney[i], false);
                }
            }
            yield return null;
        }

        /// <summary>
        /// Spawns a rain object at the loser's anchor, moves it to the winner's anchor over
        /// BombFlyHeartTimeSec and destroys it in the completion callback. The object is named
        /// loser-winner so it can be told apart in the scene.
        /// </summary>
        IEnumerator playFlyHeartEffect(GameBase.TSeatType stWinner, GameBase.TSeatType stLoser)
        {
            Vector3 v3EndScore = BombFlyHeatPositions[(int)(stWinner)].position;
            GameObject obj = GameObject.Instantiate(XiaYuPrefab);
            obj.transform.position = BombFlyHeatPositions[(int)(stLoser)].position;
            obj.transform.localScale = obj.transform.localScale;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.name = stLoser + "-" + stWinner;
            obj.SetActive(true);  //显示
            yield return StartCoroutine(CoroutineAnimCreator.CoPositionToTarget(obj.transform, BombFlyHeartTimeSec, v3EndScore, null, () =>
            {
                GameObject.Destroy(obj);
            }));
        }

        public void playBaoPaiEffect(GameBase.TSeatType stBaoPaiPlayer)
        {
            StartCoroutine(doBaoPaiEffection(stBaoPaiPlayer));
        }

        /// <summary>
        /// Spawns the BaoPai object under the seat anchor and lets its first animator clip play
        /// once. It then switches the animator's Loop flag on and destroys the object once
        /// BaoPaiShowingTimeSec has passed since it was spawned.
        /// </summary>
        IEnumerator doBaoPaiEffection(GameBase.TSeatType stBaoPaiPlayer)
        {
            GameObject obj = GameObject.Instantiate(BaoPaiPrefab);
            obj.transform.SetParent(BaoPaoSrcPositions[(int)stBaoPaiPlayer].transform);
            obj.transform.position = BaoPaoSrcPositions[(int)stBaoPaiPlayer].position;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.SetActive(true);  //显示
            //获取动画持续时间
            AnimatorClipInfo[] acs = obj.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0);
            float startTime = acs[0].clip.length;
            yield return new WaitForSeconds(acs[0].clip.length);
            obj.GetComponent<Animator>().SetBool("Loop", true);
            // The second wait is the rest of the total, for example 2.5 - 1.0 = 1.5 s for a
            // one-second clip.
            yield return new WaitForSeconds(BaoPaiShowingTimeSec - startTime);
            GameObject.Destroy(obj);
        }

        /*** [PROPERTY] old fx for airplane ***/
        /// <summary>
        /// 播放飞机特效
        /// </summary>
        /// <param name="st"></param>
        public float playAirplaneEffects(GameBase.TSeatType st, ChinesePokerAI.TCardCombination comb)
        {
            // Older airplane path. It plays the combination sound if the audio manager exists,
            // then loads and spawns the airplane prefab from Resources and returns its
            // AutoDestroyEffect animation length.
            if (PDKAudioSourceMgr.instance() != null)
            {
                //加载飞机音效
                PDKAudioSourceMgr.instance().playCardsCombEffect(st, comb);
            }
            //飞机特效
            return Instantiate(Resources.Load<GameObject>(csAirplanePrefab)).GetComponent<AutoDestroyEffect>().animationLength;
        }

        /// <summary>
        /// 播放炸弹特效
        /// </summary>
        public float playBombEffects()
        {
            StartCoroutine(doBombEffection());
            return BombEffectTimeSec;
        }

        /// <summary>
        /// Spawns the explosion prefab AheadBombEffectTimeSec before the start animation ends. For
        /// example, a 1.0 s start clip gives a 0.8 s wait, and with a 1.5 s explosion idle time the
        /// reported length is 2.3 s.
        /// </summary>
        IEnumerator doBombEffection()
        {
            float StartTime = BombStartPrefab.GetComponent<AutoDestroyEffect>().animationLength - AheadBombEffectTimeSec;
            // Without an explosion prefab the length is only the shortened start time.
            BombEffectTimeSec = StartTime + (BombEffectPrefab != null ? BombEffectPrefab.GetComponent<AutoDestroy>().IdleTime : 0f);

            GameObject.Instantiate(BombStartPrefab);
            yield return new WaitForSeconds(StartTime);
            if (BombEffectPrefab != null) {
                GameObject.Instantiate(BombEffectPrefab);
            }
        }


        /// <summary>
        /// 播放牌型特效
        /// 播放添加牌型的特效
        /// (1) 飞机
        /// (2) 炸弹
        /// </summary>
        /// <param name="comb">牌型</param>
        /// <param name="isBombExploded">炸弹是否爆炸(一({出完、有比该牌型大的牌}))</param>
        public void playCardsCombEffect(ChinesePokerAI.TCardCombination comb, GameBase.TSeatType st, bool isBombExploded, Action callback)
        {
            // Passes no card numbers, so airplanes always use one round and the lightning branch
            // cannot fire.
            playCardsCombEffect(comb, null, st, isBombExploded, callback);
        }

        /// <summary>
        /// Chooses and plays the effect for a played combination and returns its length, or 0 when
        /// nothing visual plays. The callback, if any, runs after that length even when it is 0.
        /// </summary>
        public float playCardsCombEffect(ChinesePokerAI.TCardCombination comb, ChinesePokerAI.TCardNo[] cardNos, GameBase.TSeatType st, bool isBombExploded, Action callback)
        {
            float effectLen = 0f;
            PDKAudioSourceMgr audioMgr = PDKAudioSourceMgr.instance();
            // When isBombExploded is true, only a bomb combination gets a visual effect, but the
            // combination sound plays for any combination.
            if (isBombExploded) {
                //炸弹
                if (comb == ChinesePokerAI.TCardCombination.cbBomb) {
                    // Without a layout helper the stationary bomb effect is used. With one, the
                    // bomb is thrown from the seat's hand position.
                    if (fxLayoutHelper == null)
                    {
                        effectLen = playBombEffects();
                    }
                    else
                    {
                        effectLen = playNewBombFx(st);
                    }
                }

                // 爆炸声音
                if (audioMgr != null) {
                    audioMgr.playCardsCombEffect(st, comb);
                }
            } else {
                //飞机:包括以下4种类型
                //(1)单飞机 (2)带2单 牌 (3)带一对 牌 (4)飞机不带牌 
                if (comb == ChinesePokerAI.TCardCombination.cbTriples || comb == ChinesePokerAI.TCardCombination.cbTriplesOfWing) {
                    if (AirplaneFxPrefab == null)
                    {
                        effectLen = playAirplaneEffects(st, comb);
                    }
                    else
                    {
                        // Derives the round count from the card count: 10 cards give 10/5 - 1 = 1,
                        // 15 give 2, and 8 give 0, which Mathf.Max lifts to 1.
                        int rounds = 1;
                        if (cardNos != null)
                        {
                            rounds = Mathf.Max(1, cardNos.Length / 5 - 1);
                        }
                        effectLen = playNewAirplane(st, comb, rounds);
                    }
                    // 飞机声音
                    if (audioMgr != null) {
                        audioMgr.playCardsCombEffect(st, comb);
                    }
              //闪电
              }else  if (comb == ChinesePokerAI.TCardCombination.cbSingle && cardNos != null && cardNos.Length == 1) {
                ChinesePokerAI.TCardNo cardNo = cardNos[0];
                // Maps the raw card number to the game's card value before comparing.
                if (ChinesePokerAI.AiCommon.cardNoToUCardNo[(int)cardNo] == ChinesePokerAI.TPDKUCardNo.uc2) {
                    effectLen = playLightningFx(st);
                }
              }
            }

            if (callback != null) {
                StartCoroutine(CoroutineAnimCreator.DelayAction(effectLen, callback));
            }

            return effectLen;
        }
        /// <summary>
        /// 提前加载特效
        /// </summary>
        /// <param name="comb"></param>
        public void PreloadCardsCombEffect(ChinesePokerAI.TCardCombination comb)
        {
            // Only cbTriplesOfSingle and cbTriplesOfPair load the airplane prefab ahead of time;
            // other combinations do nothing.
            switch (comb)
            {
                case ChinesePokerAI.TCardCombination.cbTriplesOfSingle:  //飞机带单只特效
                case ChinesePokerAI.TCardCombination.cbTriplesOfPair:     //飞机带一对特效
                    Resources.Load<GameObject>(csAirplanePrefab);
                    break;
            }
        }

        /// <summary>
        /// Returns fixed lengths rather than prefab lengths. The result is 0 when isBombSucc is
        /// false or the combination is not a bomb or triples. Otherwise it is 2 s when remainCount
        /// is zero or less and 1.2 s when cards remain.
        /// </summary>
        public float getEffectLength(bool isBombSucc, ChinesePokerAI.TCardCombination comb, int remainCount)
        {
            if (!isBombSucc) {
                return 0;
            }

            float len = 0;
            switch (comb) {
                case ChinesePokerAI.TCardCombination.cbBomb:
                case ChinesePokerAI.TCardCombination.cbTriples:
                case ChinesePokerAI.TCardCombination.cbTriplesOfWing:
                    if (remainCount <= 0) {
                        len = 2;
                    } else {
                        len = 1.2f;
                    }
                    break;
            }

            return len;
        }

        /// <summary>
        /// seatIdx indexes BombWinMoney directly, and the display time is also the returned length.
        /// </summary>
        public float playBattleBombScoresFx(int seatIdx, int score)
        {
            BombWinMoney[seatIdx].ShowWinMoney(MoneyShowingTimeSec, score, false);
            return MoneyShowingTimeSec;
        }

        public float playLightningFx(GameBase.TSeatType st)
        {
            // The length is read from the prefab's AutoDestroy idle time before spawning, so
            // LightningPrefab needs that component.
            float len = LightningPrefab.GetComponent<AutoDestroy>().IdleTime;
            GameObject lightning = Instantiate(LightningPrefab);

            Vector3 pos;
            if (fxLayoutHelper != null) {
                pos = fxLayoutHelper.GetOutPosition(st);
            } else {
                pos = Vector3.zero;
            }
            // Shifts the effect one unit toward negative z from the out-card position, or from the
            // origin when there is no layout helper.
            pos.z -= 1;
            lightning.transform.position = pos;


            if (PDKAudioSourceMgr.instance() != null)
            {
                //闪电音效
                PDKAudioSourceMgr.instance().playLightningEffect(st);
            }
            return len;
        }

        /// <summary>
        /// Play bomb from hand position to out card position.
        /// When bomb drop to out card zone, BlowAway enemy card.
        /// </summary>
        /// <returns>The new bomb fx.</returns>
        /// <param name="st">St.</param>
        public float playNewBombFx(GameBase.TSeatType st)
        {
            // Here the strike time is the full start animation length, whereas doBombEffection
            // subtracts AheadBombEffectTimeSec from it.
            float strikeTime = BombStartPrefab.GetComponent<AutoDestroyEffect>().animationLength;
            float len = strikeTime + (BombEffectPrefab != null ? BombEffectPrefab.GetComponent<AutoDestroy>().IdleTime : 0f);
            StartCoroutine(doPlayNewBombFx(st, strikeTime));
            return len;
        }

        /// <summary>
        /// Needs fxLayoutHelper; playCardsCombEffect takes this path only when it is assigned.
        /// </summary>
        IEnumerator doPlayNewBombFx(GameBase.TSeatType st, float throwTime)
        {
            Vector3 src = fxLayoutHelper.GetHandPosition(st);
            Vector3 dst = fxLayoutHelper.bombDropZone.position;
            var bomb = GameObject.Instantiate(BombStartPrefab);
            // Rotates the bomb so its up axis points along the throw direction, from hand to drop
            // zone.
            Quaternion rot = Quaternion.FromToRotation(bomb.transform.up, dst - src);
            bomb.transform.position = src;
            bomb.transform.rotation = rot;
            // Kept hidden until the DOTween move starts, when OnStart activates it.
            bomb.SetActive(false);
            bomb.transform.DOMove(dst, throwTime)
                         .SetEase(Ease.InOutSine)
                         .OnStart(() => { bomb.gameObject.SetActive(true); });
            yield return new WaitForSeconds(throwTime);
            // Clears the other seats' out cards as the bomb lands, then spawns the explosion if
            // one is assigned.
            fxLayoutHelper.BlowAwayOthersOutCards(st);
            if (BombEffectPrefab != null) {
                GameObject.Instantiate(BombEffectPrefab);
            }
        }

        /// <summary>
        /// 播放飞机特效
        /// </summary>
        /// <param name="st">St.</param>
        /// <param name="rounds">飞机的数量，rounds = 1，两只飞机</param>
        public float playNewAirplane(GameBase.TSeatType st, ChinesePokerAI.TCardCombination comb, int rounds = 1)
        {
            // The length is the delay before the last airplane plus one airplane's animation for
            // this seat. For example, two rounds with the 0.5 s interval and a 2 s clip give 2.5
            // s.
            float len = (rounds - 1) * FlyByRoundInterval + AirplaneFxPrefab.seatAnimations[(int)st].length;
            StartCoroutine(doPlayNewAirplane(st, comb, rounds));
            return len;
        }

        /// <summary>
        /// Launches one airplane per round, each FlyByRoundInterval after the previous one. The
        /// WaitForSeconds object is created once and reused for every round.
        /// </summary>
        IEnumerator doPlayNewAirplane(GameBase.TSeatType st, ChinesePokerAI.TCardCombination comb, int rounds)
        {
            WaitForSeconds interval = new WaitForSeconds(FlyByRoundInterval);

            //飞机音乐
            PDKAudioSourceMgr.instance().playCardsCombEffect(st, comb);
            for (int i = 0; i < rounds; ++i)
            {
                Instantiate(AirplaneFxPrefab).Play(st);

                yield return interval;
            }
        }

        #region Test Context Menu

        /// <summary>
        /// Editor context-menu and ClickMe hooks that trigger single effects for manual checks.
        /// </summary>
        [Cheers.ClickMe]
        [ContextMenu("Bomb bottom")]
        public void TestBombBottom()
        {
            playNewBombFx(GameBase.TSeatType.stBottom);
        }

        [Cheers.ClickMe]
        [ContextMenu("Bomb left")]
        public void TestBombLeft()
        {
            playNewBombFx(GameBase.TSeatType.stTop);
        }

        [Cheers.ClickMe]
        [ContextMenu("Bomb right")]
        public void TestBombRight()
        {
            playNewBombFx(GameBase.TSeatType.stRight);
        }

        [Cheers.ClickMe]
        [ContextMenu("Airplane bottom")]
        public void TestAirplaneBottom()
        {
            playNewAirplane(GameBase.TSeatType.stBottom, ChinesePokerAI.TCardCombination.cbTriplesOfWing,1);
        }

        [Cheers.ClickMe]
        [ContextMenu("Airplane left")]
        public void TestAirplaneLeft()
        {
            playNewAirplane(GameBase.TSeatType.stTop, ChinesePokerAI.TCardCombination.cbTriplesOfWing,1);
        }

        [Cheers.ClickMe]
        [ContextMenu("Airplane right")]
        public void TestAirplaneRight()
        {
            playNewAirplane(GameBase.TSeatType.stRight, ChinesePokerAI.TCardCombination.cbTriplesOfWing,1);
        }


        [Cheers.ClickMe]
        [ContextMenu("Airplane bottom 2 rounds")]
        public void TestAirplaneBottom2()
        {
            playNewAirplane(GameBase.TSeatType.stBottom, ChinesePokerAI.TCardCombination.cbTriplesOfWing, 2);
        }
        
        [Cheers.ClickMe]
        [ContextMenu("Airplane left 2 rounds")]
        public void TestAirplaneLeft2()
        {
            playNewAirplane(GameBase.TSeatType.stTop, ChinesePokerAI.TCardCombination.cbTriplesOfWing, 2);
        }
        
        [Cheers.ClickMe]
        [ContextMenu("Airplane right 2 rounds")]
        public void TestAirplaneRight2()
        {
            playNewAirplane(GameBase.TSeatType.stRight, ChinesePokerAI.TCardCombination.cbTriplesOfWing, 2);
        }

        [Cheers.ClickMe]
        void TestLightingLeft()
        {
            playLightningFx(GameBase.TSeatType.stTop);
        }

        [Cheers.ClickMe]
        void TestLightingRight()
        {
            playLightningFx(GameBase.TSeatType.stRight);
        }

        [Cheers.ClickMe]
        void TestLightingBottom()
        {
            playLightningFx(GameBase.TSeatType.stBottom);
        }

        [Cheers.ClickMe]
        void TestWinEffect()
        {
            // Picks seat 0, 1 or 2 from whole seconds of play time modulo 3.
            playWinEffect((GameBase.TSeatType)((int)Time.time % 3));
        }

        [Cheers.ClickMe]
        void TestDiShiEffect()
        {
            // Three calls in a row exercise reuse of the single Dishi manager.
            playDishiEffect(GameBase.TSeatType.stBottom);
            playDishiEffect(GameBase.TSeatType.stTop);
            playDishiEffect(GameBase.TSeatType.stRight);
        }

        #endregion
    }
}
