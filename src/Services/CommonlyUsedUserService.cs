/*
 * Maintains the member rows of a group, each linking a GroupId to a UserId on a PlatForm, and
 * renders them as XML or arrays. AddGroupUser and DelGroupUser change the member rows and then
 * raise the user-change counter of the group's owner and app through UpdateUserChange, so both
 * need the group to exist in the group service. The XML readers share
 * GetOrgCuuUserPlatFormByGroupId, which lists member user ids per distinct platform; GetGroupUser
 * wraps one group's fragment, and GetAllContact wraps the fragments of all the user's groups in an
 * app.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
    [Business(Name = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUser", MetaDataType = MetadataRuntimeType.Service)]
    public class CommonlyUsedUserService : AbstractCommonlyUsedUserService
    {
		/// <summary>
		/// <title>将用户分配到常用分组的对应平台</title>
		/// <description>将用户分配到常用分组的对应平台</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <param name="userId">用户ID</param>
		/// <param name="platForm">分组的平台</param>
        /// <conceptGuid>7cfd96b8-1320-4c5c-b668-0b707a30aa8c</conceptGuid>
        [Generated]
        protected override int AddGroupUser(long groupId, long userId, long platForm)
        {
            //增加用户先找出分组
            ICommonlyUsedUserGroupService groupSer = ServiceFactory.GetService<ICommonlyUsedUserGroupService>();
            // The group serves both as an existence check and as the source of the UserId and
            // AppId whose counter is raised, and that is the group's owner, not the added user.
            CommonlyUsedUserGroup entity = groupSer.GetEntity(groupId);
            if (entity == null)
            {
                throw (new Exception("分组ID不存在！"));
            }
            #region 先删除item表（以Id，userId，platForm为查询条件）
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("GroupId", groupId) & Filter.Equal("UserId", userId) & Filter.Equal("PlatForm", platForm);
            cri.SetFilter(filter);
            // Any row with the same group, user and platform is deleted first, so repeated calls
            // leave a single row, with a new key each time.
            this.DeleteEntityByFilter(cri.Filter);
            #endregion
            CommonlyUsedUser user = new CommonlyUsedUser();
            if (string.IsNullOrEmpty(userId.ToString()))
            {
                throw (new Exception("用户ID不能为空！"));
            }
            if (string.IsNullOrEmpty(platForm.ToString()))
            {
                throw (new Exception("平台ID不能为空！"));
            }
            user.UserId = userId;
            user.GroupId = groupId;
            user.PlatForm = platForm;
            // The new key, narrowed by ToInteger, is returned; a key too large for int gives 0.
            long id = InsertEntity(user);

            //在用户插入成功的情况下，往change表添加数据
            UpdateUserChange(entity);
            return id.ToInteger();

		}

        /// <summary>
        /// Raises the user-change counter for the given group's owner and app. The first call for a
        /// pair inserts ChgId 0, and each later call writes the first matching row's ChgId plus one
        /// back under that row's ID, so 0 becomes 1, then 2.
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
                // Setting ID makes UpdateEntity target the existing row, and the fresh entity
                // carries only the four assigned fields.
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
		/// <title>将用户从分组里删除</title>
		/// <description>将用户从分组里删除</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <param name="userId">用户ID</param>
        /// <param name="platForm">分组的平台</param>
        /// <conceptGuid>3324df35-dd65-49ef-85c8-ad01d9718b45</conceptGuid>
		[Generated]
        protected override int DelGroupUser(long groupId, long userId, long platForm)
		{
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("GroupId", groupId) & Filter.Equal("UserId", userId) & Filter.Equal("PlatForm", platForm);
            cri.SetFilter(filter);
            // Deleting no rows is not an error; the method still goes on to raise the counter and
            // return 1.
            this.DeleteEntityByFilter(cri.Filter);
            //修改change表
            ICommonlyUsedUserGroupService groupSer = ServiceFactory.GetService<ICommonlyUsedUserGroupService>();
            // The group lookup runs after the delete, so for an unknown group the matching rows
            // are already gone when the exception is thrown.
            CommonlyUsedUserGroup entity = groupSer.GetEntity(groupId);
            if (entity == null)
            {
                throw (new Exception("分组ID不存在！"));
            }
            UpdateUserChange(entity);
            return 1;
		}
		/// <summary>
		/// <title>得到分组内的所有用户信息</title>
		/// <description>得到分组内的所有用户信息</description>
		/// </summary>
		/// <param name="groupId">分组ID</param>
		/// <conceptGuid>18d8c5d6-1578-4119-9f68-e2c7de2acf46</conceptGuid>
		[Generated]
		protected override string GetGroupUser(long groupId)
		{
            // An empty fragment, meaning the group has no member rows, gives an empty string
            // rather than an empty GINFO element.
            string strResult="";
            StringBuilder sb = new StringBuilder();
            strResult = GetOrgCuuUserPlatFormByGroupId(groupId);

            if (!string.IsNullOrEmpty(strResult)) //数据查出来了
            {
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<GINFO>");
                sb.Append(strResult);
                sb.Append("</GINFO>");
                
            }
            return sb.ToString();
		}

		/// <summary>
		/// <title>得到用户所有分组信息(根据APP ID)</title>
		/// <description>得到用户所有分组信息(根据APP ID)</description>
		/// </summary>
		/// <param name="userId">用户ID</param>
		/// <param name="appId">APP ID</param>
        /// <conceptGuid>2c29464f-3885-4ff5-91a6-45207e6ecd8e</conceptGuid>
		[Generated]
        protected override string GetAllContact(long userId, string appId)
		{
            // Returns an empty string when the user has no groups in the app. Otherwise the result
            // is one GINFO element holding the fragment of each group that has members, in the
            // order the query returns groups. If none of those groups has members, the result is
            // an XML declaration and an empty GINFO.
            StringBuilder sb = new StringBuilder();
            string strResult = ""; //返回值
            ICommonlyUsedUserGroupService ser = ServiceFactory.GetService<ICommonlyUsedUserGroupService>();
            IList<CommonlyUsedUserGroup> list = null;
            Criteria cri = new Criteria();
            Filter filter = Filter.Equal("UserId", userId) & Filter.Equal("AppId", appId);
            cri.SetFilter(filter);
            list = ser.GetEntityList(cri);
            int flag = 0;

            if (list.Count > 0)
            {
                flag = flag + 1;
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<GINFO>");
                string strGroup;
                foreach (CommonlyUsedUserGroup group in list)
                {
                    // Groups without member rows give an empty fragment and are skipped.
                    strGroup = GetOrgCuuUserPlatFormByGroupId(group.GroupId);
                    if (!string.IsNullOrEmpty(strGroup))
                    {
                        sb.Append(strGroup);
                    }
                }
                sb.Append("</GINFO>");
            }
            if (flag > 0)
            {
                strResult = sb.ToString();
            }
            return strResult;
		}



        /// <summary>
        /// Builds one GROUP element for a group, with a Usr child per distinct platform whose text
        /// is the comma-joined UserIds on that platform. For group 7 with users 10 and 11 on
        /// platform 1, the result is GROUP ID 7 wrapping Usr PlatForm 1 with the text 10,11. A
        /// group with no rows gives an empty string, because flag counts the platform rows.
        /// </summary>
        public string GetOrgCuuUserPlatFormByGroupId(long groupId)
        {
            string strResult ="";
            StringBuilder sbResult=new StringBuilder();
            //查询Group_id所包含的不同Plat_Form
            string strSql = string.Format("SELECT DISTINCT F_PLAT_FORM FROM  T_ORG_CUU_USER  WHERE F_GROUP_ID={0} ", groupId);

            // The platform list comes from a raw query on T_ORG_CUU_USER against this service's
            // DataSourceName rather than from the entity layer.
            DataSet ds = GSqlDataAccess.SelectDataSet(this.DataSourceName, strSql);
            int flag = 0;
            if (ds.Tables.Count > 0)
            {
                sbResult.Append("<GROUP ID=\"" + groupId + "\">");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    flag++;
                    IList<CommonlyUsedUser> users = null;
                    // F_PLAT_FORM is read through its text form, and each platform then triggers a
                    // separate entity query for the group's members on it.
                    long platForm = Convert.ToInt64(dr["F_PLAT_FORM"].ToString());
                    Criteria cri = new Criteria();
                    Filter filter = Filter.Equal("GroupId", groupId) & Filter.Equal("PlatForm", platForm);
                    cri.SetFilter(filter);
                    users = GetEntityList(cri);
                    string userIds ="";
                    foreach (CommonlyUsedUser user in users)
                    {
                        userIds =userIds+ user.UserId + ",";
                    }
                    if (!string.IsNullOrEmpty(userIds))
                    {
                        // TrimEnd drops the trailing comma left by the loop, so 10,11, becomes
                        // 10,11.
                        userIds=userIds.TrimEnd(',');
                    }
                    sbResult.AppendFormat("<Usr  PlatForm=\"" + platForm + "\">" + userIds + "</Usr>");

                }
                sbResult.Append("</GROUP>");

            }
            if (flag>0)
            {
                strResult = sbResult.ToString();
            }
            return strResult;
        }

        /// <summary>
        /// Returns the members of one group across all platforms in ascending ID order, or an empty
        /// array when the group has none.
        /// </summary>
        protected override VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUser[] GetGroupUsersByGroupId(long grpId)
        {
            IList<CommonlyUsedUser> list = null;
            Criteria cri2 = new Criteria();
            Filter filter = Filter.Equal("GroupId", grpId);
            cri2.SetFilter(filter);
            Criteria cri = cri2.AddSortsAsc("ID");
            list = GetEntityList(cri);

            return list.ToArray();
        }

        /// <summary>
        /// Passes METADATA_NAME from the abstract base, which binds this service to the
        /// CommonlyUsedUser entity.
        /// </summary>
        protected CommonlyUsedUserService()
            : base(METADATA_NAME)
        {
        }

        protected CommonlyUsedUserService(string entityName)
            : base(entityName)
        {
        }

    }
}
