namespace Nornerio.CoreData.Pattern
{
    /// <summary>
    /// Keys for a desk character event. Interaction holds one of the "character.interaction/"
    /// values, and its summary says it defaults to big win even though InteractionDefault exists as
    /// a separate value. The type and action keys use the "character/" prefix; the interaction
    /// values use "character.interaction/".
    /// </summary>
    public static class DeskCharacterNameSpace
    {
        /// <summary>
        ///  交互类型 默认 大奖
        /// </summary>
        public const string Interaction = "character/interaction";
        /// <summary>
        /// 头像动作超链接
        /// </summary>
	    public const string AvatarAnimHyperlink = "character/avatar-anim-hyperlink";
        /// <summary>
        /// 点击时事件
        /// </summary>
        public const string OnClick = "character/on-click";
        /// <summary>
        /// 实体外观
        /// </summary>
        public const string EntityAppearance = "character/entity-appearance";
        /// <summary>
        /// 交互互动描述，默认为交互互动信息
        /// </summary>
        public const string EntityDescription = "character/entity-description";
        /// <summary>
        /// 交互时可以携带按钮交互信息
        /// </summary>
        public const string EntityButton = "character/entity-button";
        /// <summary>
        /// 默认交互
        /// </summary>
        public const string InteractionDefault = "character.interaction/default";
        /// <summary>
        /// 大奖交互
        /// </summary>
        public const string InteractionBigWin = "character.interaction/big-win";
        /// <summary>
        /// 进入房间交互
        /// </summary>
        public const string InteractionOpenDoor = "character.interaction/open-door";
        /// <summary>
        /// 离开房间交互
        /// </summary>
        public const string InteractionCloseDoor = "character.interaction/close-door";
        /// <summary>
        /// 获得道具时交互
        /// </summary>
        public const string InteractionGetProp = "character.interaction/get-prop";
        /// <summary>
        /// 使用道具时交互
        /// </summary>
        public const string InteractionUseProp = "character.interaction/use-prop";
    }
}
