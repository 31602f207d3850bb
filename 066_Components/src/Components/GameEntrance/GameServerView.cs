/*
 * Holds the widgets of one game server entry: name, bet, player count, selection frames,
 * multi-select markers and areas, the detail button and panel, and the entry's server data. It has
 * no logic of its own, so any code that toggles these widgets has to keep the selected and
 * unselected markers consistent.
 */
using Components.UI;
using UnityEngine;


namespace Components.GameEntrance
{
    public class GameServerView : MonoBehaviour
    {
        public UnityEngine.UI.Text textName;
        //游戏标签颜色框
        public UnityEngine.UI.Image imgNameBg;
        public UnityEngine.UI.Text textBet;
        //游戏在线人数
        public UnityEngine.UI.Image imagePersonCount;
        public UnityEngine.UI.Button buttonPersonCount;
        //选中框
        public UnityEngine.GameObject[] frames; 
        //选中/未选中的整个框
        public Transform SelectedRoot;
        //显示可多选标志
        public UnityEngine.GameObject canMultiSelect;
        //多选按钮的点击区域
        public UnityEngine.UI.Button buttonMultiSelect;
        //选中该游戏规则UI的【已选中】
        public UnityEngine.GameObject isSelectedFlag;
        public UnityEngine.GameObject isSelected;
        //选中该游戏规则UI的【未选中】
        public UnityEngine.GameObject isUnselected;
        //可多选框
        public UnityEngine.GameObject goCanMultiSelectBg;
        public GameObject ServerCloneRoot;
        public Transform rootSelectArea;
        public Transform rootSelectClickArea;
        public Transform rootClickArea;
        public FlagView detailBtn;
        public FlagView detailPanel;
        /// <summary>
        /// Public field, unlike the property of the same name in GameSelectionView.
        /// </summary>
        public GameServerData Data;
    }
}
