namespace VALRELIO.Org.CommonlyUsedUser.Services
{
    using VALRELIO.Org.CommonlyUsedUser.Entities;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Common;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.Metadata.Common;
    using VALRELIO.Runtime.Metadata.Entity;
    using VALRELIO.Runtime.Metadata.Service;

    /// <summary>
    /// ICommonlyUsedUserGroupChangeService interface
    /// </summary>
    [Business(Name = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroupChange", MetaDataType = MetadataRuntimeType.Entity)]
    [Generated]
    [Version("1.0.0.0")]
    public partial interface ICommonlyUsedUserGroupChangeService : IBaseEntityService<long, CommonlyUsedUserGroupChange>
    {
        /// <summary>
        /// <title>获得用户分组树结构发生变化的次数</title>
        /// <description>获得用户分组树结构发生变化的次数</description>
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <conceptGuid>9eb8a0ec-ea93-4d12-a91d-b7a9f85e6afd</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        string GetGroupChg(long userId, string appId);
    }
}
