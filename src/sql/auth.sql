-- VALRELIO.Auth.Biz: tables, views and built-in rows (SQLite). Runs after org.sql of the stubs, every start-up,
-- so every statement is idempotent. Names: table/view = last segment of the metadata
-- name, one column per property (P_ value), reference property = INTEGER holding the referenced key,
-- child lists have no column. Keys are INTEGER PRIMARY KEY AUTOINCREMENT: new ids always follow the
-- highest id ever used (also the fixed ids of the built-in rows below), and are never reused.
-- Holder codes of OptRule/ResourceRule/DispenseRule (ObjectType): 0 Dept, 1 User, 2 Role, 3 RoleGroup.
-- OptRule.OptType: 1 Function, 2 FnGroup, 8 Module (OptFullCode = module FullCode), 16 FnTemplate
-- (the FnTemplate id is then held in the Template column).

-- ---------------------------------------------------------------- tables

CREATE TABLE IF NOT EXISTS "Label" (
  "LabelId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "LabelName" TEXT,
  "LabelIsinner" INTEGER
);

CREATE TABLE IF NOT EXISTS "AuthLabelGroup" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Value" INTEGER,
  "Label" INTEGER
);

CREATE TABLE IF NOT EXISTS "DataResource" (
  "ResourceId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Name" TEXT,
  "AdapterType" TEXT,
  "AdapterName" TEXT,
  "Descript" TEXT,
  "IsBuildin" INTEGER,
  "FullCode" TEXT,
  "LastModifyTime" TEXT,
  "InstanceSelectable" INTEGER,
  "ColumnsSelectable" INTEGER,
  "ConditionSelectable" INTEGER,
  "ResourceType" INTEGER,
  "ImageProperty" TEXT,
  "ImageType" TEXT,
  "ImageTarget" TEXT
);

CREATE TABLE IF NOT EXISTS "ResModuleRel" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "DataResource" INTEGER,
  "ModuleCode" TEXT,
  "ModuleName" TEXT
);

CREATE TABLE IF NOT EXISTS "ResDimRelations" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "PrimaryFullCode" TEXT,
  "PrimaryProperty" TEXT,
  "DimensionFullCode" TEXT
);

CREATE TABLE IF NOT EXISTS "Template" (
  "TemplateId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "TemplateName" TEXT,
  "TemplateRuleData" TEXT,
  "TemplateRuleXml" TEXT,
  "IsBuildIn" INTEGER,
  "LastModifyTime" TEXT,
  "FullCode" TEXT,
  "Code" TEXT,
  "ModuleCode" TEXT,
  "IsAll" INTEGER,
  "VisibleMetadata" TEXT,
  "IsDefault" INTEGER,
  "Status" INTEGER,
  "Inherit" INTEGER,
  "Suspend" INTEGER,
  "InstanceSelectable" INTEGER,
  "ColumnsSelectable" INTEGER,
  "ConditionSelectable" INTEGER,
  "Resource" INTEGER
);

CREATE TABLE IF NOT EXISTS "TemplateDetails" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjID" TEXT,
  "Name" TEXT,
  "ExtName" TEXT,
  "Type" INTEGER,
  "SubType" TEXT,
  "FullType" TEXT,
  "ContainType" TEXT,
  "Template" INTEGER
);

CREATE TABLE IF NOT EXISTS "FnGroup" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Code" TEXT,
  "Name" TEXT,
  "GroupType" INTEGER,
  "IsSelectAble" INTEGER,
  "Resource" INTEGER
);

CREATE TABLE IF NOT EXISTS "FnTemplateRel" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE IF NOT EXISTS "FnTemplate" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Name" TEXT,
  "Code" TEXT,
  "ModuleCode" TEXT,
  "FullCode" TEXT,
  "FnTemplateRel" INTEGER
);

CREATE TABLE IF NOT EXISTS "Functions" (
  "FunctionId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "DisplayName" TEXT,
  "ModuleCode" TEXT,
  "FullCode" TEXT,
  "IsBuildIn" INTEGER,
  "LastModifyTime" TEXT,
  "InstanceSelectable" INTEGER,
  "ColumnsSelectable" INTEGER,
  "ConditionSelectable" INTEGER,
  "Resource" INTEGER,
  "FnGroup" INTEGER,
  "Label" INTEGER,
  "FnTemplateRel" INTEGER,
  "ImageProperty" TEXT,
  "ImageTypeName" TEXT,
  "Template" INTEGER
);

CREATE TABLE IF NOT EXISTS "OptRule" (
  "RuleId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjectId" INTEGER,
  "ObjectType" NUMERIC,
  "RuleData" TEXT,
  "Inherit" INTEGER,
  "DefaultRes" INTEGER,
  "IsAll" INTEGER,
  "OptRuleXml" TEXT,
  "Suspend" INTEGER,
  "VisibleMetadata" TEXT,
  "LastModifyTime" TEXT,
  "Status" INTEGER,
  "IsAudited" INTEGER,
  "OptType" INTEGER,
  "OptFullCode" TEXT,
  "Template" INTEGER,
  "User" INTEGER,
  "Dept" INTEGER,
  "Role" INTEGER,
  "RoleGroup" INTEGER,
  "FnGroup" INTEGER,
  "Functions" INTEGER
);

CREATE TABLE IF NOT EXISTS "OptRuleDetail" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjID" TEXT,
  "Name" TEXT,
  "ExtName" TEXT,
  "Type" INTEGER,
  "SubType" TEXT,
  "FullType" TEXT,
  "ContainType" TEXT,
  "OptRule" INTEGER
);

CREATE TABLE IF NOT EXISTS "OptLog" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "LogUserID" INTEGER,
  "CreateTime" TEXT,
  "LogType" TEXT,
  "OptRuleID" INTEGER,
  "OptFullCode" TEXT
);

CREATE TABLE IF NOT EXISTS "ResourceRule" (
  "ResouceRuleId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjectId" INTEGER,
  "ObjectType" NUMERIC,
  "RuleData" TEXT,
  "ResRule" TEXT,
  "IsAll" INTEGER,
  "Inherit" INTEGER,
  "Suspend" INTEGER,
  "VisibleMetadata" TEXT,
  "IsDefault" INTEGER,
  "LastModifyTime" TEXT,
  "Status" INTEGER,
  "UserRel" INTEGER,
  "Dept" INTEGER,
  "Role" INTEGER,
  "RoleGroup" INTEGER,
  "Resource" INTEGER,
  "Template" INTEGER,
  "Label" INTEGER,
  "ResType" INTEGER,
  "ResFullCode" TEXT
);

CREATE TABLE IF NOT EXISTS "ResRuleDetails" (
  "ID" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjID" TEXT,
  "Name" TEXT,
  "ExtName" TEXT,
  "Type" INTEGER,
  "SubType" TEXT,
  "FullType" TEXT,
  "ContainType" TEXT,
  "ResRule" INTEGER
);

CREATE TABLE IF NOT EXISTS "DispenseRule" (
  "DispenseRuleId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "DisOptAll" INTEGER,
  "DisObjectAll" INTEGER,
  "User" INTEGER,
  "Dept" INTEGER,
  "Role" INTEGER,
  "RoleGroup" INTEGER
);

CREATE TABLE IF NOT EXISTS "DispenseObject" (
  "DispenseObjectId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "ObjectId" INTEGER,
  "ObjectType" NUMERIC,
  "DispenseRule" INTEGER,
  "ObjectFullCode" TEXT
);

CREATE TABLE IF NOT EXISTS "DispenseOpt" (
  "DispenseOptId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "OptId" INTEGER,
  "OptType" NUMERIC,
  "DispenseRule" INTEGER,
  "OptFullCode" TEXT
);

-- lookups by full code, holder and back-reference
CREATE INDEX IF NOT EXISTS "IX_Functions_FullCode" ON "Functions" ("FullCode");
CREATE INDEX IF NOT EXISTS "IX_DataResource_FullCode" ON "DataResource" ("FullCode");
CREATE INDEX IF NOT EXISTS "IX_OptRule_OptFullCode" ON "OptRule" ("OptFullCode");
CREATE INDEX IF NOT EXISTS "IX_OptRule_Object" ON "OptRule" ("ObjectId", "ObjectType");
CREATE INDEX IF NOT EXISTS "IX_OptRuleDetail_OptRule" ON "OptRuleDetail" ("OptRule");
CREATE INDEX IF NOT EXISTS "IX_ResRuleDetails_ResRule" ON "ResRuleDetails" ("ResRule");
CREATE INDEX IF NOT EXISTS "IX_TemplateDetails_Template" ON "TemplateDetails" ("Template");
CREATE INDEX IF NOT EXISTS "IX_DispenseObject_DispenseRule" ON "DispenseObject" ("DispenseRule");
CREATE INDEX IF NOT EXISTS "IX_DispenseOpt_DispenseRule" ON "DispenseOpt" ("DispenseRule");

-- ---------------------------------------------------------------- built-in rows
-- The data resources that AuthAPIService.RegFunctionOf{Bool,Number,Date,Org}Type and FnGroupService.GetDetail
-- look up by AdapterType or FullCode. IsBuildin = 1 keeps them out of the duplicate-FullCode checks.
-- OrgAdapter descriptions start exactly with {"TypeName":"Org. (TemplateService rewrites that prefix).

INSERT OR IGNORE INTO "DataResource" ("ResourceId", "Name", "AdapterType", "AdapterName", "Descript", "IsBuildin", "FullCode",
  "LastModifyTime", "InstanceSelectable", "ColumnsSelectable", "ConditionSelectable", "ResourceType")
VALUES
  (1, 'Bool', '#BoolAdapter', '#Bool', '{"TypeName":"#Bool"}', 1, '#Bool', '2000-01-01 00:00:00.000', -1, -1, -1, 0),
  (2, 'Number', '#NumAdapter', '#Num', '{"TypeName":"#Num"}', 1, '#Num', '2000-01-01 00:00:00.000', -1, -1, -1, 0),
  (3, 'DateTime', '#DateTimeAdapter', '#DateTime', '{"TypeName":"#DateTime"}', 1, '#DateTime', '2000-01-01 00:00:00.000', -1, -1, -1, 0),
  (4, 'Department', 'OrgAdapter', 'Org.Dept', '{"TypeName":"Org.Dept"}', 1, '#Org.Dept', '2000-01-01 00:00:00.000', 1, -1, -1, 0),
  (5, 'Department user', 'OrgAdapter', 'Org.DeptUser', '{"TypeName":"Org.DeptUser"}', 1, '#Org.DeptUser', '2000-01-01 00:00:00.000', 1, -1, -1, 0),
  (6, 'Org unit', 'OrgAdapter', 'Org.OrgUnit', '{"TypeName":"Org.OrgUnit"}', 1, '#Org.OrgUnit', '2000-01-01 00:00:00.000', 1, -1, -1, 0);

-- ---------------------------------------------------------------- views (query entities)

-- VALRELIO.Auth.Biz.Fn.Per.OptRuleMinQuery: identity columns of every function rule.
CREATE VIEW IF NOT EXISTS "OptRuleMinQuery" AS
SELECT o."RuleId" AS "RuleId", o."ObjectId" AS "ObjectId", o."ObjectType" AS "ObjectType",
       o."OptType" AS "OptType", o."OptFullCode" AS "OptFullCode"
FROM "OptRule" o;

-- VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery: one row per function rule with its holder, its target and the
-- resource of the target. Holder columns come from the User/Dept/Role/RoleGroup columns of the rule (NULL for the
-- other kinds). OptRule.User holds a UserId (OptRuleService.BuildRule: new User { UserId = OguID }),
-- so UserRel_OrgUser_UserId is that UserId. FullDeptId/UserFullDeptName: the dept of the first UserRel
-- of the user (lowest UserRelId). FullRoleGroupId: path of the group of the role for role rules, path of
-- the group itself for role group rules. Function, FnGroup and resource columns come from the Functions and
-- FnGroup columns of the rule.
CREATE VIEW IF NOT EXISTS "OptRuleQuery" AS
SELECT
  o."RuleId" AS "RuleId",
  o."ObjectId" AS "ObjectId",
  o."ObjectType" AS "ObjectType",
  o."RuleData" AS "RuleData",
  o."Inherit" AS "Inherit",
  o."DefaultRes" AS "DefaultRes",
  o."IsAll" AS "IsAll",
  o."OptRuleXml" AS "OptRuleXml",
  o."Suspend" AS "Suspend",
  o."Functions" AS "FunctionId",
  f."DisplayName" AS "FuncDisplayName",
  o."Template" AS "TemplateId",
  CASE WHEN o."OptType" = 16 THEN ft."Name" ELSE t."TemplateName" END AS "TemplateName",
  o."User" AS "UserRel_OrgUser_UserId",
  u."Name" AS "UserRel_OrgUser_Name",
  ud."FullDeptId" AS "FullDeptId",
  ud."FullDeptName" AS "UserFullDeptName",
  o."Dept" AS "Dept_DeptId",
  d."FullDeptId" AS "Dept_FullDeptId",
  d."Name" AS "Dept_Name",
  d."FullDeptName" AS "DeptFullDeptName",
  o."Role" AS "Role_RoleId",
  ro."Name" AS "Role_Name",
  COALESCE(ro."FullGroupId", rg."FullRoleGroupId") AS "FullRoleGroupId",
  o."RoleGroup" AS "RoleGroup_RoleGroupId",
  rg."Name" AS "RoleGroup_Name",
  rgp."Name" AS "RoleGroup_ParentGroupName",
  rg."FullRoleGroupId" AS "RoleGroup_FullRoleGroupId",
  d."State" AS "Dept_State",
  u."Sex" AS "LinkUser_Sex",
  d."NodeType" AS "Dept_NodeType",
  ro."State" AS "Role_State",
  u."State" AS "UserState",
  rg."State" AS "RoleGroup_State",
  CASE WHEN o."Dept" IS NOT NULL THEN d."Name"
       WHEN o."User" IS NOT NULL THEN u."Name"
       WHEN o."Role" IS NOT NULL THEN ro."Name"
       WHEN o."RoleGroup" IS NOT NULL THEN rg."Name" END AS "ObjName",
  CASE o."OptType" WHEN 1 THEN f."DisplayName"
                   WHEN 2 THEN g."Name"
                   WHEN 8 THEN (SELECT m."Name" FROM "ModuleTree" m WHERE m."FullCode" = o."OptFullCode" ORDER BY m."ID" LIMIT 1)
                   WHEN 16 THEN ft."Name" END AS "OptName",
  f."Resource" AS "ResourceId",
  r."FullCode" AS "ResourceFullCode",
  r."Name" AS "Resource_Name",
  r."AdapterType" AS "Resource_AdapterType",
  r."AdapterName" AS "Resource_AdapterName",
  r."Descript" AS "Resource_Descript",
  r."IsBuildin" AS "Resource_IsBuildin",
  f."FullCode" AS "FunctionsFullCode",
  o."VisibleMetadata" AS "VisibleMetadata",
  o."LastModifyTime" AS "LastModifyTime",
  o."Status" AS "Status",
  f."Label" AS "LabelId",
  l."LabelName" AS "LabelName",
  o."FnGroup" AS "FnGroup_Id",
  g."Code" AS "FnGroup_Code",
  g."Name" AS "FnGroup_Name",
  g."GroupType" AS "FnGroup_GroupType",
  g."IsSelectAble" AS "FnGroup_IsSelectAble",
  g."Resource" AS "GroupResourceId",
  gr."FullCode" AS "GrpResFullCode",
  gr."Name" AS "GroupResourceName",
  gr."AdapterType" AS "GrpResAdapterType",
  gr."Descript" AS "GrpResAdapterDescript",
  rog."Name" AS "RoleParentGroupName",
  o."OptType" AS "OptType",
  (SELECT m."Name" FROM "ModuleTree" m WHERE m."FullCode" = o."OptFullCode" ORDER BY m."ID" LIMIT 1) AS "ModuleTree_Name",
  o."IsAudited" AS "IsAudited",
  CASE WHEN o."Dept" IS NOT NULL THEN d."Code"
       WHEN o."User" IS NOT NULL THEN u."Code"
       WHEN o."Role" IS NOT NULL THEN ro."Code"
       WHEN o."RoleGroup" IS NOT NULL THEN rg."Code" END AS "ObjCode",
  o."OptFullCode" AS "OptFullCode"
FROM "OptRule" o
LEFT JOIN "Functions" f ON f."FunctionId" = o."Functions"
LEFT JOIN "DataResource" r ON r."ResourceId" = f."Resource"
LEFT JOIN "Label" l ON l."LabelId" = f."Label"
LEFT JOIN "FnGroup" g ON g."Id" = o."FnGroup"
LEFT JOIN "DataResource" gr ON gr."ResourceId" = g."Resource"
LEFT JOIN "Template" t ON o."OptType" <> 16 AND t."TemplateId" = o."Template"
LEFT JOIN "FnTemplate" ft ON o."OptType" = 16 AND ft."Id" = o."Template"
LEFT JOIN "User" u ON u."UserId" = o."User"
LEFT JOIN "UserRel" ur ON ur."UserRelId" = (SELECT MIN(x."UserRelId") FROM "UserRel" x WHERE x."UserId" = o."User")
LEFT JOIN "Dept" ud ON ud."DeptId" = ur."DeptId"
LEFT JOIN "Dept" d ON d."DeptId" = o."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = o."Role"
LEFT JOIN "RoleGroup" rog ON rog."RoleGroupId" = ro."RoleGroupId"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = o."RoleGroup"
LEFT JOIN "RoleGroup" rgp ON rgp."RoleGroupId" = rg."ParentRoleGroupId";

-- VALRELIO.Auth.Biz.Fn.Per.OptRuleEventQuery: rule data handed to the Reg/DeleteAccreditEvent subscribers.
-- ObjectFullCode follows OrgUnit.FullId: path of the dept or role group itself, path of the dept of a
-- user, path of the group of a role. ModuleCode: the module of the target of the rule.
CREATE VIEW IF NOT EXISTS "OptRuleEventQuery" AS
SELECT
  o."ObjectId" AS "ObjectId",
  o."ObjectType" AS "ObjectType",
  o."OptFullCode" AS "OptFullCode",
  CASE WHEN o."Dept" IS NOT NULL THEN d."FullDeptId"
       WHEN o."User" IS NOT NULL THEN ud."FullDeptId"
       WHEN o."Role" IS NOT NULL THEN ro."FullGroupId"
       WHEN o."RoleGroup" IS NOT NULL THEN rg."FullRoleGroupId" END AS "ObjectFullCode",
  o."RuleId" AS "RuleId",
  CASE o."OptType" WHEN 1 THEN f."ModuleCode"
                   WHEN 2 THEN NULLIF(RTRIM(RTRIM(g."Code", REPLACE(g."Code", '.', '')), '.'), '')
                   WHEN 8 THEN o."OptFullCode"
                   WHEN 16 THEN ft."ModuleCode" END AS "ModuleCode"
FROM "OptRule" o
LEFT JOIN "Functions" f ON f."FunctionId" = o."Functions"
LEFT JOIN "FnGroup" g ON g."Id" = o."FnGroup"
LEFT JOIN "FnTemplate" ft ON o."OptType" = 16 AND ft."Id" = o."Template"
LEFT JOIN "UserRel" ur ON ur."UserRelId" = (SELECT MIN(x."UserRelId") FROM "UserRel" x WHERE x."UserId" = o."User")
LEFT JOIN "Dept" ud ON ud."DeptId" = ur."DeptId"
LEFT JOIN "Dept" d ON d."DeptId" = o."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = o."Role"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = o."RoleGroup";

-- VALRELIO.Auth.Biz.Fn.Per.DelByOguQuery: the rules that OptRuleService.ClearByOgu deletes (it reads this
-- view with no filter): rules whose holder row is gone from the Org tables, or whose holder has a State
-- other than 0 (normal).
CREATE VIEW IF NOT EXISTS "DelByOguQuery" AS
SELECT
  o."RuleId" AS "RuleId",
  d."State" AS "Dept_State",
  ro."State" AS "Role_State",
  rg."State" AS "RoleGroup_State",
  u."State" AS "User_State"
FROM "OptRule" o
LEFT JOIN "Dept" d ON d."DeptId" = o."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = o."Role"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = o."RoleGroup"
LEFT JOIN "User" u ON u."UserId" = o."User"
WHERE (o."Dept" IS NOT NULL AND (d."DeptId" IS NULL OR d."State" <> '0'))
   OR (o."Role" IS NOT NULL AND (ro."RoleId" IS NULL OR ro."State" <> '0'))
   OR (o."RoleGroup" IS NOT NULL AND (rg."RoleGroupId" IS NULL OR rg."State" <> '0'))
   OR (o."User" IS NOT NULL AND (u."UserId" IS NULL OR u."State" <> '0'));

-- VALRELIO.Auth.Biz.Fn.FunctionsQuery: functions with their resource, label and group.
CREATE VIEW IF NOT EXISTS "FunctionsQuery" AS
SELECT
  f."FunctionId" AS "FunctionId",
  f."DisplayName" AS "DisplayName",
  f."FullCode" AS "FullCode",
  f."ModuleCode" AS "ModuleCode",
  f."IsBuildIn" AS "IsBuildIn",
  f."Resource" AS "ResourceId",
  r."Name" AS "ResourceName",
  r."AdapterType" AS "ResourceAdapterType",
  r."AdapterName" AS "ResourceAdapterName",
  r."IsBuildin" AS "ResourceIsBuildin",
  f."LastModifyTime" AS "LastModifyTime",
  f."Label" AS "Label_LabelId",
  l."LabelName" AS "Label_LabelName",
  f."FnGroup" AS "FnGroup",
  g."Name" AS "FnGroup_Name",
  g."Code" AS "FnGroup_Code"
FROM "Functions" f
LEFT JOIN "DataResource" r ON r."ResourceId" = f."Resource"
LEFT JOIN "Label" l ON l."LabelId" = f."Label"
LEFT JOIN "FnGroup" g ON g."Id" = f."FnGroup";

-- VALRELIO.Auth.Biz.DispenseQuery: one row per sub-admin rule with its holder (DispenseRule.User holds a
-- UserId). User_Dept_*: the dept of the first UserRel of the user (lowest UserRelId). HasOrgRange/HasModuleRange:
-- the rule has DispenseObject/DispenseOpt rows.
CREATE VIEW IF NOT EXISTS "DispenseQuery" AS
SELECT
  r."DispenseRuleId" AS "DispenseRuleId",
  EXISTS (SELECT 1 FROM "DispenseObject" x WHERE x."DispenseRule" = r."DispenseRuleId") AS "HasOrgRange",
  EXISTS (SELECT 1 FROM "DispenseOpt" x WHERE x."DispenseRule" = r."DispenseRuleId") AS "HasModuleRange",
  r."DisOptAll" AS "DisOptAll",
  r."DisObjectAll" AS "DisObjectAll",
  r."Dept" AS "Dept_DeptId",
  d."Name" AS "Dept_Name",
  d."FullDeptId" AS "Dept_FullDeptId",
  d."FullDeptName" AS "Dept_FullDeptName",
  d."State" AS "Dept_State",
  r."Role" AS "Role_RoleId",
  ro."Name" AS "Role_Name",
  ro."State" AS "Role_State",
  ro."FullGroupId" AS "Role_FullGroupId",
  CASE WHEN r."Dept" IS NOT NULL THEN d."Code"
       WHEN r."User" IS NOT NULL THEN u."Code"
       WHEN r."Role" IS NOT NULL THEN ro."Code"
       WHEN r."RoleGroup" IS NOT NULL THEN rg."Code" END AS "DisObjectCode",
  rog."FullRoleGroupId" AS "Role_FullRoleGroupId",
  rog."Name" AS "Role_RoleGroup_Name",
  r."RoleGroup" AS "RoleGroup_RoleGroupId",
  rg."Name" AS "RoleGroup_Name",
  rg."FullRoleGroupId" AS "RoleGroup_FullRoleGroupId",
  rg."State" AS "RoleGroup_State",
  rgp."Name" AS "ParentRoleGroup_Name",
  d."NodeType" AS "Dept_NodeType",
  u."Sex" AS "OrgUser_Sex",
  r."User" AS "User_UserId",
  u."Name" AS "User_Name",
  u."State" AS "User_State",
  ud."FullDeptId" AS "User_Dept_FullDeptId",
  ud."FullDeptName" AS "User_Dept_FullDeptName",
  ud."State" AS "User_Dept_State",
  ud."DeptId" AS "User_Dept_DeptId",
  ud."Name" AS "User_Dept_Name"
FROM "DispenseRule" r
LEFT JOIN "Dept" d ON d."DeptId" = r."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = r."Role"
LEFT JOIN "RoleGroup" rog ON rog."RoleGroupId" = ro."RoleGroupId"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = r."RoleGroup"
LEFT JOIN "RoleGroup" rgp ON rgp."RoleGroupId" = rg."ParentRoleGroupId"
LEFT JOIN "User" u ON u."UserId" = r."User"
LEFT JOIN "UserRel" ur ON ur."UserRelId" = (SELECT MIN(x."UserRelId") FROM "UserRel" x WHERE x."UserId" = r."User")
LEFT JOIN "Dept" ud ON ud."DeptId" = ur."DeptId";

-- VALRELIO.Auth.Biz.DispenseMiniQuery: sub-admin rule with the id, path (OrgUnit.FullId style), name and
-- state of its holder only (DispenseRuleService.MapItems reads the kind of holder from the name that is set).
CREATE VIEW IF NOT EXISTS "DispenseMiniQuery" AS
SELECT
  r."DispenseRuleId" AS "DispenseRuleId",
  EXISTS (SELECT 1 FROM "DispenseObject" x WHERE x."DispenseRule" = r."DispenseRuleId") AS "HasOrgRange",
  EXISTS (SELECT 1 FROM "DispenseOpt" x WHERE x."DispenseRule" = r."DispenseRuleId") AS "HasModuleRange",
  r."DisOptAll" AS "DisOptAll",
  r."DisObjectAll" AS "DisObjectAll",
  COALESCE(r."User", r."Role", r."RoleGroup", r."Dept") AS "OrgID",
  CASE WHEN r."User" IS NOT NULL THEN ud."FullDeptId"
       WHEN r."Role" IS NOT NULL THEN ro."FullGroupId"
       WHEN r."RoleGroup" IS NOT NULL THEN rg."FullRoleGroupId"
       WHEN r."Dept" IS NOT NULL THEN d."FullDeptId" END AS "OrgFullCode",
  d."State" AS "D_State",
  ro."State" AS "R_State",
  rg."State" AS "RG_State",
  u."State" AS "OU_State",
  d."Name" AS "D_Name",
  ro."Name" AS "R_Name",
  rg."Name" AS "RG_Name",
  u."Name" AS "OU_Name"
FROM "DispenseRule" r
LEFT JOIN "Dept" d ON d."DeptId" = r."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = r."Role"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = r."RoleGroup"
LEFT JOIN "User" u ON u."UserId" = r."User"
LEFT JOIN "UserRel" ur ON ur."UserRelId" = (SELECT MIN(x."UserRelId") FROM "UserRel" x WHERE x."UserId" = r."User")
LEFT JOIN "Dept" ud ON ud."DeptId" = ur."DeptId";

-- VALRELIO.Auth.Biz.Res.Per.ResourceRuleMinQuery: identity columns of every resource rule.
CREATE VIEW IF NOT EXISTS "ResourceRuleMinQuery" AS
SELECT rr."ResouceRuleId" AS "ResouceRuleId", rr."ObjectId" AS "ObjectId", rr."ObjectType" AS "ObjectType",
       rr."ResType" AS "ResType", rr."ResFullCode" AS "ResFullCode"
FROM "ResourceRule" rr;

-- VALRELIO.Auth.Biz.Res.Per.ResRuleQuery: resource rule with holder and resource. ResourceRule.UserRel holds a
-- UserRelId (ResourceRuleService: new UserRel { UserRelId = ObjectId }), reached on to its user and dept.
CREATE VIEW IF NOT EXISTS "ResRuleQuery" AS
SELECT
  rr."ResouceRuleId" AS "ResouceRuleId",
  rr."ObjectId" AS "ObjectId",
  rr."ObjectType" AS "ObjectType",
  rr."IsAll" AS "IsAll",
  rr."Inherit" AS "Inherit",
  rr."Suspend" AS "Suspend",
  rr."IsDefault" AS "IsDefault",
  rr."Resource" AS "Resource_ResourceId",
  r."Name" AS "Resource_Name",
  r."AdapterType" AS "Resource_AdapterType",
  r."AdapterName" AS "Resource_AdapterName",
  r."IsBuildin" AS "Resource_IsBuildin",
  r."FullCode" AS "Resource_FullCode",
  rr."UserRel" AS "UserRel_UserRelId",
  rr."Dept" AS "Dept_DeptId",
  d."Name" AS "Dept_Name",
  rr."Role" AS "Role_RoleId",
  ro."Name" AS "Role_Name",
  rr."RoleGroup" AS "RoleGroup_RoleGroupId",
  rg."Name" AS "RoleGroup_Name",
  ur."UserId" AS "UserRel_OrgUser_UserId",
  u."Name" AS "UserRel_OrgUser_Name",
  CASE WHEN rr."Dept" IS NOT NULL THEN d."Name"
       WHEN rr."UserRel" IS NOT NULL THEN u."Name"
       WHEN rr."Role" IS NOT NULL THEN ro."Name"
       WHEN rr."RoleGroup" IS NOT NULL THEN rg."Name" END AS "ObjName",
  ud."FullDeptId" AS "FullDeptId",
  d."FullDeptId" AS "Dept_FullDeptId",
  ro."FullGroupId" AS "Role_FullGroupId",
  rg."FullRoleGroupId" AS "RoleGroup_FullRoleGroupId",
  rr."LastModifyTime" AS "LastModifyTime",
  ro."FullGroupId" AS "FullRoleGroupId",
  rr."Status" AS "Status",
  rr."Label" AS "Label"
FROM "ResourceRule" rr
LEFT JOIN "DataResource" r ON r."ResourceId" = rr."Resource"
LEFT JOIN "UserRel" ur ON ur."UserRelId" = rr."UserRel"
LEFT JOIN "User" u ON u."UserId" = ur."UserId"
LEFT JOIN "Dept" ud ON ud."DeptId" = ur."DeptId"
LEFT JOIN "Dept" d ON d."DeptId" = rr."Dept"
LEFT JOIN "Role" ro ON ro."RoleId" = rr."Role"
LEFT JOIN "RoleGroup" rg ON rg."RoleGroupId" = rr."RoleGroup";

-- VALRELIO.Auth.Biz.Res.Tpl.TemplateQuery: resource templates with their resource.
CREATE VIEW IF NOT EXISTS "TemplateQuery" AS
SELECT
  t."TemplateId" AS "TemplateId",
  t."TemplateName" AS "TemplateName",
  t."IsBuildIn" AS "IsBuildIn",
  t."LastModifyTime" AS "LastModifyTime",
  t."FullCode" AS "FullCode",
  t."Code" AS "Code",
  t."ModuleCode" AS "ModuleCode",
  t."IsAll" AS "IsAll",
  t."Status" AS "Status",
  t."Inherit" AS "Inherit",
  t."Suspend" AS "Suspend",
  t."InstanceSelectable" AS "InstanceSelectable",
  t."ColumnsSelectable" AS "ColumnsSelectable",
  t."ConditionSelectable" AS "ConditionSelectable",
  r."Name" AS "Resource_Name",
  r."AdapterType" AS "Resource_AdapterType",
  r."AdapterName" AS "Resource_AdapterName",
  t."Resource" AS "Resource_ResourceId"
FROM "Template" t
LEFT JOIN "DataResource" r ON r."ResourceId" = t."Resource";
