/*
 * Maintains a user's commonly used groups, each stored with its owner UserId, an AppId, a parent
 * group, a node type and a DispOrder, and renders them for callers as XML or entity arrays. Every
 * write, whether AddGroup, ModGroup or DelGroup, ends by calling UpdateGroupChange, which keeps a
 * counter row per UserId and AppId pair in the group change table and raises it by one. DelGroup
 * also removes the group's member rows through the user service and raises the matching counter in
 * the user change table. ToInteger, defined alongside, narrows the long keys returned by inserts
 * to int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.DataService.Common;
using VALRELIO.Org.CommonlyUsedUser.Entities;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Metadata.Service; 
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query; 
using System.Text;

namespace VALRELIO.Org.CommonlyUsedUser.Services
{
    using System;

    using VALRELIO.Org.CommonlyUsedUser.Entities;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.Metadata.Entity;
    using VALRELIO.Runtime.Metadata.Service;

    /// <summary>
    /// Tables related with organization users
    /// </summary>
    /// <conceptGuid>1c36404b-fb45-4b68-84ac-fc3557c721e3</conceptGuid>
    [Business(Name = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroup", MetaDataType = MetadataRuntimeType.Service)]
    public class CommonlyUsedUserGroupService : AbstractCommonlyUsedUserGroupService
	{
		/// <summary>
		/// <title>获得常用分组的排序编号</title>
		/// <description>获得常用分组的排序</description>
		/// </summary>
		/// <param name="groupId">常用分组ID</param>
		/// <conceptGuid>9b77dc12-b4c4-4e03-a2b6-9f8c71556238</conceptGuid>
		[Generated]
		protected override long GetGroupSortNo(long groupId)
		{
            // GetEntity looks the group up by its key, and a missing group is reported as an
            // exception rather than as a sentinel order number.
            CommonlyUsedUserGroup group = GetEntity(groupId);
            if (group == null)
            {
                throw (new Exception("分组Id不存在！"));
            }
            return group.DispOrder;
		}
		/// <summary>
		/// <title>增加常用分组</title>
		/// <description>增加常用分组</description>
		/// </summary>
		/// <param name="userId">分组用户ID</param>
		/// <param name="appId">常用分组应用ID</param>
		/// <param name="groupName">常用分组名称</param>
		/// <param name="parentId">父分组ID</param>
		/// <param name="nodeType">树节点的类型</param>
		/// <conceptGuid>cb7f7070-57b4-4b5f-b0c3-d79fc60586a1</conceptGuid>
		[Generated]
		protected override int AddGroup(long userId, string appId, string groupName, long parentId, long nodeType)
		{
            // The count covers this user's groups in this app, and the new group goes after all of
            // them. With 4 such rows the new group gets DispOrder 5.
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("UserId", userId) & Filter.Equal("AppId", appId);
            cri.SetFilter(filter);
            IList<CommonlyUsedUserGroup> list = GetEntityList(cri);
            long orderNo= list.Count + 1;
             
            CommonlyUsedUserGroup entity = new CommonlyUsedUserGroup();
            // These checks run after the count query and before anything is written, so an empty
            // appId or groupName stops the method with nothing inserted.
            if (string.IsNullOrEmpty(userId.ToString()))
            {
                throw (new Exception("用户ID不能为空！"));
            }
            if (string.IsNullOrEmpty(appId))
            {
                throw (new Exception("应用ID不能为空！"));
            }
            if (string.IsNullOrEmpty(groupName))
            {
                throw (new Exception("部门名称不能为空！"));
            }
            if (string.IsNullOrEmpty(parentId.ToString()))
            {
                throw (new Exception("排序编号ID不能为空！"));
            }
            if (string.IsNullOrEmpty(nodeType.ToString()))
            {
                throw (new Exception("分组的类型不能为空！"));
            }
            // The caller's parent id and node type are stored as given; the parent is not checked
            // against existing groups here.
            entity.UserId = userId;
            entity.AppId = appId;
            entity.GroupName = groupName;
            entity.NodeType = nodeType;
            entity.ParentId = parentId;
            entity.DispOrder = orderNo;            
            // InsertEntity returns the new key, which becomes the method's result after narrowing.
            long id = InsertEntity(entity);

            //添加成功，修改Change表
             UpdateGroupChange(entity);

			// ToInteger parses the long's text as an int, so a key above int.MaxValue, for example
			// 3000000000, comes back as the default 0.
			return id.ToInteger();
		}
        /// <summary>
        /// Raises the group-change counter for the group's owner and app. The first call for a pair
        /// inserts a row with ChgId 0; each later call rewrites the first row found with ChgId one
        /// higher, so a stored 4 becomes 5. The write uses a fresh entity carrying only ChgId,
        /// AppId, UserId and the existing row's ID, and the UserId and AppId come from the group
        /// passed in.
        /// </summary>
        public void UpdateGroupChange(CommonlyUsedUserGroup group)
        {
            ICommonlyUsedUserGroupChangeService ser = ServiceFactory.GetService<ICommonlyUsedUserGroupChangeService>();
            CommonlyUsedUserGroupChange change = new CommonlyUsedUserGroupChange();
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("UserId", group.UserId) & Filter.Equal("AppId", group.AppId);
            cri.SetFilter(filter);
            //先根据userID和appId查询Change表 ，然后将查出值的CHgid，加1之后，更新到Change表中
            IList<CommonlyUsedUserGroupChange> changes = ser.GetEntityList(cri);
            int chgId = 0;
            if (changes.Count > 0)
            {
                // Only the first matching row is read, and Convert.ToInt32 turns its ChgId into
                // the int that is incremented below.
                chgId = Convert.ToInt32(changes[0].ChgId);
            }
            if (changes.Count > 0)
            {
                change.ChgId = chgId + 1;
                change.AppId = group.AppId;
                change.UserId = group.UserId;
                change.ID = changes[0].ID;
                ser.UpdateEntity(change);  //修改change表
               
            }
            else
            {
                change.UserId = group.UserId;
                change.ChgId = 0;
                change.AppId = group.AppId;
                ser.InsertEntity(change);
            }
        }
		/// <summary>
		/// <title>更新分组信息</title>
		/// <description>更新分组信息</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <param name="groupName">分组名称</param>
		/// <param name="parentId">父分组ID</param>
		/// <param name="dispOrder">分组的排序</param>
		/// <conceptGuid>ed4c827c-0137-476d-abb6-98cc45370ce3</conceptGuid>
		[Generated]
		protected override int ModGroup(long groupId, string groupName, long parentId, long dispOrder)
		{
            // The group must exist before any argument is validated or any field changed.
            CommonlyUsedUserGroup currentEntity = GetEntity(groupId);
            if (currentEntity == null)
            {
                throw (new Exception("分组Id不存在！"));
            }
            if (string.IsNullOrEmpty(parentId.ToString()))
            {
                throw (new Exception("分组父ID不能为空！"));
            }
            if (string.IsNullOrEmpty(groupName))
            {
                throw (new Exception("分组名称不能为空！"));
            }
            // Every editable field is overwritten, and DispOrder is stored as given without
            // renumbering sibling groups. GroupId is set to the same value as the key, and
            // DelGroup later uses that field to find the group's member rows.
            currentEntity.GroupName = groupName;
            currentEntity.ParentId = parentId;
            currentEntity.GroupId = groupId;
            currentEntity.DispOrder = dispOrder;
            UpdateEntity(currentEntity);
            // The result is a fixed 1; failures surface only as exceptions.
            int result = 1;

            //将修改后的分组加入到change表中
            UpdateGroupChange(currentEntity);
            return result;
		}
		/// <summary>
		/// <title>删除分组</title>
		/// <description>删除分组</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <conceptGuid>a52b9de7-714b-4f9f-aabf-1d215fbfa2bf</conceptGuid>
		[Generated]
		protected override int DelGroup(long groupId)
		{
            // The group is loaded first and kept in memory, because its GroupId, UserId and AppId
            // are still needed after its row is deleted.
            CommonlyUsedUserGroup currentEntity = GetEntity(groupId);
            if (currentEntity == null)
            {
                throw (new Exception("常用分组Id不存在！"));
            }

            #region 删除分组内的用户

            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("GroupId", currentEntity.GroupId);
            cri.SetFilter(filter);
            ICommonlyUsedUserService ser = ServiceFactory.GetService<ICommonlyUsedUserService>();
            // Member rows are removed through the user service by a GroupId filter before the
            // group row itself, and the owner's user-change counter is then raised because
            // membership changed.
            VALRELIOService.DeleteEntityByFilter(ser, cri.Filter);
            UpdateUserChange(currentEntity); //修改cuu_user_change
            #endregion
            // The value returned by DeleteEntity is the method's result; the group-change counter
            // is raised afterwards from the in-memory copy.
            int result = DeleteEntity(groupId);
            //将修改后的分组加入到change表中
            UpdateGroupChange(currentEntity);
            
            return result;
		}

        /// <summary>
        /// Same counting scheme as UpdateGroupChange, applied to the user change table: a row with
        /// ChgId 0 is inserted on the first call for the owner and app, and later calls write the
        /// first row's ChgId plus one.
        /// </summary>
        public void UpdateUserChange(CommonlyUsedUserGroup group)
        {
            ICommonlyUsedUserChangeService ser = ServiceFactory.GetService<ICommonlyUsedUserChangeService>();
            CommonlyUsedUserChange change = new CommonlyUsedUserChange();
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("UserId", group.UserId) & Filter.Equal("AppId", group.AppId);
            cri.SetFilter(filter);
            //先根据userID和appId查询Change表 ，然后将查出值的CHgid，加1之后，更新到Change表中
            IList<CommonlyUsedUserChange> changes = ser.GetEntityList(cri);
            int chgId = 0;
            if (changes.Count > 0)
            {
                chgId = Convert.ToInt32(changes[0].ChgId);
            }
            if (changes.Count > 0)
            {
                change.ChgId = chgId + 1;
                change.AppId = group.AppId;
                change.UserId = group.UserId;
                change.ID = changes[0].ID;
                ser.UpdateEntity(change);  //修改change表

            }
            else
            {
                change.UserId = group.UserId;
                change.ChgId = 0;
                change.AppId = group.AppId;
                ser.InsertEntity(change);
            }
        }


		/// <summary>
		/// <title>获得用户所有常用分组信息</title>
		/// <description>获得用户所有常用分组信息</description>
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="appId">应用ID</param>
        /// <conceptGuid>76b48c13-599a-4b21-8af3-0f3c00a4d5e0</conceptGuid>
        [Generated]
        protected override string GetGroupInfo(long userId, string appId)
        {
            // Builds one GINFO element for the user's groups in this app with one GROUP element
            // per group. The appId and group names go through SecurityElement.Escape, while the
            // numeric attributes are written as is.
            StringBuilder sb = new StringBuilder();

            IList<CommonlyUsedUserGroup> list = null;
            Criteria cri2 = new Criteria();
            Filter filter = Filter.Equal("UserId", userId) & Filter.Equal("AppId", appId);
            cri2.SetFilter(filter);
            // Rows here are ordered by GroupId, not by DispOrder.
            Criteria cri = cri2.AddSortsAsc("GroupId");
            list = GetEntityList(cri);

            // When the user has no groups in the app the builder stays empty and an empty string
            // is returned, not an empty GINFO element.
            if (list.Count != 0)  //查出来了数据
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<GINFO  AppID=\"" + System.Security.SecurityElement.Escape(appId) + "\">");
                foreach (CommonlyUsedUserGroup group in list)
                {
                    sb.Append("<GROUP ID=\"" + group.GroupId + "\" ParentID=\"" + group.ParentId +
                                    "\" NodeType=\"" + group.NodeType + "\"  Name=\"" + System.Security.SecurityElement.Escape(group.GroupName) +
                                    "\" Order =\"" + group.DispOrder + "\" ></GROUP>");
                }
                sb.Append("</GINFO>");
            }


            return sb.ToString();
		}


		/// <summary>
        /// <title>获取常用分组信息，按组的排序 </title>
		/// <description>获取用户常用分组信息，按组的排序 </description>
		/// </summary>
		/// <param name="usrId">用户ID</param>
        /// <conceptGuid>0896b42b-f9ab-4b05-91a6-97e2c34f2694</conceptGuid>
		protected override VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroup[] GetGroupsByUserId(long usrId)
		{
            // Only UserId is filtered, so the result holds the user's groups across every app,
            // ordered by DispOrder, or is an empty array when there are none.
            IList<CommonlyUsedUserGroup> list = null;
            Criteria cri2 = new Criteria();
            Filter filter = Filter.Equal("UserId", usrId);
            cri2.SetFilter(filter);
            Criteria cri = cri2.AddSortsAsc("DispOrder");
            list = GetEntityList(cri);
            
            return list.ToArray();

		}

        /// <summary>
        /// Passes the inherited METADATA_NAME as the entity name.
        /// </summary>
        protected CommonlyUsedUserGroupService()
            : base(METADATA_NAME)
        {
        }

        /// <summary>
        /// Lets a subclass bind the same logic to another entity name.
        /// </summary>
        protected CommonlyUsedUserGroupService(string entityName)
            : base(entityName)
        {
        }
    }

    /// <summary>
    /// ObjectExtension is used to extend object functions
    /// </summary>
    /// <conceptGuid>9ae8b7d1-3b95-4f11-82a4-94e30c60d444</conceptGuid>
    public static class ObjectExtension
    {
        /// <summary>
        /// This method use "TryParse" to convert object to integer, if failed return "defaultValue"
        /// </summary>
        /// <param name="o">convert this object to integer value</param>
        /// <param name="defaultValue">if failed return this default integer value</param>
        /// <returns></returns>
        public static int ToInteger(this object o, int defaultValue = 0)
        {
            // Works on any object through its text form: 42L gives 42, while text that is not an
            // int, or a number outside int range, gives defaultValue. A null receiver throws when
            // ToString is called.
            int result;
            return int.TryParse(o.ToString(), out result) ? result : defaultValue;
        }
    }
}
