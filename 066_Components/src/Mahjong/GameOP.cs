/*
 * Table control panel. On Awake it shows the start group and hides the roll-dice button, and it
 * exposes toggles for both plus access to the operation bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong
{
    public class GameOP : MonoBehaviour
    {
        [SerializeField] Button btnRollDice;
        [SerializeField] GameObject _startGroup;
        [SerializeField] MahjongOpBar _opBar;

        public MahjongOpBar OpBar => _opBar;

        void Awake()
        {
            InitComponents();
        }

        protected virtual void InitComponents()
        {
            _startGroup.SetActive(true);
            ToggleComp(btnRollDice, false);
        }

        public void StartGame()
        {
        }

        public void RollDice()
        {
        }

        public void ToggleStartGroup(bool isOn)
        {
            _startGroup.gameObject.SetActive(isOn);
        }

        public void ToggleRoll(bool canRoll)
        {
            ToggleComp(btnRollDice, canRoll);
        }

        /// <summary>
        /// Shows or hides the component's whole GameObject, not just the component itself.
        /// </summary>
        protected void ToggleComp(Component target, bool isOn)
        {
            target.gameObject.SetActive(isOn);
        }
    }
}
