/*
 * Declares the data shapes and the abstract base for a metadata service that resolves resource
 * adapters and serves their data: tree nodes, paged result pages and rule detail bundles.
 * AbstractMateDataServiceService implements IMateDataServiceService explicitly, and each interface
 * member simply forwards to a protected abstract method with the same name and parameters. As a
 * result, a concrete subclass supplies all behavior, and callers reach it only through the
 * interface. Apart from the page list inside GeneralDataPageInfo, these classes hold no state of
 * their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Utility;
using VALRELIO.Auth.Core;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Auth.Core.Connector;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Org.Biz.Service;

using IAuthResource = VALRELIO.Auth.Core.Adapter.IAuthResource;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// Plain property bag for one node returned by the tree and paging members; it has no logic, so
    /// unset members keep type defaults: null strings, false flags and zero numbers.
    /// </summary>
    public class TreeNodeItem
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public bool IsLeaf { get; set; }
        public int Type { get; set; }
        public string Value { get; set; }
        public bool checkable { get; set; }
        public string FullType { get; set; }
        public string FullCode { get; set; }
        public long Rid { get; set; }
        public string ExtName { get; set; }
        public string ExtType { get; set; }
        public string ParentId { get; set; }
    }

    /// <summary>
    /// One page of tree-node results; pageIndex and pageCount hold whatever the producer sets and
    /// default to zero.
    /// </summary>
    public class GeneralDataPageInfo
    {
        public int pageIndex { get; set; }
        /// <summary>
        /// data has no setter and returns the list created with the object, so it is never null;
        /// producers fill it by adding items rather than by assigning a new list.
        /// </summary>
        public List<TreeNodeItem> data
        { get { return innerData; } }
        public int pageCount { get; set; }
        List<TreeNodeItem> innerData = new List<TreeNodeItem>();
    }

    /// <summary>
    /// The Serializable attribute lets runtime formatters include the auto-property backing fields;
    /// serialization succeeds only if the objects stored in the interface-typed properties are
    /// serializable too.
    /// </summary>
    [Serializable]
    public class RuleDetailInfo
    {
        public IGTPPropertyInfoCollection MetaInfo { get; set; }
        public IList<IAuthResEntity> DataInfo { get; set; }
        public List<AuthResEntity> VariableList { get; set; }
        public bool TreeAble { get; set; }
        public bool PageAble { get; set; }
        public string KeyFied { get; set; }
        public bool IsScriptFnAble { get; set; }
    }

    /// <summary>
    /// 元数据服务类，通过类型、适配器类型、适配器描述封装相应的获取数据的方法
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    public abstract class AbstractMateDataServiceService : VALRELIOService, IMateDataServiceService
    {

        /// <summary>
        /// The metadata name 'VALRELIO.Auth.Biz.MateDataService' of AbstractMateDataServiceService.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.MateDataService";

        /// <summary>
        /// Reports the fixed metadata name rather than a name derived from the runtime type, so
        /// subclasses share this name unless they override it again.
        /// </summary>
        protected override string GetMetadataName()
        {
            return METADATA_NAME;
        }

        /// <summary>
        /// 获取对应的资源适配器对象
        /// </summary>
        /// <param name="adapterType">适配器类型</param>
        /// <param name="adapterDesc">适配器描述</param>
        /// <returns></returns>
        [Generated]
        protected abstract IResAdapter GetAdapter(string adapterType, string adapterDesc);

        /// <summary>
        /// Explicit interface members like this one can be reached only through an
        /// IMateDataServiceService reference; each passes its arguments in the same order to the
        /// protected abstract method and returns its result unchanged, null included.
        /// </summary>
        [Generated]
        IResAdapter IMateDataServiceService.GetAdapter(string adapterType,string adapterDesc)
        {
            return GetAdapter(adapterType, adapterDesc);
        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="Log">日志内容</param>
        /// <returns>是否成功</returns>
        [Generated]
        protected abstract bool WriteLog(string Log);

        /// <summary>
        /// The log text reaches the subclass unchanged; the bool it returns is the only success
        /// signal callers receive.
        /// </summary>
        [Generated]
        bool IMateDataServiceService.WriteLog(string Log)
        {
            return WriteLog(Log);
        }

        /// <summary>
        /// 删除所有的日志文件
        /// </summary>
        /// <returns></returns>
        [Generated]
        protected abstract bool ClearLog();

        /// <summary>
        /// Takes no arguments, so the subclass alone decides which logs are removed; its bool is
        /// passed straight back.
        /// </summary>
        [Generated]
        bool IMateDataServiceService.ClearLog()
        {
            return ClearLog();
        }

        /// <summary>
        /// 根据类型，获取树结构的根目录信息
        /// </summary>
        /// <param name="Type">结构类型</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetRootByType(string Type);

        /// <summary>
        /// Forwards the structure type for the root lookup; nothing is cached at this layer, so
        /// every call reaches the subclass.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetRootByType(string Type)
        {
            return GetRootByType(Type);
        }

        /// <summary>
        /// 根据父信息，获取该父信息下的树结构的子信息
        /// </summary>
        /// <param name="Type">结构类型</param>
        /// <param name="Pid">父编号</param>
        /// <param name="NodeType">节点类型</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetChildNode(string Type, string Pid, string NodeType);

        /// <summary>
        /// Pid and NodeType are forwarded as strings without parsing, so their format is defined
        /// entirely by the subclass.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetChildNode(string Type,string Pid,string NodeType)
        {
            return GetChildNode(Type, Pid, NodeType);
        }

        /// <summary>
        /// 返回是否支持脚本项
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>是否支持</returns>
        [Generated]
        protected abstract bool ScriptFnSupported(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Capability check forwarded as it is; there is no exception handling here, so a failure
        /// in the subclass propagates to the caller.
        /// </summary>
        [Generated]
        bool IMateDataServiceService.ScriptFnSupported(string AdapterType,string AdapterDesc)
        {
            return ScriptFnSupported(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 返回适配器的子资源，多用于树形展示
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <param name="Pid">父编号</param>
        /// <param name="Type">类型名称</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetChildResources(string AdapterType, string AdapterDesc, string Pid, string Type);

        /// <summary>
        /// Takes the same adapter pair as the other adapter-based members, plus a parent id and a
        /// type name, all forwarded in declared order.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetChildResources(string AdapterType,string AdapterDesc,string Pid,string Type)
        {
            return GetChildResources(AdapterType, AdapterDesc, Pid, Type);
        }

        /// <summary>
        /// 根据适配器类型和适配器描述，返回相应的ResourceController的对象
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>返回ResourceController</returns>
        [Generated]
        protected abstract ResourceController GetCtrl(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Returns the subclass's ResourceController for the adapter pair; whether it is created
        /// per call or reused is decided by the subclass.
        /// </summary>
        [Generated]
        ResourceController IMateDataServiceService.GetCtrl(string AdapterType,string AdapterDesc)
        {
            return GetCtrl(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 获道相应的数据信息
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>返回数据</returns>
        [Generated]
        protected abstract IList GetDataList(string AdapterType, string AdapterDesc);

        /// <summary>
        /// The untyped IList from the subclass is returned as it is, so its element type depends on
        /// the adapter behind it.
        /// </summary>
        [Generated]
        IList IMateDataServiceService.GetDataList(string AdapterType,string AdapterDesc)
        {
            return GetDataList(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 获取相应资源适配器对应的元数据信息
        /// </summary>
        /// <param name="AdapterType">资源适配器类型</param>
        /// <param name="AdapterDesc">资源适配器描述</param>
        /// <returns>IGTPPropertyInfoCollection</returns>
        [Generated]
        protected abstract IGTPPropertyInfoCollection GetMetaDataInfo(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Metadata for an adapter pair; the member below answers the same question keyed by a full
        /// type name instead.
        /// </summary>
        [Generated]
        IGTPPropertyInfoCollection IMateDataServiceService.GetMetaDataInfo(string AdapterType,string AdapterDesc)
        {
            return GetMetaDataInfo(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 根据全类型，返回相应的元数据信息
        /// </summary>
        /// <param name="FullType">全类型</param>
        /// <returns>IGTPPropertyInfoCollection</returns>
        [Generated]
        protected abstract IGTPPropertyInfoCollection GetMetaDataInfoByType(string FullType);

        /// <summary>
        /// FullType-keyed counterpart of GetMetaDataInfo, forwarded unchanged.
        /// </summary>
        [Generated]
        IGTPPropertyInfoCollection IMateDataServiceService.GetMetaDataInfoByType(string FullType)
        {
            return GetMetaDataInfoByType(FullType);
        }

        /// <summary>
        /// 根据类型类型（人员，用户，组织），主目标的编号进行分层级展示
        /// </summary>
        /// <param name="type">类型类型（人员，用户，组织）</param>
        /// <param name="id">父目标编号</param>
        /// <param name="scene">授权场景</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetOguChild(int type, long id, OguType scene);

        /// <summary>
        /// Here type is an int and id a long, unlike the string ids of the generic tree members;
        /// the OguType scene is passed through untouched.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetOguChild(int type,long id,OguType scene)
        {
            return GetOguChild(type, id, scene);
        }

        /// <summary>
        /// 根据类型类型（人员，用户，组织），获取树的基目录对象
        /// </summary>
        /// <param name="type">类型类型（人员，用户，组织）</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetOguRoot(int type);

        /// <summary>
        /// Root counterpart of GetOguChild, keyed only by the int type.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetOguRoot(int type)
        {
            return GetOguRoot(type);
        }

        /// <summary>
        /// 根据编号获取分页的精简的对象信息
        /// </summary>
        /// <param name="Type">类型名称</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="PageIndx">当前位置</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract GeneralDataPageInfo GetPageedListByType(string Type, int PageSize, int PageIndx);

        /// <summary>
        /// PageSize and PageIndx reach the subclass unvalidated, so any range checks for zero or
        /// negative values belong there.
        /// </summary>
        [Generated]
        GeneralDataPageInfo IMateDataServiceService.GetPageedListByType(string Type,int PageSize,int PageIndx)
        {
            return GetPageedListByType(Type, PageSize, PageIndx);
        }

        /// <summary>
        /// 获取分页的数据信息对象
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <param name="PageSize">分页大小</param>
        /// <param name="PageIndx">当前位置</param>
        /// <param name="Condition">检索条件</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract GeneralDataPageInfo GetPagedList(string AdapterType, string AdapterDesc, int PageSize, int PageIndx, string Condition);

        /// <summary>
        /// Adds a Condition string to the paging arguments; the argument order matches the abstract
        /// signature exactly.
        /// </summary>
        [Generated]
        GeneralDataPageInfo IMateDataServiceService.GetPagedList(string AdapterType,string AdapterDesc,int PageSize,int PageIndx,string Condition)
        {
            return GetPagedList(AdapterType, AdapterDesc, PageSize, PageIndx, Condition);
        }

        /// <summary>
        /// 根据适配器类型返回它的根目录的数据信息
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract TreeNodeItem[] GetRootResource(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Root counterpart of GetChildResources for an adapter pair, taking no parent id.
        /// </summary>
        [Generated]
        TreeNodeItem[] IMateDataServiceService.GetRootResource(string AdapterType,string AdapterDesc)
        {
            return GetRootResource(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 根据适配器类型和描述，获取脚本项表达式
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract AuthResEntity[] GetScriptFunctions(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Script functions for an adapter pair; GetScriptFunctionsByType answers the same question
        /// by type name alone.
        /// </summary>
        [Generated]
        AuthResEntity[] IMateDataServiceService.GetScriptFunctions(string AdapterType,string AdapterDesc)
        {
            return GetScriptFunctions(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 获取相应类型的脚本项表达式
        /// </summary>
        /// <param name="Type">类型名称</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract AuthResEntity[] GetScriptFunctionsByType(string Type);

        /// <summary>
        /// Type-keyed form of GetScriptFunctions, forwarded without change.
        /// </summary>
        [Generated]
        AuthResEntity[] IMateDataServiceService.GetScriptFunctionsByType(string Type)
        {
            return GetScriptFunctionsByType(Type);
        }

        /// <summary>
        /// 返回相应适配器和它的过滤条件对应的数据信息
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <param name="Filter">过滤条件</param>
        /// <returns>结果集</returns>
        [Generated]
        protected abstract IAuthResEntity[] GetSelectedDataList(string AdapterType, string AdapterDesc, string Filter);

        /// <summary>
        /// The filter text is forwarded raw, so its syntax is defined by the subclass.
        /// </summary>
        [Generated]
        IAuthResEntity[] IMateDataServiceService.GetSelectedDataList(string AdapterType,string AdapterDesc,string Filter)
        {
            return GetSelectedDataList(AdapterType, AdapterDesc, Filter);
        }

        /// <summary>
        /// 判断相应的适配器是否支持脚本项表达式
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>返回是否可用</returns>
        [Generated]
        protected abstract bool IsFromOrgScriptFn(string AdapterType, string AdapterDesc);

        /// <summary>
        /// Another adapter-pair check, whose bool result is forwarded unchanged.
        /// </summary>
        [Generated]
        bool IMateDataServiceService.IsFromOrgScriptFn(string AdapterType,string AdapterDesc)
        {
            return IsFromOrgScriptFn(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// 验证适配器或者脚本项表达式是否有效
        /// </summary>
        /// <param name="AdapterType">适配器类型</param>
        /// <param name="AdapterDesc">适配器描述</param>
        /// <returns>是否有效</returns>
        [Generated]
        protected abstract bool Verify(string AdapterType, string AdapterDesc);

        /// <summary>
        /// The validation result comes wholly from the subclass; this layer adds no checks of its
        /// own.
        /// </summary>
        [Generated]
        bool IMateDataServiceService.Verify(string AdapterType,string AdapterDesc)
        {
            return Verify(AdapterType, AdapterDesc);
        }

    }
}
