// Auth product (own code): metadata of a resource as shown to the rule editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VALRELIO.Auth.ViewFormatter
{
    /// <summary>One property of a resource.</summary>
    public interface IGTPPropertyInfo
    {
        string Name { get; }
    }

    /// <summary>The properties of a resource, named by the resource's type (e.g. "VALRELIO.Org.Dept").</summary>
    public interface IGTPPropertyInfoCollection : IEnumerable<IGTPPropertyInfo>
    {
        string Name { get; }
        /// <summary>The resource's rows form a tree (it has a parent property).</summary>
        bool TreeAble { get; }
        /// <summary>Rules on this resource may carry property conditions.</summary>
        bool ConditionAble { get; }
    }

    [Serializable]
    public class VALRELIOPropertyInfo : IGTPPropertyInfo
    {
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    [Serializable]
    public class VALRELIOEntityPropertyInfo : VALRELIOPropertyInfo
    {
        public bool IsKey { get; set; }
    }

    [Serializable]
    public class VALRELIOPropertyInfoCollection : IGTPPropertyInfoCollection
    {
        private readonly List<IGTPPropertyInfo> items = new List<IGTPPropertyInfo>();

        public string Name { get; set; }
        public bool TreeAble { get; set; }
        public bool ConditionAble { get; set; }

        public void Add(IGTPPropertyInfo item)
        {
            items.Add(item);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IGTPPropertyInfo this[string name]
        {
            get { return items.FirstOrDefault(i => i.Name == name); }
        }

        public IEnumerator<IGTPPropertyInfo> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    [Serializable]
    public class VALRELIOEntityPropertyInfoCollection : VALRELIOPropertyInfoCollection
    {
        public VALRELIOPropertyInfo KeyProperty { get; set; }
    }
}
