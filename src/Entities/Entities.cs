/*
 * Declares four entity classes that keep no fields of their own. Every property reads and writes a
 * named value through the BaseEntity accessors GetLong, SetLong, GetString and SetString, keyed by
 * the class's P_ string constants. Each class binds to its metadata name through the parameterless
 * constructor, can take another type name through the string constructor, and can be rebuilt from
 * serialized data through the protected constructor. Each exposes an EntityKey built on demand
 * from the type name and one long field: ID for three of the classes and GroupId for
 * CommonlyUsedUserGroup. The services in this document filter the two change classes by UserId and
 * AppId and report their ChgId values.
 */
using System;
using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Framework;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Org.CommonlyUsedUser.Entities {
    [Serializable]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUser", MetadataRuntimeType.Entity)]
    public class CommonlyUsedUser
        : BaseEntity
    {
        /// <summary>
        /// These strings are the names under which the base class stores each value. A property
        /// reads whatever is stored under its constant, so changing a string here changes which
        /// stored field the property reads and writes.
        /// </summary>
        public const string P_ID = "ID";
        public const string P_GroupId = "GroupId";
        public const string P_UserId = "UserId";
        public const string P_PlatForm = "PlatForm";

        
        /// <summary>
        /// Lets a caller create the class under a metadata type name other than METADATA_NAME; the
        /// name goes straight to the base class unchanged.
        /// </summary>
        public CommonlyUsedUser(String typeName)
            : base(typeName)
        {}

        /// <summary>
        /// Default construction binds the instance to METADATA_NAME, the same string given in the
        /// BusinessAttribute on the class.
        /// </summary>
        public CommonlyUsedUser()
            : base(METADATA_NAME)
        {}

        public const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUser";

        /// <summary>
        /// Runs when a serialized instance is rebuilt. It only forwards the serialized data to the
        /// base class, since the class declares no instance fields.
        /// </summary>
        protected CommonlyUsedUser(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Key
        /// </summary>
        [GeneratedAttribute]
        [SourceSerializable(false)]
        public LongKey EntityKey
        {
            // A new key is built on every read from the current type name and ID, so assigning to
            // the returned key's Value does not change the entity. For example, for an entity
            // whose ID is 42 the key's Value is 42.
            get
            {
                LongKey key = new LongKey(GetTypeName());
                key.Value = ID;
                return key;
            }
        }

        [GeneratedAttribute]
        public long ID
        {
            get { return this.GetLong(P_ID); }
            set { this.SetLong(P_ID, value); }
        }

        [GeneratedAttribute]
        public long GroupId
        {
            get { return this.GetLong(P_GroupId); }
            set { this.SetLong(P_GroupId, value); }
        }

        [GeneratedAttribute]
        public long UserId
        {
            get { return this.GetLong(P_UserId); }
            set { this.SetLong(P_UserId, value); }
        }

        [GeneratedAttribute]
        public long PlatForm
        {
            get { return this.GetLong(P_PlatForm); }
            set { this.SetLong(P_PlatForm, value); }
        }
    }
}
namespace VALRELIO.Org.CommonlyUsedUser.Entities {

    /// <summary>
    /// Change record carrying ID, ChgId, AppId and UserId. CommonlyUsedUserChangeService selects
    /// these rows by UserId and AppId and writes each row's UserId and ChgId into its XML reply.
    /// </summary>
    [Serializable]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserChange", MetadataRuntimeType.Entity)]
    public class CommonlyUsedUserChange
        : BaseEntity
    {
        /// <summary>
        /// P_UserId and P_AppId also serve as the field names in the service's query filters, so
        /// renaming them changes those queries too.
        /// </summary>
        public const string P_ID = "ID";
        public const string P_ChgId = "ChgId";
        public const string P_AppId = "AppId";
        public const string P_UserId = "UserId";

        
        public CommonlyUsedUserChange(String typeName)
            : base(typeName)
        {}

        public CommonlyUsedUserChange()
            : base(METADATA_NAME)
        {}

        public const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserChange";

        protected CommonlyUsedUserChange(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Key
        /// </summary>
        [GeneratedAttribute]
        [SourceSerializable(false)]
        public LongKey EntityKey
        {
            get
            {
                // Same on-demand key as on CommonlyUsedUser, with the value taken from ID, but the
                // type name here is read from the TypeName property rather than from
                // GetTypeName().
                LongKey key = new LongKey(TypeName);
                key.Value = ID;
                return key;
            }
        }

        [GeneratedAttribute]
        public long ID
        {
            get { return this.GetLong(P_ID); }
            set { this.SetLong(P_ID, value); }
        }

        [GeneratedAttribute]
        public long ChgId
        {
            get { return this.GetLong(P_ChgId); }
            set { this.SetLong(P_ChgId, value); }
        }

        /// <summary>
        /// AppId is the only string field in this class. It is stored with SetString and matched as
        /// a string by the service filter.
        /// </summary>
        [GeneratedAttribute]
        public string AppId
        {
            get { return this.GetString(P_AppId); }
            set { this.SetString(P_AppId, value); }
        }

        [GeneratedAttribute]
        public long UserId
        {
            get { return this.GetLong(P_UserId); }
            set { this.SetLong(P_UserId, value); }
        }
    }
}
namespace VALRELIO.Org.CommonlyUsedUser.Entities {

    /// <summary>
    /// Group record with no ID field, so GroupId serves as its key. Its field names match the
    /// parameters of the group service's AddGroup (userId, appId, groupName, parentId, nodeType)
    /// and ModGroup (groupId, groupName, parentId, dispOrder) operations.
    /// </summary>
    [Serializable]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroup", MetadataRuntimeType.Entity)]
    public class CommonlyUsedUserGroup
        : BaseEntity
    {
        public const string P_GroupId = "GroupId";
        public const string P_ParentId = "ParentId";
        public const string P_GroupName = "GroupName";
        public const string P_NodeType = "NodeType";
        public const string P_AppId = "AppId";
        public const string P_UserId = "UserId";
        public const string P_DispOrder = "DispOrder";

        
        public CommonlyUsedUserGroup(String typeName)
            : base(typeName)
        {}

        public CommonlyUsedUserGroup()
            : base(METADATA_NAME)
        {}

        public const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroup";

        protected CommonlyUsedUserGroup(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Key
        /// </summary>
        [GeneratedAttribute]
        [SourceSerializable(false)]
        public LongKey EntityKey
        {
            get
            {
                // The key's Value is GroupId, so two group records with the same GroupId give keys
                // with the same Value.
                LongKey key = new LongKey(GetTypeName());
                key.Value = GroupId;
                return key;
            }
        }

        [GeneratedAttribute]
        public long GroupId
        {
            get { return this.GetLong(P_GroupId); }
            set { this.SetLong(P_GroupId, value); }
        }

        [GeneratedAttribute]
        public long ParentId
        {
            get { return this.GetLong(P_ParentId); }
            set { this.SetLong(P_ParentId, value); }
        }

        [GeneratedAttribute]
        public string GroupName
        {
            get { return this.GetString(P_GroupName); }
            set { this.SetString(P_GroupName, value); }
        }

        [GeneratedAttribute]
        public long NodeType
        {
            get { return this.GetLong(P_NodeType); }
            set { this.SetLong(P_NodeType, value); }
        }

        [GeneratedAttribute]
        public string AppId
        {
            get { return this.GetString(P_AppId); }
            set { this.SetString(P_AppId, value); }
        }

        [GeneratedAttribute]
        public long UserId
        {
            get { return this.GetLong(P_UserId); }
            set { this.SetLong(P_UserId, value); }
        }

        [GeneratedAttribute]
        public long DispOrder
        {
            get { return this.GetLong(P_DispOrder); }
            set { this.SetLong(P_DispOrder, value); }
        }
    }
}
namespace VALRELIO.Org.CommonlyUsedUser.Entities {

    /// <summary>
    /// Same four fields as CommonlyUsedUserChange (ID, ChgId, AppId, UserId) under its own metadata
    /// name. CommonlyUsedUserGroupChangeService filters these rows by UserId and AppId.
    /// </summary>
    [Serializable]
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    [BusinessAttribute("VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroupChange", MetadataRuntimeType.Entity)]
    public class CommonlyUsedUserGroupChange
        : BaseEntity
    {
        public const string P_ID = "ID";
        public const string P_ChgId = "ChgId";
        public const string P_AppId = "AppId";
        public const string P_UserId = "UserId";

        
        public CommonlyUsedUserGroupChange(String typeName)
            : base(typeName)
        {}

        public CommonlyUsedUserGroupChange()
            : base(METADATA_NAME)
        {}

        public const string METADATA_NAME = "VALRELIO.Org.CommonlyUsedUser.CommonlyUsedUserGroupChange";

        protected CommonlyUsedUserGroupChange(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Key
        /// </summary>
        [GeneratedAttribute]
        [SourceSerializable(false)]
        public LongKey EntityKey
        {
            get
            {
                // As in CommonlyUsedUserChange, the key's type name comes from TypeName and its
                // value from ID.
                LongKey key = new LongKey(TypeName);
                key.Value = ID;
                return key;
            }
        }

        [GeneratedAttribute]
        public long ID
        {
            get { return this.GetLong(P_ID); }
            set { this.SetLong(P_ID, value); }
        }

        [GeneratedAttribute]
        public long ChgId
        {
            get { return this.GetLong(P_ChgId); }
            set { this.SetLong(P_ChgId, value); }
        }

        [GeneratedAttribute]
        public string AppId
        {
            get { return this.GetString(P_AppId); }
            set { this.SetString(P_AppId, value); }
        }

        [GeneratedAttribute]
        public long UserId
        {
            get { return this.GetLong(P_UserId); }
            set { this.SetLong(P_UserId, value); }
        }
    }
}
