// Stand-in of the maker's runtime framework (VALRELIO.Runtime): named data sources, each a SQLite
// database file, and plain SQL run on them. Opening a data source applies the schema that ships
// with the services (Metadata/schema.sql) where its tables are missing.
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using VALRELIO.Runtime.Metadata.Entity;

namespace VALRELIO.Runtime.DataService
{
    public static class DataSources
    {
        public const string DefaultName = "Default";

        private static readonly ConcurrentDictionary<string, string> files = new ConcurrentDictionary<string, string>();

        public static void Open(string fileName, string name = DefaultName)
        {
            files[name] = fileName;
            using (SqliteConnection connection = Connect(name))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(EntityMetadata.Folder, "schema.sql"));
                command.ExecuteNonQuery();
            }
        }

        internal static SqliteConnection Connect(string name)
        {
            SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = files[name] }.ToString());
            connection.Open();
            return connection;
        }
    }

    public static class GSqlDataAccess
    {
        public static DataSet SelectDataSet(string dataSourceName, string sql)
        {
            DataSet dataSet = new DataSet();
            using (SqliteConnection connection = DataSources.Connect(dataSourceName))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    dataSet.Tables.Add(table);
                }
            }
            return dataSet;
        }
    }
}
