using System;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Core.Loaders;
//#CodeGenStart

using Identifiable=System.String;
using DispenseRuleEntity=VALRELIO.Auth.Biz.Entities.DispenseRule;

using RepError=VALRELIO.Runtime.Common.ReportableError;

using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Org.Entities;



namespace VALRELIO.Auth.Biz.Services
{
[Version("1.0.0.0")]
[GeneratedAttribute()]
public abstract class AbstractDispenseRuleService : BaseEntityService<long, DispenseRuleEntity>, IDispenseRuleService

{
    protected const string METADATA_NAME = "VALRELIO.Auth.Biz.DispenseRule";

    protected AbstractDispenseRuleService(string entityName) : base(entityName)
    {
    }


    [GeneratedAttribute()]
    IPagedList IDispenseRuleService.GetPageListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize , bool NeedCount)
            	{
		        // Arguments pass through unchanged; any paging or counting rule lives in the
		        // subclass override.
		        var ret = GetPageListByPoco( Condition, PageIndex, PageSize , NeedCount);
			return ret;
		        }


    [GeneratedAttribute()]
    abstract protected IPagedList GetPageListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize , bool NeedCount); 
    [GeneratedAttribute()]
    bool IDispenseRuleService.BatchDelete(long[] ID)
            	{
		        // Whatever the override returns, including for a null or empty ID array, reaches
		        // the caller unchanged.
		        var ret = BatchDelete( ID);
			return ret;
		        }


    
    [GeneratedAttribute()]
    abstract protected bool BatchDelete(long[] ID); 
    
    
    [GeneratedAttribute()]
    long[] IDispenseRuleService.RegDispense(VALRELIO.Auth.Biz.Entities.DispenseRule[] rules)
            	{
		        // Returns the override's long[] as is; no per-rule pairing with the input is
		        // checked here.
		        var ret = RegDispense( rules);
			return ret;
		        }


    
    [GeneratedAttribute()]
    abstract protected long[] RegDispense(VALRELIO.Auth.Biz.Entities.DispenseRule[] rules); 
    
    
    [GeneratedAttribute()]
    long[] IDispenseRuleService.SetDispenseRange(VALRELIO.Auth.Biz.Entities.SetDispenseCmdData CmdParams)
            	{
		        var ret = SetDispenseRange( CmdParams);
			return ret;
		        }


    
    [GeneratedAttribute()]
    abstract protected long[] SetDispenseRange(VALRELIO.Auth.Biz.Entities.SetDispenseCmdData CmdParams); 
    
    
    [GeneratedAttribute()]
    VALRELIO.Auth.Biz.Entities.DispenseRange IDispenseRuleService.GetCurrentDispense()
            	{
		        var ret = GetCurrentDispense( );
			return ret;
		        }


    
    [GeneratedAttribute()]
    abstract protected VALRELIO.Auth.Biz.Entities.DispenseRange GetCurrentDispense(); 
    
    
    [GeneratedAttribute()]
    VALRELIO.Org.Entities.OrgUnit[] IDispenseRuleService.GetCurrentDispenseOrgUnits(VALRELIO.Org.Entities.OrgUnit[] objs)
            	{
		        // Passes objs straight through; the returned array comes entirely from the
		        // subclass override.
		        var ret = GetCurrentDispenseOrgUnits( objs);
			return ret;
		        }


    
    [GeneratedAttribute()]
    abstract protected VALRELIO.Org.Entities.OrgUnit[] GetCurrentDispenseOrgUnits(VALRELIO.Org.Entities.OrgUnit[] objs); 
    
    
    [GeneratedAttribute()]
    bool IDispenseRuleService.IsDeipenseAdmin()
            	{
		        var ret = IsDeipenseAdmin( );
			return ret;
		        }


    [GeneratedAttribute()]
    abstract protected bool IsDeipenseAdmin(); 


}


}

//#CodeGenEnd
