/*
 * Each entity service here is split into an abstract class and a concrete class. The abstract
 * class implements the service interface explicitly and forwards every call to a protected
 * abstract method, which the concrete class overrides. Calls made through
 * ICommonlyUsedUserChangeService or ICommonlyUsedUserGroupChangeService therefore land in the
 * concrete overrides. Those overrides query change records that match a user ID and an app ID and
 * render them as an XML string. The group service exposes six operations through the same
 * forwarding pattern.
 */
using System.Collections.Generic;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Org.CommonlyUsedUser.Entities;
using VALRELIO.Runtime.Biz.Query;

namespace VALRELIO.Org.CommonlyUsedUser.Services
{
	[GeneratedAttribute]
	[VersionAttribute("1.0.0.0")]
	public abstract class AbstractCommonlyUsedUserChangeService
		: BaseEntityService<long, CommonlyUsedUserChange>
		, ICommonlyUsedUserChangeService
	
	{

		protected AbstractCommonlyUsedUserChangeService(string entityName)
			: base(entityName){}

		/// <summary>
		/// The concrete service's parameterless constructor passes this to the base class, binding
		/// the service to the same metadata name as the CommonlyUsedUserChange entity.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserChange";

		[GeneratedAttribute]
		protected abstract string GetGroupUsrChg(long userId,string appId);

		/// <summary>
		/// Callers holding the interface reach the protected abstract method through this bridge,
		/// so subclasses change behavior only by overriding GetGroupUsrChg.
		/// </summary>
		[GeneratedAttribute]
		string ICommonlyUsedUserChangeService.GetGroupUsrChg(long userId,string appId)
		{
			string _result = GetGroupUsrChg( userId,appId);
			return _result;
		}

	}

}
namespace VALRELIO.Org.CommonlyUsedUser.Services
{

	[BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserChange", MetadataRuntimeType.Service)]
	public class CommonlyUsedUserChangeService
		: AbstractCommonlyUsedUserChangeService
	{

        public CommonlyUsedUserChangeService()
            : base(METADATA_NAME)
        { }

		protected CommonlyUsedUserChangeService(string entityName):base(entityName)
		{ }

		[GeneratedAttribute]
		protected override string GetGroupUsrChg(long userId,string appId)
		{
		    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
		    IList<VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserChange> listCommonlyUsedUserChange = null;
            // The two conditions are joined with &, so a row must match both. For example, with
            // userId 7 and appId "A", only rows whose UserId is 7 and whose AppId is "A" are
            // returned.
            Criteria criteria = new Criteria().SetFilter(Filter.Equal(VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserChange.P_UserId, userId)
            & Filter.Equal(VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserChange.P_AppId, appId));
            listCommonlyUsedUserChange = this.GetEntityList(criteria);
            // When no rows match, nothing is appended and the method returns an empty string, not
            // an XML document with an empty GINFO element.
            if (listCommonlyUsedUserChange.Count > 0)
            {
                strBuilder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                strBuilder.Append("<GINFO>");
                foreach (VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserChange item in listCommonlyUsedUserChange)
                {
                    // AppID is filled from the appId argument rather than from the row. For
                    // example, one row with UserId 7 and ChgId 3 under appId "A" yields <GROUP
                    // UserID="7" AppID="A" chg="3"/>.
                    strBuilder.Append("<GROUP UserID=\"" + item.UserId + "\" AppID=\"" + appId + "\" chg=\"" + item.ChgId + "\"/>");
                }
                strBuilder.Append("</GINFO>");
            }
            return strBuilder.ToString();
		}

	}

}
namespace VALRELIO.Org.CommonlyUsedUser.Services {

	[GeneratedAttribute]
	[VersionAttribute("1.0.0.0")]
	public abstract class AbstractCommonlyUsedUserGroupChangeService
		: BaseEntityService<long, CommonlyUsedUserGroupChange>
		, ICommonlyUsedUserGroupChangeService

	{

		protected AbstractCommonlyUsedUserGroupChangeService(string entityName)
			: base(entityName){}

		/// <summary>
		/// The concrete service's parameterless constructor passes this to the base class; it
		/// equals the CommonlyUsedUserGroupChange entity's METADATA_NAME.
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroupChange";

		[GeneratedAttribute]
		protected abstract string GetGroupChg(long userId,string appId);

		/// <summary>
		/// Forwards interface calls unchanged to the protected override, with no checks of its own.
		/// </summary>
		[GeneratedAttribute]
		string ICommonlyUsedUserGroupChangeService.GetGroupChg(long userId,string appId)
		{
			string _result = GetGroupChg( userId,appId);
			return _result;
		}

	}

}
namespace VALRELIO.Org.CommonlyUsedUser.Services
{

	[BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroupChange", MetadataRuntimeType.Service)]
	public class CommonlyUsedUserGroupChangeService
		: AbstractCommonlyUsedUserGroupChangeService
	{
        public CommonlyUsedUserGroupChangeService()
            : base(METADATA_NAME)
        { }

		protected CommonlyUsedUserGroupChangeService(string entityName):base(entityName)
		{ }

		[GeneratedAttribute]
		protected override string GetGroupChg(long userId,string appId)
		{
            Criteria criteria = new Criteria().SetFilter(Filter.Equal(VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroupChange.P_UserId, userId)
                & Filter.Equal(VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroupChange.P_AppId, appId));
            // The query goes through the service obtained from ServiceFactory rather than through
            // this instance, so it runs on whichever implementation the factory returns for the
            // interface.
            ICommonlyUsedUserGroupChangeService commonlyUsedUserGroupChangeService = VALRELIO.Runtime.Biz.Service.ServiceFactory.GetService<VALRELIO.Org.CommonlyUsedUser.Services.ICommonlyUsedUserGroupChangeService>();
            IList<VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroupChange> listCommonlyUsedUserGroupChange = commonlyUsedUserGroupChangeService.GetEntityList(criteria);
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // When no rows match, the method returns an empty string, as GetGroupUsrChg does.
            if (listCommonlyUsedUserGroupChange.Count > 0)
            {
                result.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                result.Append("<GINFO>");
                foreach (VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroupChange item in listCommonlyUsedUserGroupChange)
                {
                    // Unlike GetGroupUsrChg, AppID here is taken from each row's AppId rather than
                    // from the argument.
                    result.Append("<GROUP UserID=\"" + item.UserId + "\" AppID=\"" + item.AppId + "\" chg=\"" + item.ChgId + "\"/>");
                }
                result.Append("</GINFO>");
            }
            return result.ToString();
		}

	}

}
namespace VALRELIO.Org.CommonlyUsedUser.Services {

	[GeneratedAttribute]
	[VersionAttribute("1.0.0.0")]
	public abstract class AbstractCommonlyUsedUserGroupService
		: BaseEntityService<long, CommonlyUsedUserGroup>
		, ICommonlyUsedUserGroupService

	{

		protected AbstractCommonlyUsedUserGroupService(string entityName)
			: base(entityName){}

		protected const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroup";

		/// <summary>
		/// Each of the six abstract operations has an explicit interface bridge below that only
		/// forwards the arguments and the result, so all behavior lives in the overriding subclass.
		/// </summary>
		[GeneratedAttribute]
		protected abstract int AddGroup(long userId,string appId,string groupName,long parentId,long nodeType);

		[GeneratedAttribute]
		protected abstract int ModGroup(long groupId,string groupName,long parentId,long dispOrder);

		[GeneratedAttribute]
		protected abstract int DelGroup(long groupId);

		[GeneratedAttribute]
		protected abstract string GetGroupInfo(long userId,string appId);

		[GeneratedAttribute]
		protected abstract long GetGroupSortNo(long groupId);

		[GeneratedAttribute]
		protected abstract CommonlyUsedUserGroup[] GetGroupsByUserId(long usrId);

		/// <summary>
		/// The bridges do no checking or conversion, so a null appId or groupName reaches the
		/// override as it is.
		/// </summary>
		[GeneratedAttribute]
		int ICommonlyUsedUserGroupService.AddGroup(long userId,string appId,string groupName,long parentId,long nodeType)
		{
			int _result = AddGroup( userId,appId,groupName,parentId,nodeType);
			return _result;
		}

		[GeneratedAttribute]
		int ICommonlyUsedUserGroupService.ModGroup(long groupId,string groupName,long parentId,long dispOrder)
		{
			int _result = ModGroup( groupId,groupName,parentId,dispOrder);
			return _result;
		}

		[GeneratedAttribute]
		int ICommonlyUsedUserGroupService.DelGroup(long groupId)
		{
			int _result = DelGroup( groupId);
			return _result;
		}

		[GeneratedAttribute]
		string ICommonlyUsedUserGroupService.GetGroupInfo(long userId,string appId)
		{
			string _result = GetGroupInfo( userId,appId);
			return _result;
		}

		[GeneratedAttribute]
		long ICommonlyUsedUserGroupService.GetGroupSortNo(long groupId)
		{
			long _result = GetGroupSortNo( groupId);
			return _result;
		}

		[GeneratedAttribute]
		CommonlyUsedUserGroup[] ICommonlyUsedUserGroupService.GetGroupsByUserId(long usrId)
		{
			CommonlyUsedUserGroup[] _result = GetGroupsByUserId( usrId);
			return _result;
		}

	}

}
