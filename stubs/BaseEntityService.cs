// Stand-in of the maker's runtime framework (VALRELIO.Runtime): entity services that store and read
// entities in the SQLite data source through the entity metadata, with every value a parameter, and
// the factory that hands out the services.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.Metadata.Entity;

namespace VALRELIO.Runtime.Biz.Service
{
    public interface IBaseEntityService<TKey, TEntity>
    {
        TEntity GetEntity(TKey key);

        IList<TEntity> GetEntityList(Criteria criteria);

        TKey InsertEntity(TEntity entity);

        int UpdateEntity(TEntity entity);

        int DeleteEntityByFilter(Filter filter);
    }

    public abstract class BaseEntityService<TKey, TEntity> : IBaseEntityService<TKey, TEntity>
        where TEntity : BaseEntity, new()
    {
        private readonly EntityMetadata metadata;

        protected BaseEntityService(string entityName)
        {
            metadata = EntityMetadata.Get(entityName);
        }

        public string DataSourceName
        {
            get { return DataSources.DefaultName; }
        }

        /// <summary>
        /// Null when no row has that key.
        /// </summary>
        public TEntity GetEntity(TKey key)
        {
            return Select(Filter.Equal(metadata.Key, key), new List<string>()).FirstOrDefault();
        }

        public IList<TEntity> GetEntityList(Criteria criteria)
        {
            return Select(criteria.Filter, criteria.Sorts);
        }

        /// <summary>
        /// Writes the fields that are set, but the key, and returns the key the database gave the row.
        /// </summary>
        public TKey InsertEntity(TEntity entity)
        {
            List<object> values = new List<object>();
            List<string> fields = entity.Fields.Keys.Where(field => field != metadata.Key).ToList();
            string sql = "INSERT INTO " + metadata.Table + " (" + string.Join(", ", fields.Select(field => metadata.Columns[field]))
                + ") VALUES (" + string.Join(", ", fields.Select(field => Parameter(values, entity.Fields[field])))
                + ") RETURNING " + metadata.Columns[metadata.Key];
            return Run(sql, values, command => (TKey)Convert.ChangeType(command.ExecuteScalar(), typeof(TKey)));
        }

        /// <summary>
        /// Writes the fields that are set to the row with the entity's key.
        /// </summary>
        public int UpdateEntity(TEntity entity)
        {
            List<object> values = new List<object>();
            IEnumerable<string> fields = entity.Fields.Keys.Where(field => field != metadata.Key);
            string sql = "UPDATE " + metadata.Table + " SET " + string.Join(", ", fields.Select(field => metadata.Columns[field] + " = " + Parameter(values, entity.Fields[field])))
                + Where(Filter.Equal(metadata.Key, entity.Fields[metadata.Key]), values);
            return Run(sql, values, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Returns the count of rows deleted.
        /// </summary>
        public int DeleteEntity(TKey key)
        {
            return DeleteEntityByFilter(Filter.Equal(metadata.Key, key));
        }

        public int DeleteEntityByFilter(Filter filter)
        {
            List<object> values = new List<object>();
            return Run("DELETE FROM " + metadata.Table + Where(filter, values), values, command => command.ExecuteNonQuery());
        }

        private IList<TEntity> Select(Filter filter, IList<string> sorts)
        {
            List<object> values = new List<object>();
            List<KeyValuePair<string, string>> columns = metadata.Columns.ToList();
            string sql = "SELECT " + string.Join(", ", columns.Select(column => column.Value)) + " FROM " + metadata.Table + Where(filter, values);
            if (sorts.Count > 0)
            {
                sql += " ORDER BY " + string.Join(", ", sorts.Select(field => metadata.Columns[field]));
            }
            return Run(sql, values, command =>
            {
                List<TEntity> list = new List<TEntity>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        TEntity entity = new TEntity();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            if (!reader.IsDBNull(i))
                            {
                                entity.Fields[columns[i].Key] = reader.GetValue(i);
                            }
                        }
                        list.Add(entity);
                    }
                }
                return list;
            });
        }

        private string Where(Filter filter, List<object> values)
        {
            if (filter == null)
            {
                return "";
            }
            return " WHERE " + string.Join(" AND ", filter.Conditions.Select(condition => metadata.Columns[condition.Key] + " = " + Parameter(values, condition.Value)));
        }

        private static string Parameter(List<object> values, object value)
        {
            values.Add(value);
            return "$p" + (values.Count - 1);
        }

        private T Run<T>(string sql, List<object> values, Func<SqliteCommand, T> run)
        {
            using (SqliteConnection connection = DataSources.Connect(DataSourceName))
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Count; i++)
                {
                    command.Parameters.AddWithValue("$p" + i, values[i] ?? DBNull.Value);
                }
                return run(command);
            }
        }
    }

    public static class VALRELIOService
    {
        public static int DeleteEntityByFilter<TKey, TEntity>(IBaseEntityService<TKey, TEntity> service, Filter filter)
        {
            return service.DeleteEntityByFilter(filter);
        }
    }

    /// <summary>
    /// Hands out one instance of the class marked [Business(…, MetadataRuntimeType.Service)] that
    /// implements the service interface, created through its non-public constructor as needed.
    /// </summary>
    public static class ServiceFactory
    {
        private static readonly ConcurrentDictionary<Type, object> services = new ConcurrentDictionary<Type, object>();

        public static T GetService<T>()
        {
            return (T)services.GetOrAdd(typeof(T), type => Activator.CreateInstance(type.Assembly.GetTypes().Single(
                implementation => type.IsAssignableFrom(implementation)
                    && implementation.GetCustomAttribute<BusinessAttribute>()?.MetaDataType == MetadataRuntimeType.Service), true));
        }
    }
}
