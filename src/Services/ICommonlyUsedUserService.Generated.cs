namespace VALRELIO.Org.CommonlyUsedUser.Services
{
	using System;
	using VALRELIO.Runtime.DataService;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Runtime.Core.Context;
	using VALRELIO.Runtime.Core.Helper;
	using VALRELIO.Runtime.Biz;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Metadata;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Runtime.Metadata.Attributes;
	
	/// <summary>
	/// CommonlyUsedUser   interface.<br />
	/// 常用联系人    服务接口
	/// </summary>
	[BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUser", MetadataRuntimeType.BusinessObject)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public interface ICommonlyUsedUserService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<System.Int64, VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser>
	{
		/// <summary>
		/// Add GroupUser
		/// </summary>
		/// <param name="groupId">groupId parameter </param>
		/// <param name="userId">userId parameter </param>
		/// <param name="platForm">platForm parameter </param>
		/// <returns>Int32 value</returns>
		[GeneratedAttribute()]
		[TransactionAttribute(TransactionType.Required)]
		int AddGroupUser (long groupId, long userId, long platForm);
		
		/// <summary>
		/// Del GroupUser
		/// </summary>
		/// <param name="groupId">groupId parameter </param>
		/// <param name="userId">userId parameter </param>
		/// <param name="platForm">platForm parameter </param>
		/// <returns>Int32 value</returns>
		[TransactionAttribute(TransactionType.Required)]
		[GeneratedAttribute()]
		int DelGroupUser (long groupId, long userId, long platForm);
		
		/// <summary>
		/// Get GroupUser
		/// </summary>
		/// <param name="groupId">groupId parameter </param>
		/// <returns>String value</returns>
		[TransactionAttribute(TransactionType.Required)]
		[GeneratedAttribute()]
		string GetGroupUser (long groupId);
		
		/// <summary>
		/// Get All Contact
		/// </summary>
		/// <param name="userId">userId parameter </param>
		/// <param name="appId">appId parameter </param>
		/// <returns>String value</returns>
		[TransactionAttribute(TransactionType.Required)]
		[GeneratedAttribute()]
		string GetAllContact (long userId, string appId);

		/// <summary>
		/// 获取组中所有成员
		/// </summary>
		/// <param name="grpId">参数 </param>
		/// <returns>VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser[] returned</returns>
		[TransactionAttribute(TransactionType.Required)]
		[GeneratedAttribute()]
		VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser[] GetGroupUsersByGroupId (long grpId);
    }
}
