/*
 * Label entity service that clears the LabelIsinner flag on every insert, update and save before
 * delegating to the base entity service, and serves the list call by returning all entities as an
 * array.
 */
using System.Linq;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 标签服务
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Label")]
    public class LabelService : AbstractLabelService
    {
        protected LabelService() : base(METADATA_NAME)
        {
        }

        protected LabelService(string entityName) : base(entityName)
        {
        }

        protected override long InsertEntity(Label entity)
        {
            entity.LabelIsinner = false;
            return base.InsertEntity(entity);
        }

        private static void InnerUpdate(Label entity)
        {
            entity.LabelIsinner = false;
        }

        protected override int UpdateEntity(Label entity)
        {
            InnerUpdate(entity);
            return base.UpdateEntity(entity);
        }

        /// <summary>
        /// SaveChanges shares InnerUpdate with UpdateEntity, so both paths store the flag as false
        /// whatever value the caller set.
        /// </summary>
        protected override int SaveChanges(Label entity)
        {
            InnerUpdate(entity);
            return base.SaveChanges(entity);
        }

        protected override Label[] GetList()
        {
            return GetEntityList().ToArray();
        }
    }
}
