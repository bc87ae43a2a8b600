// Stand-in of the maker's runtime framework (VALRELIO.Runtime): the metadata of each entity, by its
// metadata name, read from Metadata/entities.json that ships with the services: its table, its key
// field and the column of each field.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace VALRELIO.Runtime.Metadata.Entity
{
    internal class EntityMetadata
    {
        internal static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Metadata");

        private static readonly Lazy<Dictionary<string, EntityMetadata>> entities = new Lazy<Dictionary<string, EntityMetadata>>(
            () => JsonSerializer.Deserialize<Dictionary<string, EntityMetadata>>(File.ReadAllText(Path.Combine(Folder, "entities.json"))));

        public string Table { get; set; }

        public string Key { get; set; }

        public Dictionary<string, string> Columns { get; set; }

        internal static EntityMetadata Get(string entityName)
        {
            return entities.Value[entityName];
        }
    }
}
