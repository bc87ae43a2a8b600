using VALRELIO.Org.CommonlyUsedUser.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Runtime.Metadata.Entity;
using VALRELIO.Runtime.Metadata.Service;

namespace VALRELIO.Org.CommonlyUsedUser.Services
{
    /// <summary>
    /// ICommonlyUsedUserGroupService interface
    /// </summary>
    [Business(Name = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroup", MetaDataType = MetadataRuntimeType.Entity)]
    [Generated]
    [Version("1.0.0.0")]
    public partial interface ICommonlyUsedUserGroupService : IBaseEntityService<long, CommonlyUsedUserGroup>
    {
        /// <summary>
        /// <title>增加常用分组</title>
        /// <description>增加常用分组</description>
        /// </summary>
        /// <conceptGuid>cb7f7070-57b4-4b5f-b0c3-d79fc60586a1</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        int AddGroup(long userId, string appId, string groupName, long parentId, long nodeType);
        /// <summary>
        /// <title>更新分组信息</title>
        /// <description>更新分组信息</description>
        /// </summary>
        /// <conceptGuid>ed4c827c-0137-476d-abb6-98cc45370ce3</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        int ModGroup(long groupId, string groupName, long parentId, long dispOrder);
        /// <summary>
        /// <title>删除分组</title>
        /// <description>删除分组</description>
        /// </summary>
        /// <conceptGuid>a52b9de7-714b-4f9f-aabf-1d215fbfa2bf</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        int DelGroup(long groupId);
        /// <summary>
        /// <title>获得用户所有常用分组信息</title>
        /// <description>获得用户所有常用分组信息</description>
        /// </summary>
        /// <conceptGuid>76b48c13-599a-4b21-8af3-0f3c00a4d5e0</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        string GetGroupInfo(long userId, string appId);
        /// <summary>
        /// <title>获得常用分组的排序编号</title>
        /// <description>获得常用分组的排序</description>
        /// </summary>
        /// <conceptGuid>9b77dc12-b4c4-4e03-a2b6-9f8c71556238</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        long GetGroupSortNo(long groupId);
        /// <summary>
        /// <title>获取常用分组信息，按组的排序 </title>
        /// <description>获取用户常用分组信息，按组的排序 </description>
        /// </summary>
        /// <conceptGuid>0896b42b-f9ab-4b05-91a6-97e2c34f2694</conceptGuid>
        [Transaction(TransactionType.Required)]
        [Generated]
        VALRELIO.Org.CommonlyUsedUser.Entities.CommonlyUsedUserGroup[] GetGroupsByUserId(long usrId);
    }
}
