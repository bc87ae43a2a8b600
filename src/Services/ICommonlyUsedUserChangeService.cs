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
    /// ICommonlyUsedUserChangeService interface
    /// </summary>
    [Business(Name = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserChange", MetaDataType = MetadataRuntimeType.Entity)]
    [Generated]
    [Version("1.0.0.0")]
    public partial interface ICommonlyUsedUserChangeService : IBaseEntityService<long, CommonlyUsedUserChange>
    {
        /// <summary>
        /// <title>根据用户ID获得CHANGE</title>
        /// <description>根据用户ID获得CHANGE</description>
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="userId"></param>
        /// <conceptGuid>f541bb0e-189c-413d-93fa-db643aa48811</conceptGuid>
        [Generated]
        [Transaction(TransactionType.Required)]
        string GetGroupUsrChg(long userId, string appId);
    }
}
