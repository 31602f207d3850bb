/*
 * A ScriptableObject that renders the ZiPai 3D card theme prop. It finds ZiPaiCardMeshHelper on
 * the target, throws if it is absent, switches to the key's theme and shows one fixed face.
 */
using System;
using Components.Card;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View {
    [Serializable]
    [CreateAssetMenu(fileName = "字牌3D牌主题道具数据提供器", menuName = "NORNERIO/字牌3D牌主题道具数据提供器", order = 0)]
    public class ZiPaiCardThemeViewDataProvider : ScriptableObject, ZiPaiCardThemePropView.IZiPaiCardRenderDelegate {
        public void SetCardTheme(UnityEngine.Object target, string key) {
            var helper = target.ParseComponent<ZiPaiCardMeshHelper>();
            if (helper == null) {
                throw new Exception("使用ZiPaiCardThemePropView渲染字牌3D牌主题道具视图，但未配置字牌3D牌实例！");
            }
            helper.SwithTheme(key);
            // The same face is shown whatever the key is.
            helper.SetFace(ScripCardType.TScripCardNo.scXiao_6);
        }
    }
}
