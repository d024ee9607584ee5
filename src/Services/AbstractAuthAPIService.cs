/*
 * Defines the abstract base of an authorization service that implements IAuthAPIService
 * explicitly. Each interface method shown here passes its arguments unchanged, in the same order,
 * to a protected abstract member with the same name and signature, and returns that member's
 * result as is. A concrete subclass overrides those members to provide permission checks, function
 * and resource trees, registration and removal of resources and functions, and the granting and
 * clearing of authorizations. Callers holding an IAuthAPIService reference reach the subclass
 * override through virtual dispatch, while the subclass can call its own members directly.
 * GetMetadataName is overridden to return a fixed name.
 */
using System;
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Auth.Biz.Res;
    using VALRELIO.Auth.Biz.Res.Entities;
    using VALRELIO.Auth.Biz.Fn;
    using VALRELIO.Auth.Biz.Fn.Entities;
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Auth.Biz.Fn.Per.Entities;
    using VALRELIO.Org.Entities;
    using VALRELIO.Runtime.DataObject.Entity;

    /// <summary>
    /// AbstractClass of the 'AuthAPIService' service.
    /// </summary>
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
    public abstract class AbstractAuthAPIService : VALRELIO.Runtime.Biz.Service.VALRELIOService, IAuthAPIService
    {
        /// <summary>
        /// Fixed metadata name of this service. It is protected, so subclasses can read it, and
        /// GetMetadataName at the end of the class returns it. Because it is a const, its value is
        /// copied into any assembly that reads it when that assembly is compiled, so a change here
        /// also requires rebuilding those assemblies.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.AuthAPI";
        
        /// <summary>
        /// 提供函数级标准权限的检查
        /// </summary>
        // <param name="User">需要进行鉴权的用户</param>
        // <param name="FnFullCode">函数的完全限定名</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool CheckFnPermission(VALRELIO.Org.Entities.User User, string FnFullCode);
        /// <summary>
        /// Explicit implementation, reachable only through an IAuthAPIService reference. On the
        /// class type, the name resolves to the protected abstract member above, so the two members
        /// with identical signatures do not clash.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.CheckFnPermission(VALRELIO.Org.Entities.User User, string FnFullCode)
        {
            // Forwards both arguments without any null or empty check. A null User or FnFullCode
            // reaches the override, and handling it is entirely the subclass's job.
            return CheckFnPermission(User, FnFullCode);
        }
        
        /// <summary>
        /// 当前登录用户的指定功能是否有操作权限
        /// </summary>
        // <param name="FnFullCode">功能代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool HasPermission(string FnFullCode);
        /// <summary>
        /// Unlike CheckFnPermission, this takes no user argument, so the current user has to be
        /// determined inside the override. Nothing on this path supplies one.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.HasPermission(string FnFullCode)
        {
            // For example, a caller holding svc as IAuthAPIService calls svc.HasPermission(code).
            // This line calls this.HasPermission(code), virtual dispatch sends it to the subclass
            // override, and that bool comes back unaltered.
            return HasPermission(FnFullCode);
        }
        
        /// <summary>
        /// 提供主接口权限（通过传入数据实体）的检查
        /// </summary>
        // <param name="bizCompName">业务组件名称</param>
        // <param name="authItemName">业务组件的操作项数据检查方法名称</param>
        // <param name="entity">数据实体</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AuthItemDemandByEntity(string bizCompName, string authItemName, VALRELIO.Runtime.DataObject.Entity.VALRELIOEntity entity);
        /// <summary>
        /// Entity-based form of the authorization-item check. It pairs with AuthItemDemandById
        /// below, which takes the same component and item names but only the entity's Id.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AuthItemDemandByEntity(string bizCompName, string authItemName, VALRELIO.Runtime.DataObject.Entity.VALRELIOEntity entity)
        {
            // bizCompName and authItemName are forwarded as plain strings. Nothing here checks
            // that they name an existing component or check method.
            return AuthItemDemandByEntity(bizCompName, authItemName, entity);
        }
        
        /// <summary>
        /// 提供主接口权限（通过传入数据Id）的检查
        /// </summary>
        // <param name="bizCompName">业务组件名称</param>
        // <param name="authItemName">业务组件的操作项数据检查方法名称</param>
        // <param name="id">数据实体的Id</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AuthItemDemandById(string bizCompName, string authItemName, object id);
        /// <summary>
        /// The id is typed as object, so a key of any type can pass through, with value types
        /// boxed. Matching it to the entity's actual key type is left to the override.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AuthItemDemandById(string bizCompName, string authItemName, object id)
        {
            // Both leading parameters are strings and are forwarded in the same order, so swapping
            // them at a call site still compiles and is not detected on this path.
            return AuthItemDemandById(bizCompName, authItemName, id);
        }
        
        /// <summary>
        /// 获取指定模块下的所有功能
        /// </summary>
        // <param name="ModuleCode">模块代码</param>
        // <returns>功能树的节点型树 </returns>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Fn.Entities.Functions[] GetFunctionsByModuleCode(string ModuleCode);
        /// <summary>
        /// Returns whatever array the override builds, with no copying or filtering in between.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Fn.Entities.Functions[] IAuthAPIService.GetFunctionsByModuleCode(string ModuleCode)
        {
            // Whether an unknown or empty module code yields null or an empty array is decided by
            // the override. Interface callers see exactly that value.
            return GetFunctionsByModuleCode(ModuleCode);
        }
        
        /// <summary>
        /// 获取功能模块树
        /// </summary>
        // <param name="node">起始节点</param>
        // <returns>功能树的节点型树 </returns>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Fn.Entities.FuncQueryItem[] GetFnModuleTree(VALRELIO.Auth.Biz.Fn.Entities.FuncQueryItem node);
        /// <summary>
        /// The start node and the result elements share the FuncQueryItem type, so any element of
        /// the returned array can be passed back in as the next start node.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Fn.Entities.FuncQueryItem[] IAuthAPIService.GetFnModuleTree(VALRELIO.Auth.Biz.Fn.Entities.FuncQueryItem node)
        {
            // Passes the start node straight through. A null node is not replaced with any default
            // root on this path.
            return GetFnModuleTree(node);
        }
        
        /// <summary>
        /// 获取资源模块树
        /// </summary>
        // <param name="node">起始节点</param>
        // <returns>资源树的节点型树 </returns>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Res.Entities.ResQueryItem[] GetResModuleTree(VALRELIO.Auth.Biz.Res.Entities.ResQueryItem node);
        /// <summary>
        /// Resource-side counterpart of GetFnModuleTree, using ResQueryItem for both the start node
        /// and the result elements.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Res.Entities.ResQueryItem[] IAuthAPIService.GetResModuleTree(VALRELIO.Auth.Biz.Res.Entities.ResQueryItem node)
        {
            // Forwards the node unchanged, exactly as the function-tree query does, so both tree
            // queries behave the same at this layer.
            return GetResModuleTree(node);
        }
        
        /// <summary>
        /// 获取用户有授权的所有功能
        /// </summary>
        // <param name="User">用户</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Fn.Entities.Functions[] GetPermittedFunctions(VALRELIO.Org.Entities.User User);
        /// <summary>
        /// Takes an explicit User, so unlike HasPermission it can answer for a user other than the
        /// current one.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Fn.Entities.Functions[] IAuthAPIService.GetPermittedFunctions(VALRELIO.Org.Entities.User User)
        {
            // The array from the override is returned as is. Callers that change its elements
            // change the array the override handed back.
            return GetPermittedFunctions(User);
        }
        
        /// <summary>
        /// 获取指定功能权限范围
        /// </summary>
        // <param name="User">用户</param>
        // <param name="FnFullCode">功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract string[] GetPermissionRange(VALRELIO.Org.Entities.User User, string FnFullCode);
        /// <summary>
        /// The four range queries here take the same User and FnFullCode pair and differ only in
        /// result type: string[] for this one and the OrgType one, LongRange for Number, and
        /// DateRange for Date.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        string[] IAuthAPIService.GetPermissionRange(VALRELIO.Org.Entities.User User, string FnFullCode)
        {
            // Forwards user and code unchanged. Which range query fits a given function is not
            // checked here; picking the right one is the caller's job.
            return GetPermissionRange(User, FnFullCode);
        }
        
        /// <summary>
        /// 获取指定功能OrgType类型权限范围
        /// </summary>
        // <param name="User">用户</param>
        // <param name="FnFullCode">功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract string[] GetPermissionRangeOfOrgType(VALRELIO.Org.Entities.User User, string FnFullCode);
        /// <summary>
        /// Same inputs as GetPermissionRange. It returns string[] as well, but its summary
        /// restricts it to the OrgType range.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        string[] IAuthAPIService.GetPermissionRangeOfOrgType(VALRELIO.Org.Entities.User User, string FnFullCode)
        {
            // Forwards unchanged, so an empty or null result from the override reaches the caller
            // unaltered.
            return GetPermissionRangeOfOrgType(User, FnFullCode);
        }
        
        /// <summary>
        /// 获取指定功能Number类型权限范围
        /// </summary>
        // <param name="User">用户</param>
        // <param name="FnFullCode">功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Entities.LongRange GetPermissionRangeOfNumberType(VALRELIO.Org.Entities.User User, string FnFullCode);
        /// <summary>
        /// Numeric range query whose result is a LongRange rather than an array.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Entities.LongRange IAuthAPIService.GetPermissionRangeOfNumberType(VALRELIO.Org.Entities.User User, string FnFullCode)
        {
            // Forwards user and code. The LongRange built by the override is returned as the same
            // value.
            return GetPermissionRangeOfNumberType(User, FnFullCode);
        }
        
        /// <summary>
        /// 获取指定功能Date类型权限范围
        /// </summary>
        // <param name="User">用户</param>
        // <param name="FnFullCode">功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Auth.Biz.Entities.DateRange GetPermissionRangeOfDateType(VALRELIO.Org.Entities.User User, string FnFullCode);
        /// <summary>
        /// Date range query whose result is a DateRange, the counterpart of the number form above.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Auth.Biz.Entities.DateRange IAuthAPIService.GetPermissionRangeOfDateType(VALRELIO.Org.Entities.User User, string FnFullCode)
        {
            // Forwards unchanged, matching the other range queries.
            return GetPermissionRangeOfDateType(User, FnFullCode);
        }
        
        /// <summary>
        /// 获取指定功能OrgUnit类型权限范围
        /// </summary>
        // <param name="FnFullCode">功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Org.Entities.OrgUnit[] GetFnPermittedOrgUnits(string FnFullCode);
        /// <summary>
        /// Like HasPermission, this takes only a function code with no user argument. It returns
        /// organisation units rather than a bool.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Org.Entities.OrgUnit[] IAuthAPIService.GetFnPermittedOrgUnits(string FnFullCode)
        {
            // The OrgUnit array from the override is returned directly.
            return GetFnPermittedOrgUnits(FnFullCode);
        }
        
        /// <summary>
        /// 获取指定功能所有有授权的用户
        /// </summary>
        // <param name="FnFullCode">指定功能WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Org.Entities.OrgUnit[] GetFnPermittedUsers(string FnFullCode);
        /// <summary>
        /// Shares the OrgUnit[] return type with GetFnPermittedOrgUnits. Callers can tell units
        /// from users only by which method they called, not by the element type.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Org.Entities.OrgUnit[] IAuthAPIService.GetFnPermittedUsers(string FnFullCode)
        {
            // Forwards the function code unchanged.
            return GetFnPermittedUsers(FnFullCode);
        }
        
        /// <summary>
        /// 获取数据资源有访问权限的所有机构
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Org.Entities.OrgUnit[] GetPermittedOrgUnitsByResource_UnStable(string ResFullCode);
        /// <summary>
        /// Same shape as GetFnPermittedOrgUnits, keyed by the resource's full code.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Org.Entities.OrgUnit[] IAuthAPIService.GetPermittedOrgUnitsByResource_UnStable(string ResFullCode)
        {
            // The _UnStable suffix is part of the interface member's name. Renaming it here alone
            // would leave the interface member unimplemented, and the class would not compile.
            return GetPermittedOrgUnitsByResource_UnStable(ResFullCode);
        }
        
        /// <summary>
        /// 获取数据资源有访问权限的所有用户
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract VALRELIO.Org.Entities.OrgUnit[] GetPermittedUsersByResource_UnStable(string ResFullCode);
        /// <summary>
        /// Same shape as GetFnPermittedUsers: users come back as OrgUnit[].
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        VALRELIO.Org.Entities.OrgUnit[] IAuthAPIService.GetPermittedUsersByResource_UnStable(string ResFullCode)
        {
            // Forwards the resource code unchanged, mirroring the organisation-unit variant above.
            return GetPermittedUsersByResource_UnStable(ResFullCode);
        }
        
        /// <summary>
        /// 注册或更新数据资源信息
        /// </summary>
        // <param name="DataRes">资源信息</param>
        /// <remarks>
        /// 注：此操作只注册操作数据资源，不操作功能信息
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegDataResource(VALRELIO.Auth.Biz.Res.Entities.DataResource DataRes);
        /// <summary>
        /// Takes the whole DataResource entity. In contrast, RegFunction refers to a resource only
        /// by its full code string.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegDataResource(VALRELIO.Auth.Biz.Res.Entities.DataResource DataRes)
        {
            // The bool from the override is the only success signal an interface caller receives.
            return RegDataResource(DataRes);
        }
        
        /// <summary>
        /// 注册或更新功能基本信息
        /// </summary>
        // <param name="Fn">功能基本信息</param>
        // <param name="ResFullCode">功能所属的数据资源代码</param>
        /// <remarks>
        /// 注：此操作只注册操作功能信息，不操作数据资源信息
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegFunction(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn, string ResFullCode);
        /// <summary>
        /// ResFullCode links the function to a resource by code. The forwarder does not check that
        /// such a resource was registered first, so any required order between RegDataResource and
        /// RegFunction is enforced, if at all, by the override.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegFunction(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn, string ResFullCode)
        {
            // Forwards the function entity and resource code in the same order.
            return RegFunction(Fn, ResFullCode);
        }
        
        /// <summary>
        /// 注册或更新数据资源信息及其对应的功能基本信息
        /// </summary>
        // <param name="DataRes">资源信息</param>
        // <param name="Fn">功能基本信息</param>
        /// <remarks>
        /// 注：用户输入只注册或更新一个功能，如多于一个功能，请调用多次
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegResourceAndFunction(VALRELIO.Auth.Biz.Res.Entities.DataResource DataRes, VALRELIO.Auth.Biz.Fn.Entities.Functions Fn);
        /// <summary>
        /// Covers in one call what RegDataResource and RegFunction do separately. Whether a failure
        /// in one part undoes the other is up to the override, since this line returns only its
        /// bool.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegResourceAndFunction(VALRELIO.Auth.Biz.Res.Entities.DataResource DataRes, VALRELIO.Auth.Biz.Fn.Entities.Functions Fn)
        {
            // Passes resource then function, matching the parameter order of the abstract member.
            return RegResourceAndFunction(DataRes, Fn);
        }
        
        /// <summary>
        /// 注册或更新布尔类型的功能
        /// </summary>
        // <param name="Fn">功能基本信息</param>
        /// <remarks>
        /// 注：调用此接口后，对应的功能对应数据资源的相关描述信息将被更新为此方法对应的默认值
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegFunctionOfBoolType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn);
        /// <summary>
        /// The typed registrations in this group take only a Functions argument, except
        /// RegFunctionOfOrgType, which also takes an OguType. The type of function registered is
        /// chosen by which method is called.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegFunctionOfBoolType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn)
        {
            // Forwards the function entity unchanged.
            return RegFunctionOfBoolType(Fn);
        }
        
        /// <summary>
        /// 注册或更新数值型的功能
        /// </summary>
        // <param name="Fn">功能基本信息</param>
        /// <remarks>
        /// 注：调用此接口后，对应的功能对应数据资源的相关描述信息将被更新为此方法对应的默认值
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegFunctionOfNumberType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn);
        /// <summary>
        /// Number-type counterpart of the Bool registration, with the same single argument.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegFunctionOfNumberType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn)
        {
            // Forwards unchanged.
            return RegFunctionOfNumberType(Fn);
        }
        
        /// <summary>
        /// 注册或更新日期类型的功能
        /// </summary>
        // <param name="Fn">功能基本信息</param>
        /// <remarks>
        /// 注：调用此接口后，对应的功能对应数据资源的相关描述信息将被更新为此方法对应的默认值
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegFunctionOfDateType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn);
        /// <summary>
        /// Date-type counterpart, with the same single argument as the Bool and Number forms.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegFunctionOfDateType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn)
        {
            // Forwards unchanged.
            return RegFunctionOfDateType(Fn);
        }
        
        /// <summary>
        /// 注册或更新机构类型的功能
        /// </summary>
        // <param name="Fn">功能基本信息</param>
        // <param name="OguEnum">机构类型</param>
        /// <remarks>
        /// 注：调用此接口后，对应的功能对应数据资源的相关描述信息将被更新为此方法对应的默认值
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RegFunctionOfOrgType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn, VALRELIO.Auth.Biz.Entities.OguType OguEnum);
        /// <summary>
        /// The only typed registration with a second argument: the OguType value is passed through
        /// as is.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RegFunctionOfOrgType(VALRELIO.Auth.Biz.Fn.Entities.Functions Fn, VALRELIO.Auth.Biz.Entities.OguType OguEnum)
        {
            // Forwards the function and the OguType in order.
            return RegFunctionOfOrgType(Fn, OguEnum);
        }
        
        /// <summary>
        /// 删除数据资源
        /// </summary>
        // <param name="FullCode">数据资源代码</param>
        /// <remarks>
        /// 注1：操作需依次删除资源下的所有功能和数据资源
        /// 
        /// 注2：资源下的功能如存在在执行中的业务操作，则不允许删除；
        /// 
        /// 发生上述情况时，删除操作返回False。
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RemoveDataResource(string FullCode);
        /// <summary>
        /// A false result can stand for a blocked removal as well as any other failure, because the
        /// bool is the only signal this path returns.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RemoveDataResource(string FullCode)
        {
            // Forwards the resource code unchanged.
            return RemoveDataResource(FullCode);
        }
        
        /// <summary>
        /// 删除功能
        /// </summary>
        // <param name="FnFullCode">功能ID</param>
        /// <remarks>
        /// 注： 如功能存在在执行中的业务操作，则不允许删除，删除操作返回False。
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RemoveFunction(string FnFullCode);
        /// <summary>
        /// Removes one function by code. Like RemoveDataResource, its bool is the only result an
        /// interface caller sees.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RemoveFunction(string FnFullCode)
        {
            // Forwards the function code unchanged.
            return RemoveFunction(FnFullCode);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（Bool类型或指定机构类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        /// <remarks>
        /// 如当前授权得功能拥有其它有效的授权信息，
        /// 则返回False
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithMaxRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode);
        /// <summary>
        /// The grant methods that follow all start with OguParams and FnFullCode. The range
        /// variants add a third argument whose type matches the kind of function they target.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithMaxRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode)
        {
            // Forwards the grantee and code unchanged.
            return AccreditWithMaxRange(OGU, FnFullCode);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（菜单控制型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        /// <remarks>
        /// 如当前授权得功能拥有其它有效的授权信息，
        /// 则返回False
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool BanAuthority(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode);
        /// <summary>
        /// Has the same signature as AccreditWithMaxRange and AccreditFn, so only the method name
        /// decides which kind of grant the override records.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.BanAuthority(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode)
        {
            // Forwards the grantee and code unchanged.
            return BanAuthority(OGU, FnFullCode);
        }
        
        /// <summary>
        /// 传递授权上下文环境参数
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        /// <remarks>
        /// 如当前授权得功能拥有其它有效的授权信息，
        /// 则返回False
        /// </remarks>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditFn(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode);
        /// <summary>
        /// Third method with this two-argument shape. A call that names the wrong one still
        /// compiles.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditFn(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode)
        {
            // Forwards unchanged.
            return AccreditFn(OGU, FnFullCode);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（Number类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Range">范围值</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithRangeOfNumberType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Entities.LongRange Range);
        /// <summary>
        /// The Range value is forwarded as given. Any checks on its bounds happen in the override,
        /// if anywhere.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithRangeOfNumberType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Entities.LongRange Range)
        {
            // Forwards grantee, code and LongRange in order.
            return AccreditWithRangeOfNumberType(OGU, FnFullCode, Range);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（Date类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Range">范围值</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithRangeOfDateType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Entities.DateRange Range);
        /// <summary>
        /// Date counterpart of the number grant, taking a DateRange.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithRangeOfDateType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Entities.DateRange Range)
        {
            // Forwards grantee, code and DateRange in order.
            return AccreditWithRangeOfDateType(OGU, FnFullCode, Range);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（OrgType类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Params">OrgType类型的数据项数组</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithRangeOfOrgType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params);
        /// <summary>
        /// AccreditWithRangeOfOrgType and AccreditWithRangeOfInstance have identical signatures.
        /// Only the method name selects how the OptRuleDetail items are interpreted.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithRangeOfOrgType(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params)
        {
            // The Params array is passed as the same reference, so a null or empty array reaches
            // the override unchanged.
            return AccreditWithRangeOfOrgType(OGU, FnFullCode, Params);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（OrgUnit类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Params">OrgUnit类型的数据项数组</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithRangeOfInstance(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params);
        /// <summary>
        /// Same argument list as the OrgType grant, but used for OrgUnit instances according to its
        /// summary.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithRangeOfInstance(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params)
        {
            // Forwards unchanged, including the same array reference.
            return AccreditWithRangeOfInstance(OGU, FnFullCode, Params);
        }
        
        /// <summary>
        /// 针对特定用户或机构进行授权（Expression类型）
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Expression">表达式条件（JSON 条件项数组）</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool AccreditWithRangeOfExpression_UnStable(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, string Expression);
        /// <summary>
        /// The expression arrives as a raw string. Nothing on this path parses or validates it
        /// before it reaches the override.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.AccreditWithRangeOfExpression_UnStable(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, string Expression)
        {
            // Forwards grantee, code and expression string in order.
            return AccreditWithRangeOfExpression_UnStable(OGU, FnFullCode, Expression);
        }
        
        /// <summary>
        /// 清除指定用户或机构针对指定功能的授权
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RemoveFnAuthority(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode);
        /// <summary>
        /// Drops the grant as a whole. RemoveAuthorisedRange below removes only the listed detail
        /// items, and ClearAuthorisedRange removes all detail items.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RemoveFnAuthority(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode)
        {
            // Forwards the grantee and code unchanged.
            return RemoveFnAuthority(OGU, FnFullCode);
        }
        
        /// <summary>
        /// 清除指定用户或机构针对指定功能的指定数据项的授权
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        // <param name="Params">Org类型的数据项数组</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool RemoveAuthorisedRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params);
        /// <summary>
        /// The Params array is forwarded as the same reference, so an empty or null array reaches
        /// the override unchanged.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.RemoveAuthorisedRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params)
        {
            // Forwards grantee, code and detail items in order.
            return RemoveAuthorisedRange(OGU, FnFullCode, Params);
        }
        
        /// <summary>
        /// 清除指定用户或机构针对指定功能的所有明细选项
        /// </summary>
        // <param name="OGU">被授权机构或用户</param>
        // <param name="FnFullCode">功能的WithApplication代码</param>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        protected abstract bool ClearAuthorisedRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode);
        /// <summary>
        /// Takes no item list, unlike RemoveAuthorisedRange, because it targets all detail items
        /// for the pair.
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
        bool IAuthAPIService.ClearAuthorisedRange(VALRELIO.Auth.Biz.Entities.OguParams OGU, string FnFullCode)
        {
            // Forwards unchanged, like the other removal methods.
            return ClearAuthorisedRange(OGU, FnFullCode);
        }
        
        /// <summary>
        /// 取得服务对应的元数据名称
        /// </summary>
        protected override string GetMetadataName()
        {
            // Returns the constant declared at the top of the class, so every subclass instance
            // reports the same name unless a subclass overrides this method again.
            return METADATA_NAME;
        }
    }
}
