// Auth product (own code): a resource row as handed to trees, lists and pickers.
using System;
using System.Collections.Generic;
using VALRELIO.Auth.Core.Adapter;

namespace VALRELIO.Auth.Core
{
    public interface IAuthResEntity : IAuthResource
    {
    }

    /// <summary>
    /// One resource instance: ID = key value, Type = node type (entity metadata name, or the
    /// "Entity.Key" string of an organisation node), ParentID = parent key ("" at the root).
    /// </summary>
    [Serializable]
    public class AuthResEntity : IAuthResEntity
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string ParentID { get; set; }
        public bool IsLeaf { get; set; }
        /// <summary>A short extra text of the row (its code when it has one).</summary>
        public string ExtData { get; set; }

        public override string ToString()
        {
            return string.Format("{0}:{1}", ID, Name);
        }
    }

    /// <summary>One page of resources. pageCount = number of pages.</summary>
    [Serializable]
    public class AuthResEntityPageInfo
    {
        public int pageIndex { get; set; }
        public int pageCount { get; set; }
        public List<AuthResEntity> EntityList { get; set; }

        public AuthResEntityPageInfo()
        {
            EntityList = new List<AuthResEntity>();
        }
    }
}
