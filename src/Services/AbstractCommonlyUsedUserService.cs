/*
 * Exposes the membership operations of ICommonlyUsedUserService as explicit interface members, and
 * each one only forwards its arguments to a protected abstract method of the same name and returns
 * that method's result unchanged. Callers holding the interface therefore reach whatever a
 * concrete subclass such as CommonlyUsedUserService overrides, while the entity plumbing comes
 * from BaseEntityService keyed by long. A subclass constructor must pass an entity name to the
 * protected constructor, and METADATA_NAME is the name for this entity.
 */
using VALRELIO.Org.CommonlyUsedUser.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Metadata.Service;

namespace VALRELIO.Org.CommonlyUsedUser.Services
{
    /// <summary>
    /// Tables related with organization users
    /// </summary>
    /// <conceptGuid>1c36404b-fb45-4b68-84ac-fc3557c721e3</conceptGuid>
    [Version("1.0.0.0")]
    [Generated]
    public abstract class AbstractCommonlyUsedUserService : BaseEntityService<long, VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser>, ICommonlyUsedUserService
    {
        /// <summary>
        /// METADATA_NAME is the entity name that the concrete service's parameterless
        /// constructor passes to the base.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUser"; 
        /// <summary>
        /// AbstractCommonlyUsedUserService Construc method.
        /// </summary>
        protected AbstractCommonlyUsedUserService(string entityName)
            : base(entityName)
        {
        }
		/// <summary>
		/// <title>将用户分配到常用分组的对应平台</title>
		/// <description>将用户分配到常用分组的对应平台</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <param name="userId">用户ID</param>
		/// <param name="platForm">分组的平台</param>
        /// <conceptGuid>7cfd96b8-1320-4c5c-b668-0b707a30aa8c</conceptGuid>
        [Generated]
        int ICommonlyUsedUserService.AddGroupUser(long groupId, long userId, long platForm)
		{
			// Forwarded to the subclass override; the int it returns, which is a narrowed insert
			// key in the concrete service, passes through untouched.
			int resultValue = AddGroupUser(groupId, userId, platForm);
			return resultValue;
		}
        /// <summary>
        /// Overridden by the concrete service, which replaces any existing row for the same group,
        /// user and platform.
        /// </summary>
        [Generated]
        protected abstract int AddGroupUser(long groupId, long userId, long platForm);

		/// <summary>
		/// <title>将用户从分组里删除</title>
		/// <description>将用户从分组里删除</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <param name="userId">用户ID</param>
        /// <param name="platForm">分组的平台</param>
        /// <conceptGuid>3324df35-dd65-49ef-85c8-ad01d9718b45</conceptGuid>
		[Generated]
		int ICommonlyUsedUserService.DelGroupUser(long groupId, long userId, long platForm)
		{
			// No checks are added here, so any exception thrown by the override, such as for an
			// unknown group, reaches the interface caller.
			int resultValue = DelGroupUser(groupId, userId, platForm);
			return resultValue;
		}
        [Generated]
        protected abstract int DelGroupUser(long groupId, long userId, long platForm);

		/// <summary>
		/// <title>得到分组内的所有用户信息</title>
		/// <description>得到分组内的所有用户信息</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <conceptGuid>18d8c5d6-1578-4119-9f68-e2c7de2acf46</conceptGuid>
		[Generated]
		string ICommonlyUsedUserService.GetGroupUser(long groupId)
		{
			// An empty string from the override means the group has no member rows, and it is
			// returned as is.
			string resultValue = GetGroupUser(groupId);
			return resultValue;
		}
        [Generated]
        protected abstract string GetGroupUser(long groupId);

        /// <summary>
        /// <title>得到用户所有分组信息(根据APP ID)</title>
        /// <description>得到用户所有分组信息(根据APP ID)</description>
        /// </summary>
        /// <param name="appId">APP ID</param>
        /// <conceptGuid>2c29464f-3885-4ff5-91a6-45207e6ecd8e</conceptGuid>
        [Generated]
        string ICommonlyUsedUserService.GetAllContact(long userId, string appId)
        {
            // Both the user id and the app id are passed on in the same order, and the override
            // filters groups by that pair.
            string resultValue = GetAllContact(userId, appId);
            return resultValue;
        }
        [Generated]
        protected abstract string GetAllContact(long userId, string appId);

        /// <conceptGuid>2a2c53cf-7b83-45f0-88a8-c5ef8d979b19</conceptGuid>
        [Generated]
        VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser[] ICommonlyUsedUserService.GetGroupUsersByGroupId(long grpId)
        {
            // The array comes straight from the override, which orders members by their ID.
            var resultValue = GetGroupUsersByGroupId(grpId);
            return resultValue;
        }
        [Generated]
        protected abstract VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser[] GetGroupUsersByGroupId(long grpId);

    }
}
