// Stand-in of the maker's runtime framework (VALRELIO.Runtime): the attributes that the generated
// code carries. Only BusinessAttribute is read, by ServiceFactory; the others just mark.
using System;

namespace VALRELIO.Runtime.Core.Loaders
{
    public enum MetadataRuntimeType
    {
        Entity,
        Service,
        BusinessObject
    }

    public enum TransactionType
    {
        Required
    }

    public sealed class GeneratedAttribute : Attribute
    {
    }

    public sealed class VersionAttribute : Attribute
    {
        public VersionAttribute(string version)
        {
        }
    }

    public sealed class SourceSerializableAttribute : Attribute
    {
        public SourceSerializableAttribute(bool serializable)
        {
        }
    }

    public sealed class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionType transactionType)
        {
        }
    }

    public sealed class BusinessAttribute : Attribute
    {
        public BusinessAttribute()
        {
        }

        public BusinessAttribute(string name, MetadataRuntimeType metaDataType)
        {
            Name = name;
            MetaDataType = metaDataType;
        }

        public string Name { get; set; }

        public MetadataRuntimeType MetaDataType { get; set; }
    }
}
