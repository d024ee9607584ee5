namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 权限缓存标记：所有权限缓存（IAuthCache、AuthCacheBase）都带此标记，AuthCacheFactory.GetCache 只接受带标记的类型。
    /// </summary>
    interface IAuthCacheTag
    {
    }
}
