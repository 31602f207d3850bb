/*
 * Holds one game selection entry: its server data, logo, name, priority number, and its main and
 * close buttons, plus dark and invalid-state overlays. It has no logic of its own.
 */
using UnityEngine;


namespace Components.GameEntrance
{
    /// <summary>
    /// Data is the only property here; every other member is a field set in the inspector.
    /// </summary>
    public class GameSelectionView : MonoBehaviour
    {
        public GameServerData Data { get; set; }
        public GameObject contentRoot;
        public Components.UI.SpriteNumber snPriority;
        //游戏图素图片
        public UnityEngine.UI.Image imageGameLogo;
        public UnityEngine.UI.Text textName;
        public UnityEngine.UI.Button btnMain;
        public UnityEngine.UI.Button btnClose;
        public GameObject goDark;
        public GameObject goInvalidWuxing;
        public UnityEngine.UI.Button btnInvalidWuxing;
    }
}
