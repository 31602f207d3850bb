using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.Avatar
{
    /// <summary>
    /// 组装形象时的文件路径约定
    /// </summary>
    public static class AvatarConstants
    {
        /// <summary>
        /// 项目Resource目录下的形象资源目录
        /// </summary>
        public const string ResourcesRoot = "Avatar/";

        /// <summary>
        /// Builds an editor asset path from the character enum name and the mesh name. The path is
        /// not placed under ResourcesRoot.
        /// </summary>
        public static string GetMaterialPath(AvatarCharacter character, string mesh)
        {
            return $"Assets/Common/Avatar/AvatarNewLib/Runtime/Materials/{character}/{mesh}";
        }

        /// <summary>
        /// 预设目录（可用于补全默认形象）
        /// <para>目录下需要有名字固定的四个文件</para>
        /// </summary>
        public const string PresetDir = ResourcesRoot + "{0}/";

        /// <summary>
        /// 材质资源目录(含/末尾)
        /// </summary>
        public const string MaterialResDir = ResourcesRoot + "{0}/Materials/";

        /// <summary>
        /// ResourcesRoot + {所属角色} + /Materials/ + {材质文件名}
        /// <para>二级目录(至目标材质文件的名称)支持自定义</para>
        /// </summary>
        public const string MaterialPath = ResourcesRoot + "{0}/Materials/{1}/{2}";

        /// <summary>
        /// 人物形象补全配置文件名
        /// </summary>
        public const string FillEmptyConfig = "人物形象补全配置";

        /// <summary>
        /// 特定部件的集合，通常用于不同性别共用一套模型时使用
        /// </summary>
        public const string PrefabsFileName = "AvatarPrefabs";

        /// <summary>
        /// 材质管理清单文件名
        /// </summary>
        public const string MaterialManifestFileName = "MaterialManifest.json";

        /// <summary>
        /// Poi配置文件名
        /// </summary>
        public const string PoiConfigFileName = "AvatarPoiConfig";

        /// <summary>
        /// 骨骼动画相关
        /// </summary>
        public const string AnimationsFileName = "AvatarAnimations";

        /// <summary>
        /// 软骨动画配置文件名
        /// </summary>
        public const string SoftBoneConfigFileName = "MeshSoftBoneConfig";

        /// <summary>
        /// Event names must match the event strings authored in the animation clips.
        /// </summary>
        public static class AnimEvents
        {
            /// <summary>
            /// 麻将赢牌动画之动画事件 MJ_Win_PiaPaiFinish
            /// </summary>
            public const string MJ_Win_PiaPai = "MJ_Win_PiaPaiFinish";

            /// <summary>
            /// 麻将赢牌动画之动画事件 MJ_Win_TuiPaiFinish
            /// </summary>
            public const string MJ_Win_TuiPai = "MJ_Win_TuiPaiFinish";

            /// <summary>
            /// 甩牌动画事件 Win_DiuPaiFinish
            /// </summary>
            public const string Win_DiuPai = "Win_DiuPaiFinish";
            /// <summary>
            /// 炸牌对局管理器 抛牌动画事件 Win_DiuPaiFinish
            /// </summary>
            public const string Poker_Throw_Host = "Win_DiuPaiFinish";


            /// <summary>
            /// 跑得快 -> 甩牌动画事件 PDK_ShuaiPaiFinish
            /// </summary>
            public const string PDK_Shuai_Pai_Finish = "PDK_ShuaiPaiFinish";
        }

    }
}
