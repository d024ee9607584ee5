-- Stand-in of the VALRELIO platform (stubs/): Org tables and views, module tree. Idempotent.
-- States: '0' valid, '1' disabled. Full paths: ids from the root down to the node, six digits each, joined by '/'.
-- Users, departments, roles and role groups take their ids from the one sequence OrgId.

CREATE TABLE IF NOT EXISTS "OrgId"("Id" INTEGER PRIMARY KEY AUTOINCREMENT);

CREATE TABLE IF NOT EXISTS "User"(
    "UserId" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Code" TEXT,
    "Sex" TEXT,
    "State" TEXT
);

CREATE TABLE IF NOT EXISTS "Dept"(
    "DeptId" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Code" TEXT,
    "ParentDeptId" INTEGER,
    "FullDeptId" TEXT,
    "FullDeptName" TEXT,
    "NodeType" TEXT,
    "State" TEXT
);

CREATE TABLE IF NOT EXISTS "UserRel"(
    "UserRelId" INTEGER PRIMARY KEY,
    "UserId" INTEGER,
    "DeptId" INTEGER,
    "State" TEXT
);

CREATE TABLE IF NOT EXISTS "RoleGroup"(
    "RoleGroupId" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Code" TEXT,
    "ParentRoleGroupId" INTEGER,
    "FullRoleGroupId" TEXT,
    "State" TEXT
);

CREATE TABLE IF NOT EXISTS "Role"(
    "RoleId" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Code" TEXT,
    "RoleGroupId" INTEGER,
    "FullGroupId" TEXT,
    "State" TEXT
);

CREATE TABLE IF NOT EXISTS "RoleCacheUser"(
    "Id" INTEGER PRIMARY KEY,
    "RoleId" INTEGER,
    "UserId" INTEGER
);

CREATE TABLE IF NOT EXISTS "ModuleTree"(
    "ID" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Code" TEXT,
    "FullCode" TEXT,
    "ParentId" INTEGER,
    "IsBizComponent" INTEGER,
    "Scope" TEXT
);

CREATE INDEX IF NOT EXISTS "IX_UserRel_UserId" ON "UserRel"("UserId");
CREATE INDEX IF NOT EXISTS "IX_UserRel_DeptId" ON "UserRel"("DeptId");
CREATE INDEX IF NOT EXISTS "IX_RoleCacheUser_UserId" ON "RoleCacheUser"("UserId");
CREATE INDEX IF NOT EXISTS "IX_ModuleTree_FullCode" ON "ModuleTree"("FullCode");

-- UserState = the user's State, State = the relation's State.
CREATE VIEW IF NOT EXISTS "UserRelQuery" AS
SELECT r."UserRelId" AS "UserRelId", r."UserId" AS "UserId", r."DeptId" AS "DeptId",
       d."ParentDeptId" AS "ParentDeptId", d."FullDeptId" AS "FullDeptId", d."FullDeptName" AS "FullDeptName",
       u."Name" AS "UserName", u."Code" AS "UserCode", u."State" AS "UserState", r."State" AS "State"
FROM "UserRel" r
JOIN "User" u ON u."UserId" = r."UserId"
LEFT JOIN "Dept" d ON d."DeptId" = r."DeptId";

CREATE VIEW IF NOT EXISTS "DeptQuery" AS
SELECT d."DeptId" AS "DeptId", d."Name" AS "Name", d."Code" AS "Code", d."ParentDeptId" AS "ParentDeptId",
       d."FullDeptId" AS "FullDeptId", d."FullDeptName" AS "FullDeptName", d."NodeType" AS "NodeType", d."State" AS "State"
FROM "Dept" d;

-- FullRoleGroupId = the role's FullGroupId (path of its group).
CREATE VIEW IF NOT EXISTS "RoleQuery" AS
SELECT r."RoleId" AS "RoleId", r."Name" AS "Name", r."Code" AS "Code", r."RoleGroupId" AS "RoleGroupId",
       r."FullGroupId" AS "FullRoleGroupId", r."State" AS "State"
FROM "Role" r;

CREATE VIEW IF NOT EXISTS "RoleGroupQuery" AS
SELECT g."RoleGroupId" AS "RoleGroupId", g."Name" AS "Name", g."Code" AS "Code", g."ParentRoleGroupId" AS "ParentRoleGroupId",
       g."FullRoleGroupId" AS "FullRoleGroupId", g."State" AS "State"
FROM "RoleGroup" g;

-- State = the role's State.
CREATE VIEW IF NOT EXISTS "RoleCacheUserQuery" AS
SELECT c."Id" AS "Id", c."UserId" AS "UserId", c."RoleId" AS "RoleId", r."Name" AS "RoleName",
       r."RoleGroupId" AS "RoleGroupId", r."FullGroupId" AS "FullRoleGroupId", r."State" AS "State"
FROM "RoleCacheUser" c
JOIN "Role" r ON r."RoleId" = c."RoleId";
