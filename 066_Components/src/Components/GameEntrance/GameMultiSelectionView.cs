/*
 * Holds the widgets of the multi-game selection panel, set in the inspector: the go button and its
 * texts, the tips, the close and clear buttons, and the prefab and parent for selection entries.
 * It has no logic of its own.
 */
using UnityEngine;

namespace Components.GameEntrance {
    public class GameMultiSelectionView : MonoBehaviour {
        public UnityEngine.UI.Button btnGo;
        public UnityEngine.UI.Text txtBtnGo;
        public UnityEngine.UI.Text txtBanner;
        public GameObject goGoIcon;
        public GameSelectionView prefabSelectionView;
        public Transform rootSelectionView;
        public UnityEngine.UI.ScrollRect srSelection;
        //游戏选择说明文本
        public UnityEngine.UI.Text textTips;
        public UnityEngine.UI.Text subTips;
        public UnityEngine.UI.Text emptyTips;
        public UnityEngine.UI.Button btnClose;
        public UnityEngine.UI.Button btnClear;
        public GameObject goOnGoing;
    }
}
