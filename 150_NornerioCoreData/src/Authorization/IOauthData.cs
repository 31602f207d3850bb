namespace Nornerio.CoreData.Authorization
{
    /// <summary>
    /// 第三方授权得到的数据，既可换取 token，也可绑定、解绑账号。
    /// </summary>
    public interface IOauthData : ITokenRequest, IBindRequest
    {
    }
}
