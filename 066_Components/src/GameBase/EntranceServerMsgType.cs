namespace GameBase
{
    /**
	* 从服务器传过来的具有特殊意义的字符串；
	* */
    public  class EntranceServerMsgType
    {
        /** SH协议--服务器引导语*/
        public const string shGuideMessage = "<sh_Guide_Msg>";
        /** SH协议--登录*/
        public const string shLogon = "<sh_Logon>";
        /** SH协议--军团信息*/
        public const string shConsortiaInfo = "<sh_Consortia_Info>";
        /** SH协议--错误*/
        public const string shError = "<s_Error>";
        /** s超链接*/
        public const string sHyperlink = "<s_Hyperlink>";
        /** client协议--登录成功*/
        public const string csSignInSucc = "success";
        /** client协议--重新注册*/
        public const string csUnregister = "unregister";
        /** client协议--重置密码*/
        public const string csResetPassword = "resetpassword";
        /** client协议--创建角色*/
        public const string csCreateAvatar = "create_avatar";
    }
}
