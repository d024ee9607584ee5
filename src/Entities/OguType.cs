namespace VALRELIO.Auth.Biz.Entities
{
    /// <summary>
    /// 组织节点类型枚举。
    /// </summary>
    public enum OguType
    {
        /// <summary>
        /// 部门。
        /// </summary>
        Dept,

        /// <summary>
        /// 用户。
        /// </summary>
        User,

        /// <summary>
        /// 角色。
        /// </summary>
        Role,

        /// <summary>
        /// 角色组。
        /// </summary>
        RoleGroup,
        /// <summary>
        /// 伪类型，用于外部授权.
        /// </summary>
        Dummy=-2,
        /// <summary>
        /// 公司（与组织对象类型码 Company 相同）。
        /// </summary>
        Company=-1,
        /// <summary>
        /// 组（部门树中的组节点，与组织对象类型码 Group 相同）。
        /// </summary>
        Group=-3,
    }
}
