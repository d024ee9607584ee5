/*
 * Domain exception for the auth module. It forwards an error code and format arguments to
 * VALRELIOBizException and supplies the code prefix, resource name and assembly name through
 * overrides. The codes are the public static strings below, each shaped as a six-digit number, a
 * dollar sign and a name.
 */
using VALRELIO.Runtime.Common;
using System;


namespace VALRELIO.Auth.Biz.BizException
{
  public class AuthBizException : VALRELIOBizException
  {
    public AuthBizException(string errorCode, params object[] parameters) : base(errorCode, parameters) { }

    public AuthBizException(Exception innerException, string errorCode, params object[] parameters)
      : base(innerException, errorCode, parameters)
    {
    }

    /// <summary>
    /// These backing fields are static, so every instance shares the values that the overrides
    /// return.
    /// </summary>
    private static string _errorCodePrefix = "Auth";

    private static string _resourceName = "AuthExceptionResource";

    private static string _assemblyName = "VALRELIO.Auth.Biz";

    protected override string ErrorCodePrefix
    {
      get { return _errorCodePrefix; }
    }

    public override string AssemblyName
    {
      get
      {
        return _assemblyName;
      }
      // The setter writes the static field, so a set on one instance changes the value that every
      // later instance reports.
      set
      {
        _assemblyName = value;
      }
    }

    public override string ResourceName
    {
      get
      {
        return _resourceName;
      }
      set
      {
        _resourceName = value;
      }
    }

    public static string DITTO_TEMPLATE_NAME = "000001$DittoTemplateName";

    public static string IDENTICALLY_RESOURCE_REQUIRE = "000002$IdenticallyResourceRequire";

    public static string DITTO_FULLCODE = "000003$DittoFullCode";

    public static string NULL_SERVICE = "000004$NullService";

    public static string INVALID_PARAMS = "000005$InvalidParams";

    public static string REG_OPT_RULE_FAIL = "000006$RegOptRuleFail";

    public static string OPT_RULE_ACCREDIT_FAIL = "000007$OptRuleAccreditFail";

    public static string PERMISSION_DENIED = "000008$PermissionDenied";

    public static string IS_DEFAULT_TEMPLATE = "000009$IsDefaultTemplate";
  }
}
