/*
 * Describes one row of an authorization-rule query as a name-keyed entity. Each data property
 * reads and writes its value through the typed Get/Set helpers inherited from SimpleEntity, using
 * a string key equal to the property's own name. A matching P_ constant exposes that same key, so
 * code can reach a field by name instead of through the property. The class keeps no fields of its
 * own, so all values live in the base entity's storage. The parameterless constructor binds an
 * instance to the name in METADATA_NAME, and EntityKey wraps RuleId in a LongKey built from the
 * entity's type name.
 */
namespace VALRELIO.Auth.Biz.Fn.Per.Entities
{
    using System;
    using VALRELIO.Runtime.DataObject.Entity;
    using VALRELIO.Runtime.DataObject.Extensions;
    using VALRELIO.Runtime.Core.Loaders;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// 授权规则查询
    /// </summary>
    [GeneratedAttribute()]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery", MetadataRuntimeType.ModelType)]
    [Serializable()]
    public class OptRuleQuery : SimpleEntity
    {
        
        /// <summary>
        /// Each P_ constant holds exactly the key string that its property passes to the base
        /// Get/Set helpers, namely the text of the constant's name after the prefix. Name-based
        /// access and property access therefore reach the same slot. The properties use string
        /// literals rather than these constants, so renaming a key means changing the constant and
        /// both literals in that property's getter and setter together.
        /// </summary>
        public const string P_RuleId = "RuleId";
        
        public const string P_ObjectId = "ObjectId";
        
        /// <summary>
        /// Key for the decimal type code that tells which of the per-object column groups further
        /// down describes ObjectId on a given row.
        /// </summary>
        public const string P_ObjectType = "ObjectType";
        
        public const string P_RuleData = "RuleData";
        
        public const string P_Inherit = "Inherit";
        
        public const string P_DefaultRes = "DefaultRes";
        
        public const string P_IsAll = "IsAll";
        
        public const string P_OptRuleXml = "OptRuleXml";
        
        public const string P_Suspend = "Suspend";
        
        public const string P_FunctionId = "FunctionId";
        
        public const string P_FuncDisplayName = "FuncDisplayName";
        
        public const string P_TemplateId = "TemplateId";
        
        public const string P_TemplateName = "TemplateName";
        
        /// <summary>
        /// The constants from here through P_RoleGroup_FullRoleGroupId name columns that the
        /// property comments tie to particular ObjectType values: user columns for 1, department
        /// columns for 2, role columns for 3 and role-group columns for 4.
        /// </summary>
        public const string P_UserRel_OrgUser_UserId = "UserRel_OrgUser_UserId";
        
        public const string P_UserRel_OrgUser_Name = "UserRel_OrgUser_Name";
        
        public const string P_FullDeptId = "FullDeptId";
        
        public const string P_UserFullDeptName = "UserFullDeptName";
        
        public const string P_Dept_DeptId = "Dept_DeptId";
        
        public const string P_Dept_FullDeptId = "Dept_FullDeptId";
        
        public const string P_Dept_Name = "Dept_Name";
        
        public const string P_DeptFullDeptName = "DeptFullDeptName";
        
        public const string P_Role_RoleId = "Role_RoleId";
        
        public const string P_Role_Name = "Role_Name";
        
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        
        public const string P_RoleGroup_RoleGroupId = "RoleGroup_RoleGroupId";
        
        public const string P_RoleGroup_Name = "RoleGroup_Name";
        
        public const string P_RoleGroup_ParentGroupName = "RoleGroup_ParentGroupName";
        
        public const string P_RoleGroup_FullRoleGroupId = "RoleGroup_FullRoleGroupId";
        
        /// <summary>
        /// The state and node-type keys that start here back enum-typed properties. Those
        /// properties go through the untyped Get/Set rather than a typed helper, so the boxed enum
        /// is what ends up stored.
        /// </summary>
        public const string P_Dept_State = "Dept_State";
        
        public const string P_LinkUser_Sex = "LinkUser_Sex";
        
        public const string P_Dept_NodeType = "Dept_NodeType";
        
        public const string P_Role_State = "Role_State";
        
        public const string P_UserState = "UserState";
        
        public const string P_RoleGroup_State = "RoleGroup_State";
        
        public const string P_ObjName = "ObjName";
        
        public const string P_OptName = "OptName";
        
        public const string P_ResourceId = "ResourceId";
        
        public const string P_ResourceFullCode = "ResourceFullCode";
        
        public const string P_Resource_Name = "Resource_Name";
        
        public const string P_Resource_AdapterType = "Resource_AdapterType";
        
        public const string P_Resource_AdapterName = "Resource_AdapterName";
        
        public const string P_Resource_Descript = "Resource_Descript";
        
        public const string P_Resource_IsBuildin = "Resource_IsBuildin";
        
        public const string P_FunctionsFullCode = "FunctionsFullCode";
        
        public const string P_VisibleMetadata = "VisibleMetadata";
        
        /// <summary>
        /// Key for the only DateTime field, which is read and written through
        /// GetDateTime/SetDateTime.
        /// </summary>
        public const string P_LastModifyTime = "LastModifyTime";
        
        public const string P_Status = "Status";
        
        public const string P_LabelId = "LabelId";
        
        public const string P_LabelName = "LabelName";
        
        /// <summary>
        /// The FnGroup_ keys name the function-group columns: an id, a code, a name, a group type
        /// and a selectable flag.
        /// </summary>
        public const string P_FnGroup_Id = "FnGroup_Id";
        
        public const string P_FnGroup_Code = "FnGroup_Code";
        
        public const string P_FnGroup_Name = "FnGroup_Name";
        
        public const string P_FnGroup_GroupType = "FnGroup_GroupType";
        
        public const string P_FnGroup_IsSelectAble = "FnGroup_IsSelectAble";
        
        /// <summary>
        /// The keys from here through P_GrpResAdapterDescript name a second set of resource-account
        /// columns, kept apart from the Resource_ keys above under different names.
        /// </summary>
        public const string P_GroupResourceId = "GroupResourceId";
        
        public const string P_GrpResFullCode = "GrpResFullCode";
        
        public const string P_GroupResourceName = "GroupResourceName";
        
        public const string P_GrpResAdapterType = "GrpResAdapterType";
        
        public const string P_GrpResAdapterDescript = "GrpResAdapterDescript";
        
        public const string P_RoleParentGroupName = "RoleParentGroupName";
        
        public const string P_OptType = "OptType";
        
        public const string P_ModuleTree_Name = "ModuleTree_Name";
        
        public const string P_IsAudited = "IsAudited";
        
        public const string P_ObjCode = "ObjCode";
        
        public const string P_OptFullCode = "OptFullCode";
        
        /// <summary>
        /// Holds the same text as the literal passed by the parameterless constructor and as the
        /// name in the BusinessAttribute on the class. The constructor repeats the literal instead
        /// of using this constant, so changing one of the three alone lets them diverge.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery";
        
        /// <summary>
        /// Passes typeName straight to the base constructor and sets nothing else, so no field has
        /// a value here until a setter or the base entity supplies one.
        /// </summary>
        public OptRuleQuery(string typeName) : 
                base(typeName)
        {
        }
        
        /// <summary>
        /// Creates an instance bound to the type name held in METADATA_NAME, written out as a
        /// literal here. Like the other constructor, it assigns no field.
        /// </summary>
        public OptRuleQuery() : 
                base("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery")
        {
        }

        /// <summary>
        /// Follows the signature the .NET formatter looks for when a type handles its own
        /// serialization. It hands the stored state straight to the base constructor and restores
        /// nothing itself, since every value lives in the base storage. It is protected, so only
        /// subclasses and the serialization machinery can call it.
        /// </summary>
        protected OptRuleQuery(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
        }
        
        /// <summary>
        /// Builds a new LongKey on every read, named after GetTypeName() and carrying the RuleId
        /// read at that moment. Because key.Value receives a copy of the long, a key obtained
        /// earlier keeps its old value if RuleId is set afterwards. Two reads give two separate key
        /// objects.
        /// </summary>
        public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
        {
            get
            {
                VALRELIO.Runtime.DataObject.Entity.LongKey key = new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName());
                key.Value = RuleId;
                return key;
            }
        }
        
        /// <summary>
        /// 标识
        /// </summary>
        /// <value>long</value>
        public long RuleId
        {
            // Returns whatever the base GetLong yields for the RuleId slot. EntityKey reads this
            // same value, so setting RuleId changes the value of every key built after the
            // assignment.
            get
            {
                return this.GetLong("RuleId");
            }
            set
            {
                // Writes through SetLong under the literal key, which must stay equal to P_RuleId
                // for name-based access to reach the same field.
                this.SetLong("RuleId", value);
            }
        }
        
        /// <summary>
        /// 对象id，可是各种组织，角色
        /// </summary>
        /// <value>long</value>
        public long ObjectId
        {
            // Only the id is stored here. Which table it refers to depends on ObjectType, and this
            // getter does not look at that field.
            get
            {
                return this.GetLong("ObjectId");
            }
            set
            {
                this.SetLong("ObjectId", value);
            }
        }
        
        /// <summary>
        /// 对象类型
        /// </summary>
        /// <value>decimal</value>
        public decimal ObjectType
        {
            // Stored and returned as decimal rather than as an integer. The type codes 1 to 4
            // named in the comments below compare exactly, because decimal equality ignores scale.
            // For example, a stored 2.0m satisfies ObjectType == 2m, so it selects the department
            // columns.
            get
            {
                return this.GetDecimal("ObjectType");
            }
            set
            {
                // Accepts any decimal, including fractions or codes outside 1 to 4. No check here
                // limits the value to the codes the column comments describe.
                this.SetDecimal("ObjectType", value);
            }
        }
        
        /// <summary>
        /// 数据权限定义
        /// </summary>
        /// <value>string</value>
        public string RuleData
        {
            // Returns the rule definition text as the base GetString gives it. Nothing in this
            // class parses or validates its content.
            get
            {
                return this.GetString("RuleData");
            }
            set
            {
                this.SetString("RuleData", value);
            }
        }
        
        /// <summary>
        /// 是否继承；该属性目前已经弃用,请调用IsInheritedRule判断规则是否继承
        /// </summary>
        /// <value>bool</value>
        public bool Inherit
        {
            // The flag is still stored and read like any other boolean, so rows that carry it keep
            // the value unchanged.
            get
            {
                return this.GetBoolean("Inherit");
            }
            set
            {
                this.SetBoolean("Inherit", value);
            }
        }
        
        /// <summary>
        /// 缺省权限；资源管理权限相关目前已弃用
        /// </summary>
        /// <value>bool</value>
        public bool DefaultRes
        {
            get
            {
                return this.GetBoolean("DefaultRes");
            }
            set
            {
                this.SetBoolean("DefaultRes", value);
            }
        }
        
        /// <summary>
        /// 是否是全部授权；无效了
        /// </summary>
        /// <value>bool</value>
        public bool IsAll
        {
            get
            {
                return this.GetBoolean("IsAll");
            }
            set
            {
                this.SetBoolean("IsAll", value);
            }
        }
        
        /// <summary>
        /// 模板规则原始xml内容；目前没有使用该内容
        /// </summary>
        /// <value>string</value>
        public string OptRuleXml
        {
            get
            {
                return this.GetString("OptRuleXml");
            }
            set
            {
                this.SetString("OptRuleXml", value);
            }
        }
        
        /// <summary>
        /// 是否暂时停用
        /// </summary>
        /// <value>bool</value>
        public bool Suspend
        {
            // Only exposes the stored flag. This class does not skip or filter suspended rules, so
            // checking it is left to whoever evaluates the rule.
            get
            {
                return this.GetBoolean("Suspend");
            }
            set
            {
                this.SetBoolean("Suspend", value);
            }
        }
        
        /// <summary>
        /// 功能节点ID
        /// </summary>
        /// <value>long</value>
        public long FunctionId
        {
            // Typed as long, unlike the display text in FuncDisplayName. The id and its name are
            // separate columns, and setting one does not update the other.
            get
            {
                return this.GetLong("FunctionId");
            }
            set
            {
                this.SetLong("FunctionId", value);
            }
        }
        
        /// <summary>
        /// 新版菜单
        /// </summary>
        /// <value>string</value>
        public string FuncDisplayName
        {
            get
            {
                return this.GetString("FuncDisplayName");
            }
            set
            {
                this.SetString("FuncDisplayName", value);
            }
        }
        
        /// <summary>
        /// 模板ID
        /// </summary>
        /// <value>long</value>
        public long TemplateId
        {
            // The template id and TemplateName are independent slots. Assigning TemplateId leaves
            // the stored name as it was.
            get
            {
                return this.GetLong("TemplateId");
            }
            set
            {
                this.SetLong("TemplateId", value);
            }
        }
        
        /// <summary>
        /// 模板名称；目前没有用处
        /// </summary>
        /// <value>string</value>
        public string TemplateName
        {
            get
            {
                return this.GetString("TemplateName");
            }
            set
            {
                this.SetString("TemplateName", value);
            }
        }

        /// <summary>
        /// ObjectType类型对应，当ObjectType为1时，该属性值为用户id值
        /// </summary>
        /// <value>long</value>
        public long UserRel_OrgUser_UserId
        {
            // Returns GetLong's value whatever ObjectType holds. Nothing here checks the type
            // code, so callers must pick the id column that matches ObjectType themselves.
            get
            {
                return this.GetLong("UserRel_OrgUser_UserId");
            }
            set
            {
                this.SetLong("UserRel_OrgUser_UserId", value);
            }
        }
        
        /// <summary>
        /// 用户姓名；当ObjectType为1时有效，对应ObjectId
        /// </summary>
        /// <value>string</value>
        public string UserRel_OrgUser_Name
        {
            get
            {
                return this.GetString("UserRel_OrgUser_Name");
            }
            set
            {
                this.SetString("UserRel_OrgUser_Name", value);
            }
        }
        
        /// <summary>
        /// 用户“隶属部门”；
        /// </summary>
        /// <value>string</value>
        public string FullDeptId
        {
            // Held as a string, unlike the numeric Dept_DeptId, so any comparison on it is a text
            // comparison rather than a numeric one.
            get
            {
                return this.GetString("FullDeptId");
            }
            set
            {
                this.SetString("FullDeptId", value);
            }
        }
        
        /// <summary>
        /// 用户“隶属部门”全称
        /// </summary>
        /// <value>string</value>
        public string UserFullDeptName
        {
            get
            {
                return this.GetString("UserFullDeptName");
            }
            set
            {
                this.SetString("UserFullDeptName", value);
            }
        }
        
        /// <summary>
        /// ObjectType类型对应，当ObjectType为2时，该属性值为部门id值
        /// </summary>
        /// <value>long</value>
        public long Dept_DeptId
        {
            // As with the user id, the getter does not consult ObjectType, so it returns whatever
            // is stored even on rows of another object type.
            get
            {
                return this.GetLong("Dept_DeptId");
            }
            set
            {
                this.SetLong("Dept_DeptId", value);
            }
        }
        
        /// <summary>
        /// 部门全称id；当ObjectType为2时有效，对应ObjectId
        /// </summary>
        /// <value>string</value>
        public string Dept_FullDeptId
        {
            // Paired with Dept_DeptId. The string form and the numeric id are stored separately,
            // and neither is derived from the other in this class.
            get
            {
                return this.GetString("Dept_FullDeptId");
            }
            set
            {
                this.SetString("Dept_FullDeptId", value);
            }
        }
        
        /// <summary>
        /// 部门名称；当ObjectType为2时有效，对应ObjectId
        /// </summary>
        /// <value>string</value>
        public string Dept_Name
        {
            get
            {
                return this.GetString("Dept_Name");
            }
            set
            {
                this.SetString("Dept_Name", value);
            }
        }
        
        /// <summary>
        /// 部门全称名
        /// </summary>
        /// <value>string</value>
        public string DeptFullDeptName
        {
            get
            {
                return this.GetString("DeptFullDeptName");
            }
            set
            {
                this.SetString("DeptFullDeptName", value);
            }
        }
        
        /// <summary>
        /// 角色ID；当ObjectType为3时有效，对应ObjectId
        /// </summary>
        /// <value>long</value>
        public long Role_RoleId
        {
            // Read and written independently of ObjectId. Keeping the two values consistent for
            // ObjectType 3 rows is up to whoever fills the entity.
            get
            {
                return this.GetLong("Role_RoleId");
            }
            set
            {
                this.SetLong("Role_RoleId", value);
            }
        }
        
        /// <summary>
        /// 角色名称；当ObjectType为3时有效，对应ObjectId
        /// </summary>
        /// <value>string</value>
        public string Role_Name
        {
            get
            {
                return this.GetString("Role_Name");
            }
            set
            {
                this.SetString("Role_Name", value);
            }
        }
        
        /// <summary>
        /// 角色“隶属角色组”C0C1
        /// </summary>
        /// <value>string</value>
        public string FullRoleGroupId
        {
            // Stored as an opaque string, and this class neither splits it nor interprets its
            // parts.
            get
            {
                return this.GetString("FullRoleGroupId");
            }
            set
            {
                this.SetString("FullRoleGroupId", value);
            }
        }
        
        /// <summary>
        /// ObjectType类型对应，当ObjectType为4时，该属性值为角色组的id值
        /// </summary>
        /// <value>long</value>
        public long RoleGroup_RoleGroupId
        {
            // Like the other per-type ids, it is a plain slot with no link to ObjectType inside
            // this class.
            get
            {
                return this.GetLong("RoleGroup_RoleGroupId");
            }
            set
            {
                this.SetLong("RoleGroup_RoleGroupId", value);
            }
        }
        
        /// <summary>
        /// 角色组名称；当ObjectType为4时有效，对应ObjectId
        /// </summary>
        /// <value>string</value>
        public string RoleGroup_Name
        {
            get
            {
                return this.GetString("RoleGroup_Name");
            }
            set
            {
                this.SetString("RoleGroup_Name", value);
            }
        }
        
        /// <summary>
        /// 角色组父类角色组
        /// </summary>
        /// <value>string</value>
        public string RoleGroup_ParentGroupName
        {
            // A text column held next to RoleParentGroupName further down. The two are separate
            // keys and are not synchronized here.
            get
            {
                return this.GetString("RoleGroup_ParentGroupName");
            }
            set
            {
                this.SetString("RoleGroup_ParentGroupName", value);
            }
        }
        
        /// <summary>
        /// 角色组“隶属角色组”
        /// </summary>
        /// <value>string</value>
        public string RoleGroup_FullRoleGroupId
        {
            get
            {
                return this.GetString("RoleGroup_FullRoleGroupId");
            }
            set
            {
                this.SetString("RoleGroup_FullRoleGroupId", value);
            }
        }
        
        /// <summary>
        /// 部门状态
        /// </summary>
        /// <value>enum DeptState</value>
        public VALRELIO.Org.Entities.DeptState Dept_State
        {
            // Unboxes the object returned by the base Get into DeptState. C# allows this when the
            // stored object is a boxed DeptState or a boxed value of its underlying integer type.
            // Any other boxed type throws InvalidCastException, and a null slot throws
            // NullReferenceException.
            get
            {
                return ((VALRELIO.Org.Entities.DeptState)(this.Get("Dept_State")));
            }
            set
            {
                // Uses the untyped Set, so the value is stored boxed as DeptState and the getter
                // above can unbox it back to the same type.
                this.Set("Dept_State", value);
            }
        }
        
        /// <summary>
        /// 用户性别
        /// </summary>
        /// <value>enum Gender</value>
        public VALRELIO.Org.Entities.Gender LinkUser_Sex
        {
            // Follows the same unboxing rule as Dept_State: the stored object must be a boxed
            // Gender or a boxed value of its underlying integer type, and null throws.
            get
            {
                return ((VALRELIO.Org.Entities.Gender)(this.Get("LinkUser_Sex")));
            }
            set
            {
                this.Set("LinkUser_Sex", value);
            }
        }
        
        /// <summary>
        /// 节点类型
        /// </summary>
        /// <value>enum DeptNodeType</value>
        public VALRELIO.Org.Entities.DeptNodeType Dept_NodeType
        {
            // Casts the untyped value to DeptNodeType under the same unboxing rules as the other
            // enum properties.
            get
            {
                return ((VALRELIO.Org.Entities.DeptNodeType)(this.Get("Dept_NodeType")));
            }
            set
            {
                this.Set("Dept_NodeType", value);
            }
        }
        
        /// <summary>
        /// 角色状态
        /// </summary>
        /// <value>enum RoleState</value>
        public VALRELIO.Org.Entities.RoleState Role_State
        {
            // Unboxes to RoleState. A slot that was never set behaves as whatever the base Get
            // returns, and null cannot be unboxed.
            get
            {
                return ((VALRELIO.Org.Entities.RoleState)(this.Get("Role_State")));
            }
            set
            {
                this.Set("Role_State", value);
            }
        }
        
        /// <summary>
        /// 用户状态
        /// </summary>
        /// <value>enum UserState</value>
        public VALRELIO.Org.Entities.UserState UserState
        {
            // The property shares its name with the enum type it returns. The type is written with
            // its full namespace throughout, so the two names never clash inside this class.
            get
            {
                return ((VALRELIO.Org.Entities.UserState)(this.Get("UserState")));
            }
            set
            {
                // Boxes the UserState value through the untyped Set, matching the unboxing cast in
                // the getter.
                this.Set("UserState", value);
            }
        }
        
        /// <summary>
        /// 角色组状态
        /// </summary>
        /// <value>enum RoleGroupState</value>
        public VALRELIO.Org.Entities.RoleGroupState RoleGroup_State
        {
            // Same pattern as the other enum fields: the untyped Get, then an unboxing cast to
            // RoleGroupState.
            get
            {
                return ((VALRELIO.Org.Entities.RoleGroupState)(this.Get("RoleGroup_State")));
            }
            set
            {
                this.Set("RoleGroup_State", value);
            }
        }
        
        /// <summary>
        /// 操作对象名称
        /// </summary>
        /// <value>string</value>
        public string ObjName
        {
            // A plain string slot. Nothing in this class derives it from ObjCode or from ObjectId.
            get
            {
                return this.GetString("ObjName");
            }
            set
            {
                this.SetString("ObjName", value);
            }
        }
        
        /// <summary>
        /// 操作点名称；操作点名称1
        /// </summary>
        /// <value>string</value>
        public string OptName
        {
            get
            {
                return this.GetString("OptName");
            }
            set
            {
                this.SetString("OptName", value);
            }
        }
        
        /// <summary>
        /// 资源帐套id；0标识来自权限管理对象
        /// </summary>
        /// <value>long</value>
        public long ResourceId
        {
            // The 0 value described above is only a stored number. No branch in this class treats
            // it differently from any other id.
            get
            {
                return this.GetLong("ResourceId");
            }
            set
            {
                this.SetLong("ResourceId", value);
            }
        }
        
        /// <summary>
        /// 资源全称
        /// </summary>
        /// <value>string</value>
        public string ResourceFullCode
        {
            // Stored as text next to the numeric ResourceId. This class does not check that the
            // two describe the same resource.
            get
            {
                return this.GetString("ResourceFullCode");
            }
            set
            {
                this.SetString("ResourceFullCode", value);
            }
        }
        
        /// <summary>
        /// 资源帐套名称
        /// </summary>
        /// <value>string</value>
        public string Resource_Name
        {
            get
            {
                return this.GetString("Resource_Name");
            }
            set
            {
                this.SetString("Resource_Name", value);
            }
        }
        
        /// <summary>
        /// 资源适配器类型
        /// </summary>
        /// <value>string</value>
        public string Resource_AdapterType
        {
            // Both the adapter type and the adapter name are kept as free strings, with no lookup
            // or validation here.
            get
            {
                return this.GetString("Resource_AdapterType");
            }
            set
            {
                this.SetString("Resource_AdapterType", value);
            }
        }
        
        /// <summary>
        /// 资源适配器数据对象
        /// </summary>
        /// <value>string</value>
        public string Resource_AdapterName
        {
            get
            {
                return this.GetString("Resource_AdapterName");
            }
            set
            {
                this.SetString("Resource_AdapterName", value);
            }
        }
        
        /// <summary>
        /// 资源适配器描述
        /// </summary>
        /// <value>string</value>
        public string Resource_Descript
        {
            get
            {
                return this.GetString("Resource_Descript");
            }
            set
            {
                this.SetString("Resource_Descript", value);
            }
        }
        
        /// <summary>
        /// 资源是否内置
        /// </summary>
        /// <value>bool</value>
        public bool Resource_IsBuildin
        {
            // Read with GetBoolean, so the value comes back as a non-nullable bool.
            get
            {
                return this.GetBoolean("Resource_IsBuildin");
            }
            set
            {
                this.SetBoolean("Resource_IsBuildin", value);
            }
        }
        
        /// <summary>
        /// 作用元数据全称
        /// </summary>
        /// <value>string</value>
        public string FunctionsFullCode
        {
            // Stored as a single string. Splitting it into its parts, if needed, happens outside
            // this class.
            get
            {
                return this.GetString("FunctionsFullCode");
            }
            set
            {
                this.SetString("FunctionsFullCode", value);
            }
        }
        
        /// <summary>
        /// 可见元数据；可见元数据全称
        /// </summary>
        /// <value>string</value>
        public string VisibleMetadata
        {
            get
            {
                return this.GetString("VisibleMetadata");
            }
            set
            {
                this.SetString("VisibleMetadata", value);
            }
        }
        
        /// <summary>
        /// 上次修改时间
        /// </summary>
        /// <value>DateTime</value>
        public System.DateTime LastModifyTime
        {
            // Read and written as given. This class never stamps the time, so the value changes
            // only through this setter or the base storage.
            get
            {
                return this.GetDateTime("LastModifyTime");
            }
            set
            {
                this.SetDateTime("LastModifyTime", value);
            }
        }
        
        /// <summary>
        /// 预留状态
        /// </summary>
        /// <value>int</value>
        public int Status
        {
            // A plain int with no range or meaning enforced here. Any number a caller stores is
            // returned unchanged.
            get
            {
                return this.GetInteger("Status");
            }
            set
            {
                this.SetInteger("Status", value);
            }
        }
        
        /// <summary>
        /// 操作点标签；分类权限管理关联的标签
        /// </summary>
        /// <value>long</value>
        public long LabelId
        {
            // Typed as long, while the label's display text sits separately in LabelName. Setting
            // one does not touch the other.
            get
            {
                return this.GetLong("LabelId");
            }
            set
            {
                this.SetLong("LabelId", value);
            }
        }
        
        /// <summary>
        /// 标签对象名称
        /// </summary>
        /// <value>string</value>
        public string LabelName
        {
            get
            {
                return this.GetString("LabelName");
            }
            set
            {
                this.SetString("LabelName", value);
            }
        }
        
        /// <summary>
        /// 节点编号；对象标签
        /// </summary>
        /// <value>long</value>
        public long FnGroup_Id
        {
            // The function-group id is numeric, while FnGroup_Code below is a separate string
            // column.
            get
            {
                return this.GetLong("FnGroup_Id");
            }
            set
            {
                this.SetLong("FnGroup_Id", value);
            }
        }
        
        /// <summary>
        /// 同级唯一编码
        /// </summary>
        /// <value>string</value>
        public string FnGroup_Code
        {
            get
            {
                return this.GetString("FnGroup_Code");
            }
            set
            {
                this.SetString("FnGroup_Code", value);
            }
        }
        
        /// <summary>
        /// 节点名称
        /// </summary>
        /// <value>string</value>
        public string FnGroup_Name
        {
            get
            {
                return this.GetString("FnGroup_Name");
            }
            set
            {
                this.SetString("FnGroup_Name", value);
            }
        }
        
        /// <summary>
        /// 支持功能分组类型
        /// </summary>
        /// <value>long</value>
        public long FnGroup_GroupType
        {
            // Held as long although it describes a group type. No enum conversion is applied, so
            // any stored number passes through unchanged.
            get
            {
                return this.GetLong("FnGroup_GroupType");
            }
            set
            {
                this.SetLong("FnGroup_GroupType", value);
            }
        }
        
        /// <summary>
        /// 是否可选中
        /// </summary>
        /// <value>bool</value>
        public bool FnGroup_IsSelectAble
        {
            // Reads the flag with GetBoolean, and this class does not use it to filter groups.
            get
            {
                return this.GetBoolean("FnGroup_IsSelectAble");
            }
            set
            {
                this.SetBoolean("FnGroup_IsSelectAble", value);
            }
        }
        
        /// <summary>
        /// 资源帐套编号
        /// </summary>
        /// <value>long</value>
        public long GroupResourceId
        {
            // A resource-account id kept apart from ResourceId, under its own key.
            get
            {
                return this.GetLong("GroupResourceId");
            }
            set
            {
                this.SetLong("GroupResourceId", value);
            }
        }
        
        /// <summary>
        /// 资源帐套父类全称
        /// </summary>
        /// <value>string</value>
        public string GrpResFullCode
        {
            get
            {
                return this.GetString("GrpResFullCode");
            }
            set
            {
                this.SetString("GrpResFullCode", value);
            }
        }
        
        /// <summary>
        /// 资源帐套名称
        /// </summary>
        /// <value>string</value>
        public string GroupResourceName
        {
            get
            {
                return this.GetString("GroupResourceName");
            }
            set
            {
                this.SetString("GroupResourceName", value);
            }
        }
        
        /// <summary>
        /// 资源适配器类型
        /// </summary>
        /// <value>string</value>
        public string GrpResAdapterType
        {
            get
            {
                return this.GetString("GrpResAdapterType");
            }
            set
            {
                this.SetString("GrpResAdapterType", value);
            }
        }
        
        /// <summary>
        /// 资源适配器数据对象
        /// </summary>
        /// <value>string</value>
        public string GrpResAdapterDescript
        {
            // The key reads as a description, but the stored value is just whatever text was
            // written. No adapter object is resolved here.
            get
            {
                return this.GetString("GrpResAdapterDescript");
            }
            set
            {
                this.SetString("GrpResAdapterDescript", value);
            }
        }
        
        /// <summary>
        /// 角色组名称
        /// </summary>
        /// <value>string</value>
        public string RoleParentGroupName
        {
            get
            {
                return this.GetString("RoleParentGroupName");
            }
            set
            {
                this.SetString("RoleParentGroupName", value);
            }
        }
        
        /// <summary>
        /// 操作点类型，0为业务对象操作点，1为handle操作点
        /// </summary>
        /// <value>int</value>
        public int OptType
        {
            // A plain int with no range check. The summary defines 0 and 1, and any other stored
            // number passes through unchanged.
            get
            {
                return this.GetInteger("OptType");
            }
            set
            {
                this.SetInteger("OptType", value);
            }
        }
        
        /// <summary>
        /// 对象分类名称；分类权限管理对象
        /// </summary>
        /// <value>string</value>
        public string ModuleTree_Name
        {
            get
            {
                return this.GetString("ModuleTree_Name");
            }
            set
            {
                this.SetString("ModuleTree_Name", value);
            }
        }
        
        /// <summary>
        /// 是否审计过
        /// </summary>
        /// <value>bool</value>
        public bool IsAudited
        {
            // Only carries the stored boolean, and nothing in this class sets it as a side effect
            // of other changes.
            get
            {
                return this.GetBoolean("IsAudited");
            }
            set
            {
                this.SetBoolean("IsAudited", value);
            }
        }
        
        /// <summary>
        /// 对象编码
        /// </summary>
        /// <value>string</value>
        public string ObjCode
        {
            // Kept apart from ObjName. The code and the display name are separate slots that this
            // class never reconciles.
            get
            {
                return this.GetString("ObjCode");
            }
            set
            {
                this.SetString("ObjCode", value);
            }
        }
        
        /// <summary>
        /// 操作全称；操作全称1
        /// </summary>
        /// <value>string</value>
        public string OptFullCode
        {
            // Like every other data property, it reads through a string literal key that must keep
            // matching its P_ constant, here P_OptFullCode.
            get
            {
                return this.GetString("OptFullCode");
            }
            set
            {
                this.SetString("OptFullCode", value);
            }
        }
    }
}
