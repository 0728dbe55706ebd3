using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using LORDENIX.Payments.Configuration;

namespace VelraTec.Data.RMS
{
    /// <summary>
    /// The store database's unit of work. Entities that the repositories hand out or are given are
    /// kept here; CommitChanges inserts the added ones and updates the handed-out ones that changed.
    /// </summary>
    public class LordeNixContextProvider
    {
        private static LordeNixContextProvider instance;

        private readonly List<Entry> entries = new List<Entry>();

        /// <param name="connection">An open connection to the store database.</param>
        public LordeNixContextProvider(DbConnection connection)
        {
            Connection = connection;
        }

        /// <summary>
        /// The current context: by default over the store database that the settings library names
        /// (RMSDatabase.Store); a host hands in its own connection by setting a new context here.
        /// </summary>
        public static LordeNixContextProvider Instance
        {
            get { return instance ?? (instance = new LordeNixContextProvider((SqlConnection)RMSDatabase.Store)); }
            set { instance = value; }
        }

        public DbConnection Connection { get; }

        internal void Track(ITableMap map, object entity, bool added)
        {
            entries.Add(new Entry { Map = map, Entity = entity, Saved = added ? null : map.Values(entity) });
        }

        public void CommitChanges()
        {
            foreach (var entry in entries)
            {
                if (entry.Saved == null)
                    entry.Map.Insert(entry.Entity);
                else if (!entry.Saved.SequenceEqual(entry.Map.Values(entry.Entity)))
                    entry.Map.Update(entry.Entity);
                entry.Saved = entry.Map.Values(entry.Entity);
            }
        }

        private class Entry
        {
            public ITableMap Map;
            public object Entity;
            public object[] Saved;
        }
    }

    internal interface ITableMap
    {
        object[] Values(object entity);
        void Insert(object entity);
        void Update(object entity);
    }
}
