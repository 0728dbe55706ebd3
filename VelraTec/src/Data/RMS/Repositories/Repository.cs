/*
 * Maps an entity type onto one table by reflection and does its reads and writes on the current
 * context's connection. Find and FindKey load rows into new entities and hand each to the context
 * with a snapshot of its column values, while Add hands one over without a snapshot. At commit,
 * the context calls back through ITableMap: it inserts entities that have no snapshot and updates
 * those whose values have changed.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace VelraTec.Data.RMS.Repositories
{
    public interface IRepository<T>
    {
        T GenerateNew();
        void Add(T entity);
        IEnumerable<T> Find(Func<T, bool> predicate);
        T FindKey(object key);
        void CommitChanges();
    }

    /// <summary>
    /// Maps entity T to one table of the store database: each public read/write property of a
    /// plain type is a column of the same name. The SQL is written for both SQL Server and SQLite.
    /// </summary>
    public abstract class Repository<T> : IRepository<T>, ITableMap where T : class, new()
    {
        private readonly string table;
        private readonly PropertyInfo key;
        private readonly bool keyGenerated;
        private readonly PropertyInfo[] columns;

        protected Repository(string table, string key, bool keyGenerated = true)
        {
            this.table = table;
            this.key = typeof(T).GetProperty(key);
            this.keyGenerated = keyGenerated;
            // Columns are fixed at construction as writable value-type or string properties, so a
            // property such as ItemEntity.RestaurantItem is left out of every read, insert and
            // update.
            columns = typeof(T).GetProperties().Where(p => p.CanWrite && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))).ToArray();
        }

        /// <summary>
        /// Read on each use, so replacing LordeNixContextProvider.Instance moves later calls to the
        /// new context's connection and tracking.
        /// </summary>
        private static LordeNixContextProvider Context => LordeNixContextProvider.Instance;

        public virtual T GenerateNew()
        {
            return new T();
        }

        public void Add(T entity)
        {
            Context.Track(this, entity, true);
        }

        public IEnumerable<T> Find(Func<T, bool> predicate)
        {
            // Reads the whole table and filters in memory; every matching row is tracked, so each
            // one is snapshotted now and compared at commit.
            return Track(Load(null).Where(predicate).ToList());
        }

        public T FindKey(object keyValue)
        {
            // SingleOrDefault gives null when no row matches and throws when more than one does;
            // the rows are tracked before that check.
            return Track(Load(keyValue).ToList()).SingleOrDefault();
        }

        public void CommitChanges()
        {
            Context.CommitChanges();
        }

        private List<T> Track(List<T> found)
        {
            found.ForEach(entity => Context.Track(this, entity, false));
            return found;
        }

        private IEnumerable<T> Load(object keyValue)
        {
            var where = keyValue == null ? "" : $" WHERE [{key.Name}] = @{key.Name}";
            using (var command = Command($"SELECT * FROM [{table}]{where}"))
            {
                if (keyValue != null)
                    AddParameter(command, key, keyValue);
                using (var reader = command.ExecuteReader())
                {
                    var found = new List<T>();
                    while (reader.Read())
                    {
                        var entity = new T();
                        foreach (var column in columns)
                            column.SetValue(entity, FromDb(reader[column.Name], column.PropertyType));
                        found.Add(entity);
                    }
                    return found;
                }
            }
        }

        object[] ITableMap.Values(object entity)
        {
            return columns.Select(c => c.GetValue(entity)).ToArray();
        }

        void ITableMap.Insert(object entity)
        {
            Insert((T)entity);
        }

        /// <summary>
        /// Inserts the row; a generated key is read back as the table's highest.
        /// </summary>
        protected virtual void Insert(T entity)
        {
            // A generated key is left to the database; a supplied key, as in Configuration, is
            // inserted like any other column.
            var inserted = columns.Where(c => !(keyGenerated && c == key)).ToList();
            using (var command = Command($"INSERT INTO [{table}] ({string.Join(", ", inserted.Select(c => $"[{c.Name}]"))}) VALUES ({string.Join(", ", inserted.Select(c => "@" + c.Name))})"))
            {
                inserted.ForEach(c => AddParameter(command, c, c.GetValue(entity)));
                command.ExecuteNonQuery();
            }
            // MAX reads the table's highest key, for example 42 after rows 1 to 41, and sets it on
            // the entity, where ItemRepository reads it.
            if (keyGenerated)
                using (var command = Command($"SELECT MAX([{key.Name}]) FROM [{table}]"))
                    key.SetValue(entity, FromDb(command.ExecuteScalar(), key.PropertyType));
        }

        void ITableMap.Update(object entity)
        {
            var set = columns.Where(c => c != key).ToList();
            using (var command = Command($"UPDATE [{table}] SET {string.Join(", ", set.Select(c => $"[{c.Name}] = @{c.Name}"))} WHERE [{key.Name}] = @{key.Name}"))
            {
                // Every column is bound, the key included; the key's parameter feeds the WHERE
                // clause and the rest feed the SET list.
                columns.ToList().ForEach(c => AddParameter(command, c, c.GetValue(entity)));
                command.ExecuteNonQuery();
            }
        }

        private static DbCommand Command(string sql)
        {
            var command = Context.Connection.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        private static void AddParameter(DbCommand command, PropertyInfo column, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@" + column.Name;
            // Null becomes DBNull, and an enum is stored as its number, so CayanCardType.Visa is
            // written as 1.
            parameter.Value = value == null ? DBNull.Value : column.PropertyType.IsEnum ? Convert.ToInt32(value) : value;
            command.Parameters.Add(parameter);
        }

        private static object FromDb(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt32(value));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
