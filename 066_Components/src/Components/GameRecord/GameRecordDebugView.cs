/*
 * Debug panel for a GameRecordPlayer: it logs every user and server message the player raises, and
 * lets the tester change playback speed and toggle the cover image and main panel. Init binds the
 * panel to a player and must run before the component is enabled, since OnEnable reads the
 * player's speed.
 */
using UnityEngine;
using Nornerio.Bamboo;
using UnityEngine.UI;

namespace Components.GameRecord {
    public class GameRecordDebugView : MonoBehaviour {
        [SerializeField] private Slider sliderSpeed;
        [SerializeField] private Text txtSpeed;
        [SerializeField] private Text recordCode;
        [SerializeField] private Image imgCover;
        [SerializeField] private GameObject mainView;
        [SerializeField] private SimpleTextLogView logView;

        GameRecordPlayer _player;

        void OnEnable() {
            sliderSpeed.value = _player.Speed;
        }

        /// <summary>
        /// Unsubscribes from any earlier player before switching, so one panel never logs two
        /// players at once, and clears the old log.
        /// </summary>
        public void Init(string id, GameRecordPlayer player) {
            if (_player != null) {
                UnregisterMessageEvents();
            }

            recordCode.text = id;
            _player = player;
            logView.ClearContent();

            _player.OnUserMessage += LogMessage;
            _player.OnServerMessage += LogMessage;
        }

        public void Terminate() {
            if (_player != null) {
                UnregisterMessageEvents();
            }
        }

        void UnregisterMessageEvents() {
            _player.OnUserMessage -= LogMessage;
            _player.OnServerMessage -= LogMessage;
        }

        void LogMessage(Message msg) {
            // TimeTicks is shown as a DateTime built from its ticks, followed by the message
            // strings joined with commas.
            logView.Append("[" + new System.DateTime(msg.TimeTicks).ToString("yy-MM-dd HH:mm:ss") + "]" + Formatter.Format<string>(msg.Data, ", "));
        }

        public void OnToggleCover() {
            imgCover.enabled = !imgCover.enabled;
        }

        public void OnToggleMainView() {
            mainView.gameObject.SetActive(!mainView.gameObject.activeSelf);
            // The slider is synced only when the panel becomes visible.
            if (mainView.gameObject.activeSelf) {
                sliderSpeed.value = _player.Speed;
            }
        }

        public void OnChangeSpeed(float speed) {
            _player.Speed = speed;
            // Shows the player's speed to one decimal place.
            txtSpeed.text = _player.Speed.ToString("F1");
        }
    }
}
