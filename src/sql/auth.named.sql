-- VALRELIO.Auth.Biz named SQL statements (SQLite). A statement runs from its "-- name:" line to the next one.
-- Parameters are bound by name (at-sign + name). The Filter placeholder (Filter in braces) is replaced by the
-- GSQL text of Condition.ToGSQLString over the columns of the OptRuleQuery view (a boolean SQL expression,
-- never empty).

-- name: VALRELIO.Auth.Biz.Fn.Per.FnPerNamedSql.GetPagedList
/* One page of OptRuleQuery rule ids, by RuleId. PageIndex is 1-based. PageIndex < 1 or PageSize < 1 gives all rows. */
SELECT q."RuleId" AS F_RULE_ID
FROM "OptRuleQuery" q
WHERE ({Filter})
ORDER BY q."RuleId"
LIMIT CASE WHEN @PageIndex < 1 OR @PageSize < 1 THEN -1 ELSE @PageSize END
OFFSET CASE WHEN @PageIndex < 1 OR @PageSize < 1 THEN 0 ELSE (@PageIndex - 1) * @PageSize END

-- name: VALRELIO.Auth.Biz.Fn.Per.FnPerNamedSql.GetPagedListCount
/* Number of OptRuleQuery rows that match the filter. */
SELECT COUNT(*)
FROM "OptRuleQuery" q
WHERE ({Filter})

-- name: VALRELIO.Auth.Biz.Fn.FunctionSql.GetReleVantFunctions
/* The functions whose FunctionId is in ids, a comma-separated id list (e.g. 1,2,3 - quotes, spaces and a trailing comma are ignored). */
SELECT f."FunctionId" AS F_FUNCTION_ID, f."FullCode" AS F_FULL_CODE, f."DisplayName" AS F_DISPLAY_NAME
FROM "Functions" f
WHERE ',' || REPLACE(REPLACE(@ids, '''', ''), ' ', '') || ',' LIKE '%,' || f."FunctionId" || ',%'
ORDER BY f."FullCode", f."FunctionId"

-- name: VALRELIO.Auth.Biz.DispenseNameSql.GetCurrentDispense
/* Sub-admin rules held by user UserID directly, or by one of the user depts (UserRel), roles (RoleCacheUser) or the role groups of those roles. */
SELECT DISTINCT r."DispenseRuleId" AS F_DISPENSE_RULE_ID
FROM "DispenseRule" r
WHERE r."User" = @UserID
   OR r."Dept" IN (SELECT ur."DeptId" FROM "UserRel" ur WHERE ur."UserId" = @UserID)
   OR r."Role" IN (SELECT rc."RoleId" FROM "RoleCacheUser" rc WHERE rc."UserId" = @UserID)
   OR r."RoleGroup" IN (SELECT ro."RoleGroupId" FROM "RoleCacheUser" rc JOIN "Role" ro ON ro."RoleId" = rc."RoleId" WHERE rc."UserId" = @UserID)
ORDER BY r."DispenseRuleId"

-- name: VALRELIO.Auth.Biz.DispenseNameSql.GetCurrentInherit
/* Sub-admin rules that user UserID inherits: held by an ancestor dept of one of the user depts, or by an ancestor role group of the group of one of the user roles (paths "1/3/7"). */
SELECT DISTINCT r."DispenseRuleId" AS F_DISPENSE_RULE_ID
FROM "DispenseRule" r
WHERE r."Dept" IN (SELECT a."DeptId" FROM "UserRel" ur
                     JOIN "Dept" d ON d."DeptId" = ur."DeptId"
                     JOIN "Dept" a ON d."FullDeptId" LIKE a."FullDeptId" || '/%'
                   WHERE ur."UserId" = @UserID)
   OR r."RoleGroup" IN (SELECT a."RoleGroupId" FROM "RoleCacheUser" rc
                          JOIN "Role" ro ON ro."RoleId" = rc."RoleId"
                          JOIN "RoleGroup" a ON ro."FullGroupId" LIKE a."FullRoleGroupId" || '/%'
                        WHERE rc."UserId" = @UserID)
ORDER BY r."DispenseRuleId"
