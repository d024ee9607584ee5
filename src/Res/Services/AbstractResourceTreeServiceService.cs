/*
 * Defines the base class for the resource tree service. It implements
 * `IResourceTreeServiceService.GetNodes` explicitly and forwards each call to a protected abstract
 * `GetNodes`. Interface callers therefore always run the subclass override. The metadata name it
 * reports is the same constant that the concrete subclass registers under.
 */
using System;
using System.Xml.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Bind;
using VALRELIO.Runtime.DataObject.Config;
using VALRELIO.Runtime.DataObject.Helper;
using VALRELIO.Runtime.DataObject.Data;
using VALRELIO.Runtime.Biz.Helper;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Auth.Biz.Res.Entities;

namespace VALRELIO.Auth.Biz.Res.Services
{
    /// <summary>
    /// The subclass must supply the node-building logic, and it inherits the metadata name from
    /// here.
    /// </summary>
    [Generated]
    [Version("1.0.0.0")]
    public abstract class AbstractResourceTreeServiceService
        : VALRELIOService, IResourceTreeServiceService {
        /// <summary>
        /// 元数据名称
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResourceTreeService";
        /// <summary>
        /// 获取元数据名称
        /// </summary>
        protected override string GetMetadataName() {
            // Returns the same constant the subclass passes to its `Business` attribute, so the
            // reported name and the registered name agree.
            return METADATA_NAME;
        }



        #region Specific Method

        /// <summary>
        /// `containType` carries `ResNodeType` flag bits that choose which kinds of child nodes to
        /// return under `node`.
        /// </summary>
        [Generated]
        protected abstract ResQueryItem[] GetNodes(ResQueryItem node, int containType);

        #endregion

        /// <summary>
        /// The explicit interface implementation keeps `GetNodes` off the public surface of the
        /// class while still making it callable through the interface.
        /// </summary>
        [Generated]
        ResQueryItem[] IResourceTreeServiceService.GetNodes(ResQueryItem node, int containType) {
            return this.GetNodes(node, containType);
        }
    }
}
