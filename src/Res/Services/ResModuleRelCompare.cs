/*
 * Supplies an equality comparer for `ResModuleRel` that treats two links as the same when they
 * join the same module code to the same data resource id. All other fields are ignored. One shared
 * instance is created on first use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using VALRELIO.Auth.Biz.Res.Entities;

namespace VALRELIO.Auth.Biz.Res.Services {
    /// <summary>
    /// For example, two links with `ModuleCode` "A" and `ResourceId` 5 count as equal and produce
    /// the same hash, even when their other fields differ.
    /// </summary>
    internal class ResModuleRelCompare
        : IEqualityComparer<ResModuleRel> {
        /// <summary>
        /// This field stays null until `Instance` is first read.
        /// </summary>
        private static ResModuleRelCompare _instance;

        public static ResModuleRelCompare Instance {
            // The first read creates the comparer, and every later read returns that same object.
            get { return _instance ?? (_instance = new ResModuleRelCompare()); }
        }

        #region IEqualityComparer<ResModuleRel> 成员

        public bool Equals(ResModuleRel x, ResModuleRel y) {
            // Equality needs both parts to match: the module code by string equality, and the id
            // of the referenced `DataResource`.
            return x.ModuleCode == y.ModuleCode && x.DataResource.ResourceId == y.DataResource.ResourceId;
        }

        public int GetHashCode(ResModuleRel obj) {
            // XOR combines the hashes of the two fields that `Equals` compares, so any two equal
            // links always produce equal hashes.
            return obj.ModuleCode.GetHashCode() ^ obj.DataResource.ResourceId.GetHashCode();
        }

        #endregion
    }

}
