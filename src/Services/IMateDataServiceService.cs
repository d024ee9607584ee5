namespace VALRELIO.Auth.Biz.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using System.Collections;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Entities;
	using VALRELIO.Auth.ViewFormatter;
	using VALRELIO.Auth.Core.Adapter;
	using VALRELIO.Auth.Core;

	/// <summary>
	/// 元数据授权服务业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.MateDataService")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IMateDataServiceService : IBusinessService, IStronglyTypedService, IService {
        /// <summary>
        /// 执行 GetAdapter 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IResAdapter GetAdapter(string adapterType, string adapterDesc);
        
        /// <summary>
        /// 执行 WriteLog 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool WriteLog(string Log);
        
        /// <summary>
        /// 执行 ClearLog 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool ClearLog();
        
        /// <summary>
        /// 执行 GetRootByType 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetRootByType(string Type);
        
        /// <summary>
        /// 执行 GetChildNode 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetChildNode(string Type, string Pid, string NodeType);
        
        /// <summary>
        /// 执行 ScriptFnSupported 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool ScriptFnSupported(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetChildResources 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetChildResources(string AdapterType, string AdapterDesc, string Pid, string Type);
        
        /// <summary>
        /// 执行 GetCtrl 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        ResourceController GetCtrl(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetDataList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IList GetDataList(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetMetaDataInfo 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IGTPPropertyInfoCollection GetMetaDataInfo(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetMetaDataInfoByType 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IGTPPropertyInfoCollection GetMetaDataInfoByType(string FullType);
        
        /// <summary>
        /// 执行 GetOguChild 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetOguChild(int type, long id, OguType scene);
        
        /// <summary>
        /// 执行 GetOguRoot 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetOguRoot(int type);
        
        /// <summary>
        /// 执行 GetPageedListByType 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        GeneralDataPageInfo GetPageedListByType(string Type, int PageSize, int PageIndx);
        
        /// <summary>
        /// 执行 GetPagedList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        GeneralDataPageInfo GetPagedList(string AdapterType, string AdapterDesc, int PageSize, int PageIndx, string Condition);
        
        /// <summary>
        /// 执行 GetRootResource 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TreeNodeItem[] GetRootResource(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetScriptFunctions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        AuthResEntity[] GetScriptFunctions(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 GetScriptFunctionsByType 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        AuthResEntity[] GetScriptFunctionsByType(string Type);
        
        /// <summary>
        /// 执行 GetSelectedDataList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IAuthResEntity[] GetSelectedDataList(string AdapterType, string AdapterDesc, string Filter);
        
        /// <summary>
        /// 执行 IsFromOrgScriptFn 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool IsFromOrgScriptFn(string AdapterType, string AdapterDesc);
        
        /// <summary>
        /// 执行 Verify 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool Verify(string AdapterType, string AdapterDesc);

    }
}

namespace VALRELIO.Auth.Biz.Services
{
	
    /// <summary>
    /// 结果状态。
    /// </summary>
    enum ResultStatu
    {
        /// <summary>
        /// 管理员的结果。
        /// </summary>
        Admin = 1,
        /// <summary>
        /// 正常的结果。
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 禁用的结果。
        /// </summary>
        Forbid = 4
    }
}
