/*
 * Runs the mahjong settlement as a chain of phases taken from the configured phase objects. A new
 * BalanceModel starts the chain. The first phase plays only when some player has a big win, and
 * each phase passes control on through its callback until the last one ends the balance.
 * BeginBalance and EndBalance bracket the run: they hide the UI camera and listed objects and then
 * restore them, and EndBalance fires toBalance2.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.GameModel;
using Components;
using Components.Avatar;
using Components.Balance;
using Components.Cam;
using UnityEngine;
using static PHZ.MapMingTang;

namespace Mahjong.Balance
{
    public class MahjongBalanceView : ModelingViewInTime<BalanceModel>
    {
        [Header("结算通用设置")]
        [SerializeField] private GameObject[] _hideObjects;
        List<IBalancePhase<BalanceModel>> _phases = new List<IBalancePhase<BalanceModel>>();
        bool _isPlaying;
        int m_PhaseIndex;

        // combine balance objects
        [SerializeField] private GameObject[] _phaseObjects;

        void Awake()
        {
            LoadPhases();
        }

        void Start()
        {
            InitAllPhases();
        }

        protected override void UpdateModel(BalanceModel model, ref float timeTaken)
        {
            StartCoroutine(PlayFirstPhaseCo(model));
        }

        public void BeginBalance()
        {
            // Objects are hidden even if a balance is already running; only the phase reset is
            // guarded.
            ToggleHideObjs(false);
            if (_isPlaying)
                return;

            InitAllPhases();
            _isPlaying = true;
            m_PhaseIndex = 0;
        }

        public void EndBalance(BalanceModel data)
        {
            ToggleHideObjs(true);
            if (!_isPlaying)
                return;

            EndAllPhases();
            _isPlaying = false;
            data.toBalance2?.Invoke();
        }

        private void ToggleHideObjs(bool isVisible)
        {
            var uiCam = SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera;
            uiCam.enabled = isVisible;
            _hideObjects.ForEach(go =>
            {
                go.SetActive(isVisible);
            });
        }

        void LoadPhases()
        {
            _phases.Clear();
            // Objects without a phase component are skipped, so a phase's index counts only the
            // objects that have one.
            foreach (var item in _phaseObjects)
            {
                var phase = item.GetComponent<IBalancePhase<BalanceModel>>();
                if (phase != null)
                {
                    _phases.Add(phase);
                }
            }
        }

        void InitAllPhases()
        {
            _phases.ForEach(p =>
            {
                p.Initialize();
            });
        }

        [Header("测试用")]
        [SerializeField]
        BalanceModel _testBalanceModel;

        string PingHu = "PingHu";

        IEnumerator PlayFirstPhaseCo(BalanceModel data)
        {
            PrettyLog.Log("cam: {0}", SingletonSceneMonoBehaviour<CameraManager>.FindInstance.CurrentMainCamera);

            BeginBalance();
            if (!IsCanSkipBalance1(data))
            {
                data.startBalance1?.Invoke();

                yield return PlayPhaseCo(m_PhaseIndex, data, OnPlayNextPhase);
            }
            else
            {
                // Skipping calls the next-phase handler directly. It moves the index from 0 to 1
                // and plays the second phase without invoking startBalance1.
                OnPlayNextPhase(data);
            }
        }

        bool IsCanSkipBalance1(BalanceModel data)
        {
            bool hasBigWin = false;
            foreach (var playerBalanceData in data.playerBalances)
            {
                // The call sits left of ||, so every player is checked and gets isBigWin set, even
                // after a big win has been found.
                hasBigWin = detectBigWin(playerBalanceData) || hasBigWin;
            }
            return !hasBigWin;
        }

        bool detectBigWin(MJPlayerBalance playerBalanceData)
        {
            bool isBigWin = false;
            // A self-drawn win always counts as big; otherwise any win style other than PingHu
            // makes it big. For example, styles {PingHu} give false and {PingHu, X} give true.
            // Non-winners are always false.
            if (playerBalanceData.isWinner)
            {
                if (playerBalanceData.isZimo)
                {
                    isBigWin = true;
                }
                else
                {
                    foreach (var item in playerBalanceData.winStyleInfos)
                    {
                        if (!item.raw.Equals(PingHu))
                        {
                            isBigWin = true;
                            break;
                        }
                    }
                }
            }
            playerBalanceData.isBigWin = isBigWin;

            return isBigWin;
        }

        void OnPlayNextPhase(BalanceModel data)
        {
            m_PhaseIndex++;
            // After the last phase, EndBalance closes the run.
            if (m_PhaseIndex < _phases.Count)
            {
                StartCoroutine(PlayPhaseCo(m_PhaseIndex, data, OnPlayNextPhase));
            }
            else
            {
                EndBalance(data);
            }
        }

        IEnumerator PlayPhaseCo(int index, BalanceModel data, System.Action<BalanceModel> nextCallback)
        {
            // end other phases
            for (int i = 0; i < _phases.Count; i++)
            {
                if (i != index)
                {
                    _phases[i].End();
                }
            }
            // Other phases were ended above even when this check fails, so an out-of-range index
            // still stops every phase.
            if (index < 0 || index >= _phases.Count || _phases[index] == null)
            {
                yield break;
            }
            yield return _phases[index].PlayCo(data, nextCallback);
        }

        void EndAllPhases()
        {
            _phases.ForEach(p =>
            {
                p.End();
            });
        }

        [Cheers.ClickMe]
        void TestReset()
        {
            EndBalance(_testBalanceModel);
        }

        [Cheers.ClickMe]
        void TestPlayEpicWin()
        {
            // The test helpers pass a null callback, so only the chosen phase plays and the chain
            // stops there.
            BeginBalance();
            StartCoroutine(PlayPhaseCo(0, _testBalanceModel, null));
        }

        [Cheers.ClickMe]
        void TestPlayOverview()
        {
            BeginBalance();
            StartCoroutine(PlayPhaseCo(1, _testBalanceModel, null));
        }
    }
}
