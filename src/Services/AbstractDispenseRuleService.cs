/*
 * Provides the base for a dispense-rule service: an abstract entity service over DispenseRule
 * entities keyed by long, implementing IDispenseRuleService. Each interface member is implemented
 * explicitly and only forwards its arguments to a protected abstract method with the same name and
 * parameters. Callers reach the logic through the interface, while a concrete subclass supplies
 * every body and passes an entity name up through the protected constructor.
 */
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
/// <summary>
/// Explicit interface members can't be overridden, so a subclass changes behaviour only through the
/// protected abstract counterparts.
/// </summary>
[Version("1.0.0.0")]
[GeneratedAttribute()]
public abstract class AbstractDispenseRuleService : BaseEntityService<long, DispenseRuleEntity>, IDispenseRuleService

{
    protected const string METADATA_NAME = "VALRELIO.Auth.Biz.DispenseRule";

    /// <summary>
    /// The entity name goes straight to BaseEntityService without any check here.
    /// </summary>
    protected AbstractDispenseRuleService(string entityName) : base(entityName)
    {
    }


    [GeneratedAttribute()]
    IPagedList IDispenseRuleService.GetPageListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize , bool NeedCount)
            	{
			// Page index, page size and NeedCount pass through unchanged; any range checks belong
			// to the subclass.
			return GetPageListByPoco( Condition, PageIndex, PageSize , NeedCount);
		        }


    [GeneratedAttribute()]
    abstract protected IPagedList GetPageListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize , bool NeedCount); 
    [GeneratedAttribute()]
    bool IDispenseRuleService.BatchDelete(long[] ID)
            	{
			return BatchDelete( ID);
		        }


    
    [GeneratedAttribute()]
    abstract protected bool BatchDelete(long[] ID); 
    
    
    [GeneratedAttribute()]
    long[] IDispenseRuleService.RegDispense(VALRELIO.Auth.Biz.Entities.DispenseRule[] rules)
            	{
			// The returned id array is whatever the subclass builds; nothing here ties its length
			// to the rules array.
			return RegDispense( rules);
		        }


    
    [GeneratedAttribute()]
    abstract protected long[] RegDispense(VALRELIO.Auth.Biz.Entities.DispenseRule[] rules); 
    
    
    [GeneratedAttribute()]
    long[] IDispenseRuleService.SetDispenseRange(VALRELIO.Auth.Biz.Entities.SetDispenseCmdData CmdParams)
            	{
			return SetDispenseRange( CmdParams);
		        }


    
    [GeneratedAttribute()]
    abstract protected long[] SetDispenseRange(VALRELIO.Auth.Biz.Entities.SetDispenseCmdData CmdParams); 
    
    
    [GeneratedAttribute()]
    VALRELIO.Auth.Biz.Entities.DispenseRange IDispenseRuleService.GetCurrentDispense()
            	{
			return GetCurrentDispense( );
		        }


    
    [GeneratedAttribute()]
    abstract protected VALRELIO.Auth.Biz.Entities.DispenseRange GetCurrentDispense(); 
    
    
    [GeneratedAttribute()]
    VALRELIO.Org.Entities.OrgUnit[] IDispenseRuleService.GetCurrentDispenseOrgUnits(VALRELIO.Org.Entities.OrgUnit[] objs)
            	{
			return GetCurrentDispenseOrgUnits( objs);
		        }


    
    [GeneratedAttribute()]
    abstract protected VALRELIO.Org.Entities.OrgUnit[] GetCurrentDispenseOrgUnits(VALRELIO.Org.Entities.OrgUnit[] objs); 
    
    
    [GeneratedAttribute()]
    bool IDispenseRuleService.IsDeipenseAdmin()
            	{
			// The name here must match the abstract method below; renaming one without the other
			// fails to compile.
			return IsDeipenseAdmin( );
		        }


    [GeneratedAttribute()]
    abstract protected bool IsDeipenseAdmin(); 


}


}

//#CodeGenEnd
