using System;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Org.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;


namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// Public facade for permission checks, registration, removal and granting by function full
    /// code. Every call runs in a required transaction, even pure checks, so a check made inside a
    /// caller's transaction joins that transaction.
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.AuthAPI", MetadataRuntimeType.Service)]
    public interface IAuthAPIService :
        IBusinessService
        , IStronglyTypedService
        , IService
    {
        /// <summary>
        /// Checks the given user explicitly. HasPermission takes no user, so it works out the
        /// subject by other means.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool CheckFnPermission(User User, string FnFullCode);

        /// <summary>
        /// The subject here is not passed in, unlike CheckFnPermission, so callers cannot choose
        /// which user is checked.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool HasPermission(string FnFullCode);

        /// <summary>
        /// Evaluates an authorization item against an entity instance that is already loaded.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AuthItemDemandByEntity(string bizCompName, string authItemName, VALRELIOEntity entity);

        /// <summary>
        /// Same demand as the entity overload, but the instance is identified by an untyped id
        /// object.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AuthItemDemandById(string bizCompName, string authItemName, object id);

        #region api查询类

        /// <summary>
        /// 根据模块区域代码获取功能列表
        /// </summary>
        /// <param name="ModuleCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        Functions[] GetFunctionsByModuleCode(string ModuleCode);

        /// <summary>
        /// Expands one level of the function module tree below the given node.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        FuncQueryItem[] GetFnModuleTree(FuncQueryItem node);

        /// <summary>
        /// Expands one level of the resource module tree below the given node.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        ResQueryItem[] GetResModuleTree(ResQueryItem node);
        /// <summary>
        /// 获取指定用户有权限的功能列表
        /// </summary>
        /// <param name="User"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        Functions[] GetPermittedFunctions(User User);

        /// <summary>
        /// 获取指定用户指定功能的权限范围
        /// </summary>
        /// <param name="User"></param>
        /// <param name="FnFullCode"></param>
        /// <returns>字符串数组或多个GUID，唯人授权时返回userid字符串数组，授组织授权时返回OrgUnitID字符串数组</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        string[] GetPermissionRange(User User, string FnFullCode);
        /// <summary>
        /// Org-type range, returned as string ids in the same form as GetPermissionRange.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        string[] GetPermissionRangeOfOrgType(User User, string FnFullCode);
        /// <summary>
        /// Numeric range variant. It applies only to functions registered as number type.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        LongRange GetPermissionRangeOfNumberType(User User, string FnFullCode);
        /// <summary>
        /// Date range variant. It applies only to functions registered as date type.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        DateRange GetPermissionRangeOfDateType(User User, string FnFullCode);
        /// <summary>
        /// Lists the org units granted the function. The subject is not taken as a parameter.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        OrgUnit[] GetFnPermittedOrgUnits(string FnFullCode);
        /// <summary>
        /// Returns OrgUnit[] although the name says users, so callers must read users from the org
        /// unit type.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        OrgUnit[] GetFnPermittedUsers(string FnFullCode);

        /// <summary>
        /// Lists the org units that hold a resource rule on the data resource of that full code.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        OrgUnit[] GetPermittedOrgUnitsByResource_UnStable(string ResFullCode);

        /// <summary>
        /// Lists the users that hold a resource rule on the data resource, as OrgUnit[] like GetFnPermittedUsers.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        OrgUnit[] GetPermittedUsersByResource_UnStable(string ResFullCode);

        #endregion

        #region 添加类

        /// <summary>
        /// 注册数据资源，已注册的情况下不会重新注册。
        /// </summary>
        /// <param name="DataRes"></param>
        /// <returns>如果注册成功则返回真，否则返回假，返回假情况有：父资源没有注册或者是父资源对应的实体对象与子资源对应的实体对象的BizObject("BO")不相等。</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegDataResource(DataResource DataRes);

        /// <summary>
        /// 注册自定义功能，自定义功能与资源一一对应。一对多的功能资源配置建议使用资源模板
        /// </summary>
        /// <param name="Fn"></param>
        /// <param name="ResFullCode"></param>
        /// <returns>注册自定义功能</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegFunction(Functions Fn, string ResFullCode);

        /// <summary>
        /// 一次性注册资源与功能（非常规调用，外部不要调用)
        /// </summary>
        /// <param name="DataRes">要注册的数据收源</param>
        /// <param name="Fn">要注册的功能</param>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegResourceAndFunction(DataResource DataRes, Functions Fn);

        /// <summary>
        /// 注册布尔类型功能，布尔类型的功能的范围只能是全允许和全禁止
        /// </summary>
        /// <param name="Fn"></param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegFunctionOfBoolType(Functions Fn);

        /// <summary>
        /// 注册数值范围类型的功能
        /// </summary>
        /// <param name="Fn"></param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegFunctionOfNumberType(Functions Fn);

        /// <summary>
        /// 注册日期范围类型的功能
        /// </summary>
        /// <param name="Fn"></param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegFunctionOfDateType(Functions Fn);

        /// <summary>
        /// 注册组织类型的功能
        /// </summary>
        /// <param name="Fn"></param>
        /// <param name="OguEnum"></param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RegFunctionOfOrgType(Functions Fn, OguType OguEnum);

        #endregion

        #region 删除

        ///<summary> 删除数据资源 </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RemoveDataResource(string FullCode);

        ///<summary> 删除功能定义 </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RemoveFunction(string FnFullCode);
        #endregion

        #region 授权

        /// <summary>
        /// 授予指定人员或组织对功能的最大权限。 
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithMaxRange(OguParams OGU, string FnFullCode);

        /// <summary>
        /// 禁止授权 
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool BanAuthority(OguParams OGU, string FnFullCode);


        /// <summary>
        /// 授权开关
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditFn(OguParams OGU, string FnFullCode);

        /// <summary>
        /// 指定数值范围
        /// </summary>
        /// <param name="OGU">用户或组织</param>
        /// <param name="FnFullCode">功能Code</param>
        /// <param name="Range">数值范围</param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithRangeOfNumberType(OguParams OGU, string FnFullCode, LongRange Range);

        /// <summary>
        /// 指定日期范围
        /// </summary>
        /// <param name="OGU">用户或组织</param>
        /// <param name="FnFullCode">功能Code</param>
        /// <param name="Range">日期范围</param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithRangeOfDateType(OguParams OGU, string FnFullCode, DateRange Range);


        /// <summary>
        /// 为用户或组织管理员授权功能并指定OrgUnitID值范围
        /// </summary>
        /// <param name="OGU">用户或组织</param>
        /// <param name="FnFullCode">功能Code</param>
        /// <param name="Params">范围明细</param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithRangeOfOrgType(OguParams OGU, string FnFullCode, OptRuleDetail[] Params);

        /// <summary>
        /// 为用户或对指定组织授权功能并为用户提供组织单元级别的值范围,此方法是用来指定org结构的实例行为权限的值权限．（如　Entity(org.BO_OrgUnit)，行为（bo.load）,用来控制那些org的实例行为范围．）
        /// </summary>
        /// <param name="OGU">用户或组织</param>
        /// <param name="FnFullCode">功能Code</param>
        /// <param name="Params">范围明细</param>
        /// <returns>成功返回ture,失败返回false</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithRangeOfInstance(OguParams OGU, string FnFullCode, OptRuleDetail[] Params);

        /// <summary>
        /// 对指定功能授权并指定表达式类型的范围。
        /// </summary>
        /// <param name="Expression">表达式条件（JSON 条件项数组，即规则的 RuleData）</param>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool AccreditWithRangeOfExpression_UnStable(OguParams OGU, string FnFullCode, string Expression);

        /// <summary>
        /// 取消授权
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RemoveFnAuthority(OguParams OGU, string FnFullCode);

        /// <summary>
        /// 删除一个权限范围
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <param name="Params"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool RemoveAuthorisedRange(OguParams OGU, string FnFullCode, OptRuleDetail[] Params);

        /// <summary>
        /// 清除用户或组织对指定功能的授权范围。
        /// </summary>
        /// <param name="OGU"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool ClearAuthorisedRange(OguParams OGU, string FnFullCode);
        #endregion
    }
}
