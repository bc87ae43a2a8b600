// Stand-in of the maker's runtime framework (VALRELIO.Runtime): an entity keeps its field values by
// field name; BaseEntityService maps the names to columns through the entity metadata.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VALRELIO.Runtime.DataObject.Entity
{
    [Serializable]
    public abstract class BaseEntity
    {
        internal readonly Dictionary<string, object> Fields = new Dictionary<string, object>();

        protected BaseEntity(string typeName)
        {
            TypeName = typeName;
        }

        protected BaseEntity(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                Fields[entry.Name] = entry.Value;
            }
            TypeName = (string)Fields[nameof(TypeName)];
            Fields.Remove(nameof(TypeName));
        }

        public string TypeName { get; }

        public string GetTypeName()
        {
            return TypeName;
        }

        public long GetLong(string field)
        {
            object value;
            return Fields.TryGetValue(field, out value) ? Convert.ToInt64(value) : 0;
        }

        public void SetLong(string field, long value)
        {
            Fields[field] = value;
        }

        public string GetString(string field)
        {
            object value;
            return Fields.TryGetValue(field, out value) ? Convert.ToString(value) : null;
        }

        public void SetString(string field, string value)
        {
            Fields[field] = value;
        }
    }

    public class LongKey
    {
        public LongKey(string typeName)
        {
        }

        public long Value { get; set; }
    }
}
