// Auth product (own code): the adapter over one entity type of the platform metadata.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Auth.Core.Adapter
{
    /// <summary>
    /// Describes the entity class whose METADATA_NAME is the given name: its properties (the
    /// values of its P_ constants), its key (from MetadataHelper), and
    /// its parent property (a reference to its own type, or a long "Parent..." property), which
    /// makes its rows a tree. Rows come from ServiceFactory.GetService(name) as IQueryService
    /// (or GetQueryService(name)).
    /// </summary>
    internal sealed class EntityAdapter : ResAdapterBase, IEntityAdapter
    {
        /// <summary>
        /// Maps a metadata name to its entity class and is shared by all adapters, across threads.
        /// Only names that were found are stored, so a failed lookup is repeated on the next
        /// Create.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();
        /// <summary>
        /// Order is priority: the first name in this list that the metadata holds becomes the
        /// display property. For example, a class with both Name and Code shows Name, and Code then
        /// becomes the extra text.
        /// </summary>
        private static readonly string[] NameProps = { "Name", "DisplayName", "FuncDisplayName", "UserName", "Title", "Code", "FullCode" };
        /// <summary>
        /// Same priority rule for ExtData, except that the property already chosen as the name is
        /// skipped.
        /// </summary>
        private static readonly string[] ExtProps = { "Code", "FullCode", "UserCode" };

        private readonly Type clrType;
        private readonly string keyProp, parentProp, nameProp, extProp;
        private readonly VALRELIOEntityPropertyInfoCollection meta;

        public string EntityName { get; private set; }

        private EntityAdapter(string entityName, Type clrType, string scope) : base(scope)
        {
            EntityName = entityName;
            this.clrType = clrType;
            // Starts from the property names the serializer reports, and each one is checked
            // against the CLR type.
            List<string> names = Serialization.JsonSerializer.PropertyNames(clrType);
            keyProp = FindKey(entityName);
            meta = new VALRELIOEntityPropertyInfoCollection { Name = entityName };
            foreach (string name in names)
            {
                PropertyInfo p = clrType.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                // Collection properties are left out of the metadata. String is excluded from that
                // test because it implements IEnumerable.
                if (p == null || (typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string))) continue;
                // Only the first match becomes the parent, and the key is never a candidate. A
                // property qualifies when it references the class's own type or is a long whose
                // name starts with "Parent", such as ParentDeptId.
                bool isParent = parentProp == null && name != keyProp
                    && (p.PropertyType == clrType || (p.PropertyType == typeof(long) && name.StartsWith("Parent")));
                if (isParent) parentProp = name;
                VALRELIOEntityPropertyInfo info = new VALRELIOEntityPropertyInfo { Name = name, IsKey = name == keyProp };
                meta.Add(info);
                if (info.IsKey) meta.KeyProperty = info;
            }
            meta.TreeAble = parentProp != null;
            // Conditions are offered only when there is more than the key to filter on.
            meta.ConditionAble = meta.Count > 1;
            // When none of NameProps exists, the name falls back to the key; GetPage then applies
            // no name filter.
            nameProp = NameProps.FirstOrDefault(n => meta[n] != null) ?? keyProp;
            // May stay null; Text returns "" for a null property, so ExtData is then empty.
            extProp = ExtProps.FirstOrDefault(n => meta[n] != null && n != nameProp);
        }

        /// <summary>Null when no loaded entity class has that metadata name.</summary>
        public static EntityAdapter Create(string entityName, string scope)
        {
            // A null or empty name returns null without scanning any assemblies.
            if (string.IsNullOrEmpty(entityName)) return null;
            Type t;
            if (!types.TryGetValue(entityName, out t))
            {
                t = FindType(entityName);
                if (t == null) return null; // not cached: an assembly loaded later may bring it
                types[entityName] = t;
            }
            return new EntityAdapter(entityName, t, scope);
        }

        private static Type FindType(string entityName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Dynamic assemblies are skipped.
                if (a.IsDynamic) continue;
                Type[] all;
                // When some types of an assembly fail to load, the ones that did load are still
                // searched.
                try { all = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in all)
                {
                    // Only concrete VALRELIOEntity classes with a parameterless constructor
                    // qualify.
                    if (!t.IsAbstract && typeof(VALRELIOEntity).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // DeclaredOnly keeps a subclass from matching through a METADATA_NAME it
                        // inherits, and IsLiteral limits the match to a const. The first match
                        // over all assemblies wins.
                        FieldInfo f = t.GetField("METADATA_NAME", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                        if (f != null && f.IsLiteral && (string)f.GetRawConstantValue() == entityName) return t;
                    }
                }
            }
            return null;
        }

        /// <summary>The key property, as the platform metadata names it.</summary>
        private static string FindKey(string entityName)
        {
            return MetadataHelper.Instance.GetEntityInfo(entityName).EntityKey.KeyProperty.Name;
        }

        /// <summary>Value of an entity's EntityKey (LongKey.Value), 0 when it has none.</summary>
        internal static long KeyOf(VALRELIOEntity e)
        {
            // Reflection reads the EntityKey property. A null entity, a missing property or a key
            // that is not a LongKey all give 0.
            PropertyInfo p = e == null ? null : e.GetType().GetProperty("EntityKey", BindingFlags.Public | BindingFlags.Instance);
            LongKey key = p == null ? null : p.GetValue(e) as LongKey;
            return key == null ? 0 : key.Value;
        }

        public override bool TreeAble { get { return parentProp != null; } }
        public override bool GridAble { get { return true; } }

        public override IGTPPropertyInfoCollection GetMetaInfoList()
        {
            return meta;
        }

        private object Service()
        {
            object svc = null;
            // Exceptions from both lookups are swallowed so that the second one is still tried;
            // this method throws only when neither gives a service.
            try { svc = ServiceFactory.GetService(EntityName) as IQueryService; } catch (Exception) { }
            if (svc == null)
            {
                try { svc = ServiceFactory.GetQueryService(EntityName); } catch (Exception) { }
            }
            if (svc == null) throw new InvalidOperationException("No query service for entity " + EntityName);
            return svc;
        }

        private Criteria Crit(Filter f, string sort)
        {
            Criteria c = new Criteria();
            if (f != null) c.SetFilter(f);
            // Sorting falls back to the key when sort is empty or names no property in the
            // metadata; for example, sort "Foo" on a class without Foo sorts by the key.
            c.AddSort(string.IsNullOrEmpty(sort) || meta[sort] == null ? keyProp : sort, true);
            return c;
        }

        private IList Query(Filter f, string sort = null)
        {
            object svc = Service();
            IQueryService q = svc as IQueryService;
            // A service that is not an IQueryService is cast to IQueryEntityService, which throws
            // if it is neither.
            return q != null ? q.GetEntityList(Crit(f, sort)) : ((IQueryEntityService)svc).GetEntityList(Crit(f, sort));
        }

        private string Text(object row, string prop)
        {
            if (prop == null) return string.Empty;
            PropertyInfo p = clrType.GetProperty(prop, BindingFlags.Public | BindingFlags.Instance);
            // A public property is read by reflection; any other name is read through the entity's
            // own Get.
            object v = p != null ? p.GetValue(row) : ((VALRELIOEntity)row).Get(prop);
            // A parent that references another entity becomes that entity's key number, so it
            // compares equal to the ID text of its parent row.
            if (v is VALRELIOEntity) v = KeyOf((VALRELIOEntity)v);
            // Invariant culture keeps numeric ids free of culture-specific formatting, so IDs,
            // ParentIDs and the leaf test agree.
            return v == null ? string.Empty : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Rows as resources; in a tree a row is a leaf when no row names it as parent.</summary>
        private List<AuthResEntity> ToRes(IList rows)
        {
            List<AuthResEntity> result = new List<AuthResEntity>();
            foreach (object row in rows)
            {
                // A parent of "0" counts as no parent, matching GetRoots, which treats 0 and null
                // as roots.
                string parent = Text(row, parentProp);
                result.Add(new AuthResEntity
                {
                    ID = Text(row, keyProp),
                    Name = Text(row, nameProp),
                    Type = EntityName,
                    ParentID = parent == "0" ? string.Empty : parent,
                    ExtData = Text(row, extProp),
                    IsLeaf = true
                });
            }
            // One extra query fetches the rows whose parent is any id in this batch. Any id that
            // shows up as a parent is not a leaf. For example, with rows 1 and 2, if row 3 has
            // parent 1, then 1 becomes a branch and 2 stays a leaf.
            if (TreeAble && result.Count > 0)
            {
                HashSet<string> parents = new HashSet<string>();
                foreach (object row in Query(Filter.In(parentProp, result.Select(r => Id(r.ID)).ToArray())))
                    parents.Add(Text(row, parentProp));
                result.ForEach(r => r.IsLeaf = !parents.Contains(r.ID));
            }
            return result;
        }

        /// <summary>
        /// Numeric ids become long so they compare against long parent columns; other ids stay
        /// strings.
        /// </summary>
        private static object Id(string id)
        {
            long l;
            return long.TryParse(id, out l) ? (object)l : id;
        }

        public override IList GetList()
        {
            return Query(null);
        }

        public override List<AuthResEntity> GetAll()
        {
            return ToRes(Query(null));
        }

        public override List<AuthResEntity> GetRoots()
        {
            if (!TreeAble) return GetAll();
            return ToRes(Query(Filter.IsNull(parentProp) | Filter.Equal(parentProp, 0L)));
        }

        public override List<AuthResEntity> GetChildren(string pid, string type)
        {
            // An empty pid or a flat entity has no children.
            if (!TreeAble || string.IsNullOrEmpty(pid)) return new List<AuthResEntity>();
            return ToRes(Query(Filter.Equal(parentProp, Id(pid))));
        }

        public override List<AuthResEntity> GetPage(string condition, string sort, int pageSize, int pageIndex, out int total)
        {
            // The name is matched with Like only when a condition is given and the name property
            // is not the key.
            Filter f = string.IsNullOrEmpty(condition) || nameProp == keyProp ? null : Filter.Like(nameProp, condition);
            object svc = Service();
            IQueryService q = svc as IQueryService;
            IPagedList page = q != null ? q.GetPagedEntityList(Crit(f, sort), pageSize, pageIndex, true)
                : ((IQueryEntityService)svc).GetPagedEntityList(Crit(f, sort), pageSize, pageIndex, true);
            // A null page gives a total of 0 and an empty list.
            total = page == null ? 0 : page.TotalCount;
            return ToRes(page == null || page.Entities == null ? new List<object>() : page.Entities);
        }
    }
}
