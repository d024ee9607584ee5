using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using Entities = VALRELIO.Auth.Biz.Entities;

namespace VALRELIO.Auth.Biz.Services
{
	/// <summary>
	/// Auto-Generated Base Entity Service for [Entity:Label].
	/// </summary>
	[Version("1.0.0.0")]
	[Generated]
	public abstract class AbstractLabelService : BaseEntityService<System.Int64, Entities.Label> , ILabelService
	{
		/// <summary>
		/// The entity name 'VALRELIO.Auth.Biz.Label'
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Label";

		/// <summary>
		/// Each concrete label service supplies the list; the explicit interface member below only
		/// forwards to it, so callers through ILabelService reach the override.
		/// </summary>
		[Generated]
		protected abstract Entities.Label[] GetList();

		[Generated]
		Entities.Label[] ILabelService.GetList()
		{
			return GetList();
		}
		/// <summary>
		/// Service Layer Constructor.
		/// </summary>
		protected AbstractLabelService(string entityName) : base (entityName)
		{
		}
	}
}
