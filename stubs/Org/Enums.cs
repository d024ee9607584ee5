// Stand-in of the VALRELIO platform (stubs/): Org entity enums (stored as TEXT = Value) and the numeric Org codes.
using System;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.Org.Entities
{
    // The state enums share one meaning: Value "0" = valid (the component filters State = 0), "1" = disabled.

    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class DeptState : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.DeptState";
        public static readonly DeptState Valid = new DeptState("Valid", "0");
        public static readonly DeptState Disabled = new DeptState("Disabled", "1");
        private DeptState(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected DeptState(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class UserState : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.UserState";
        public static readonly UserState Valid = new UserState("Valid", "0");
        public static readonly UserState Disabled = new UserState("Disabled", "1");
        private UserState(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected UserState(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class RoleState : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.RoleState";
        public static readonly RoleState Valid = new RoleState("Valid", "0");
        public static readonly RoleState Disabled = new RoleState("Disabled", "1");
        private RoleState(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected RoleState(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class RoleGroupState : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.RoleGroupState";
        public static readonly RoleGroupState Valid = new RoleGroupState("Valid", "0");
        public static readonly RoleGroupState Disabled = new RoleGroupState("Disabled", "1");
        private RoleGroupState(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected RoleGroupState(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class Gender : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.Gender";
        public static readonly Gender Unknown = new Gender("Unknown", "0");
        private Gender(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected Gender(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Kind of a department node: a real department or a dummy (folder-like, never checkable) node.</summary>
    [Serializable]
    [Business(METADATA_NAME, MetadataRuntimeType.EntityEnum)]
    public class DeptNodeType : VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.Org.DeptNodeType";
        public static readonly DeptNodeType Dept = new DeptNodeType("Dept", "0");
        public static readonly DeptNodeType Dummy = new DeptNodeType("Dummy", "1");
        private DeptNodeType(string name, string value) : base(METADATA_NAME, name, value, false) { }
        protected DeptNodeType(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    internal static class OrgEnum
    {
        /// <summary>The bag value as enum T: kept when already T, looked up by Value when a string/number.</summary>
        internal static T Of<T>(object v, string metadataName) where T : VALRELIOEnum
        {
            if (v == null || v is DBNull) return null;
            var e = v as T;
            return e ?? EnumFactory.ValueOf(metadataName, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)) as T;
        }
    }

    // ---- Numeric codes. One family: the org object type codes of the component (OguType, OrgUnit.ObjType,
    // DispenseObject.ObjectType, BizObj/BizTreePermission.OrgUnitType): Dept 0, User 1, Role 2, RoleGroup 3.
    // Department-like kinds that are not the four are negative (Dummy -2 as OguType.Dummy, Company -1, Group -3), so
    // the component's test "type <= 1 = department family, > 1 = role family" (DispenseRuleService) holds for them.

    /// <summary>Org object type of an OrgUnit (ObjType) and of stored grants.</summary>
    public enum OrgTypes
    {
        Dept = 0,
        User = 1,
        Role = 2,
        RoleGroup = 3,
    }

    /// <summary>Codes switched on in OrgUnit.ObjType (= DispenseObject.ObjectType).</summary>
    public static class DispenseObjectType
    {
        public const int Company = -1;
        public const int Dummy = -2;
        public const int Dept = 0;
        public const int User = 1;
        public const int Role = 2;
        public const int RoleGroup = 3;
        public const int Group = -3;
    }

    // Tree node types (TreeNodeItem.Type) share one number space with the OguType "scene" that a node's Type is
    // handed back as. GetOguChild loads child depts and users only under the scenes Dummy and Group, so a
    // department node of the tree carries -3 (Group). A user node carries User (1); the picker's range filter
    // passes users of a department in range as its "Group" nodes, so DeptNodeTypeInt.Group is that value.

    public enum DeptNodeTypeInt
    {
        Dept = -3,
        Dummy = -2,
        Group = 1,
    }

    public enum UserOrGrp
    {
        Usr = 1,
    }

    public enum RoleGroupNodeTypeInt
    {
        Role = 2,
        RoleGroup = 3,
    }

    /// <summary>What an org picker tree shows (the "type" argument of GetOguRoot/GetOguChild).</summary>
    public enum VicType
    {
        Dept = 1,
        User = 2,
        UserAndDept = 3,
        DeptAndUger = 4,
        RoleGroup = 5,
        RoleGroupAndRole = 6,
        UserDeptAndRoleGroup = 7,
    }
}
