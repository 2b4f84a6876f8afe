// Stand-in for the host client's object context (Neo.Core.ObjectContext): an in-memory store that a root context
// loads from an XML data file (<Data><Table Column="value" …/>…</Data>) and writes back on SaveChanges; a child
// context works on its own copy of its parent's rows and hands its changes to the parent when it is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Neo.Database;

namespace Neo.Core
{
    public class ObjectContext : IDisposable
    {
        readonly ObjectContext parent;
        readonly string dataFile;
        readonly Dictionary<string, List<Row>> tables = new Dictionary<string, List<Row>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<Row, Dictionary<Type, EntityObject>> entities = new Dictionary<Row, Dictionary<Type, EntityObject>>();

        /// <summary>Commands that run against the store when the context is saved.</summary>
        public List<DbObjectContextCommand> DataStoreCommands { get; } = new List<DbObjectContextCommand>();

        public string DataFile => parent?.DataFile ?? dataFile;

        public ObjectContext(string dataFile)
        {
            this.dataFile = dataFile;
            foreach (XElement e in XDocument.Load(dataFile).Root.Elements())
            {
                Row row = new Row(e.Name.LocalName);
                foreach (XAttribute a in e.Attributes()) row.Values[a.Name.LocalName] = a.Value;
                Rows(row.Table).Add(row);
            }
        }

        ObjectContext(ObjectContext parent)
        {
            this.parent = parent;
            foreach (var t in parent.tables) tables[t.Key] = t.Value.Select(r => r.Clone()).ToList();
        }

        public ObjectContext CreateChildContext() => new ObjectContext(this);

        /// <summary>Makes empty entity lists.</summary>
        public static EntityMapFactory EntityMapFactory { get; } = new EntityMapFactory();

        List<Row> Rows(string table)
        {
            if (!tables.TryGetValue(table, out List<Row> rows)) tables[table] = rows = new List<Row>();
            return rows;
        }

        internal T As<T>(EntityObject e) where T : EntityObject => e as T ?? (T)Wrap(typeof(T), e.Row);

        EntityObject Wrap(Type type, Row row)
        {
            if (!entities.TryGetValue(row, out var byType)) entities[row] = byType = new Dictionary<Type, EntityObject>();
            if (!byType.TryGetValue(type, out EntityObject e))
            {
                e = (EntityObject)Activator.CreateInstance(type);
                e.Row = row;
                e.Context = this;
                byType[type] = e;
            }
            return e;
        }

        /// <summary>Every live row of the type's table, in the order of the store.</summary>
        public IEnumerable<T> All<T>() where T : EntityObject => All(typeof(T)).Cast<T>();

        public IEnumerable<EntityObject> All(Type type) =>
            Rows(EntityMap.For(type).TableName).Where(r => !r.Deleted).Select(r => Wrap(type, r)).ToList();

        public IEntityObject CreateObject(Type type, object key)
        {
            EntityMap map = EntityMap.For(type);
            Row row = new Row(map.TableName) { Created = true, Dirty = true };
            row.Values[map.KeyName] = key;
            Rows(map.TableName).Add(row);
            return Wrap(type, row);
        }

        public T CreateObject<T>() where T : EntityObject => (T)CreateObject(typeof(T), Guid.NewGuid());

        public IEntityObject FindObject(Type type, object key)
        {
            string keyName = EntityMap.For(type).KeyName;
            return All(type).FirstOrDefault(e => Values.Equal(e.GetProperty(keyName), key));
        }

        public T FindObject<T>(object key) where T : EntityObject => (T)FindObject(typeof(T), key);

        public IEntityObject GetObjectFromTable(string table, object key) => FindObject(EntityMap.TableType(table), key);

        public T GetObjectFromTable<T>(object key) where T : EntityObject => FindObject<T>(key);

        /// <summary>Raised with the rows each stored procedure fetched, for a screen that shows what a fetch brought in.</summary>
        public event Action<IEntityObjectList> Fetched;

        /// <summary>Runs a stored procedure of the store; its parameters come as name, value pairs.</summary>
        public IEntityObjectList FetchEntityList(string procedure, params object[] args)
        {
            var rows = new EntityObjectList<EntityObject>(StoredProcedures.Run(this, procedure, args) ?? Enumerable.Empty<EntityObject>());
            Fetched?.Invoke(rows);
            return rows;
        }

        public object ExecuteScalar(DbObjectContextCommand command) =>
            StoredProcedures.Run(this, command.Name, command.Parameters.SelectMany(p => new[] { p.Key, p.Value }).ToArray())?.FirstOrDefault();

        /// <summary>Everything is in memory, so no type has to be fetched again: marking one as loaded or not changes nothing.</summary>
        public void MarkAsLoaded(Type type) { }

        public void UnMarkAsLoaded(Type type) { }

        public void SaveChanges()
        {
            if (parent == null)
            {
                foreach (DbObjectContextCommand command in DataStoreCommands) ExecuteScalar(command);
                DataStoreCommands.Clear();
                // Like a database, the file takes only this context's changed rows: what other contexts saved stays.
                XDocument file = XDocument.Load(dataFile);
                foreach (var t in tables)
                {
                    string key = EntityMap.For(EntityMap.TableType(t.Key) ?? typeof(EntityObject)).KeyName;
                    foreach (Row r in t.Value.Where(r => r.Dirty))
                    {
                        XElement old = file.Root.Elements().FirstOrDefault(e => e.Name.LocalName.Equals(t.Key, StringComparison.OrdinalIgnoreCase)
                            && Values.Equal((string)e.Attribute(key), r.Values.TryGetValue(key, out object k) ? k : null));
                        XElement row = r.Deleted ? null : new XElement(r.Table, r.Values.Where(v => v.Value != null).Select(v => new XAttribute(v.Key, Values.Text(v.Value))));
                        if (old == null) file.Root.Add(row);
                        else if (row == null) old.Remove();
                        else old.ReplaceWith(row);
                    }
                    t.Value.RemoveAll(r => r.Deleted);
                    foreach (Row r in t.Value) { r.Created = r.Dirty = false; r.Modified.Clear(); }
                }
                file.Save(dataFile);
            }
            else
            {
                foreach (var t in tables)
                    foreach (Row r in t.Value.Where(r => r.Dirty))
                    {
                        string key = EntityMap.For(EntityMap.TableType(t.Key) ?? typeof(EntityObject)).KeyName;
                        Row target = parent.Rows(t.Key).FirstOrDefault(p => Values.Equal(p.Values.TryGetValue(key, out object k) ? k : null, r.Values[key]));
                        if (target == null) parent.Rows(t.Key).Add(target = new Row(t.Key) { Created = true });
                        target.Values.Clear();
                        foreach (var v in r.Values) target.Values[v.Key] = v.Value;
                        target.Modified.UnionWith(r.Modified);
                        target.Deleted = r.Deleted;
                        target.Dirty = true;
                        r.Dirty = false;
                    }
                parent.DataStoreCommands.AddRange(DataStoreCommands);
                DataStoreCommands.Clear();
            }
        }

        /// <summary>The database options of a save (concurrency, timeout, transaction, callback) change nothing in memory.</summary>
        public void SaveChanges(bool force, int timeout, object transaction, object callback) => SaveChanges();

        public void Dispose() { }
    }

    public class EntityMapFactory
    {
        public IEntityObjectList<T> CreateEntityList<T>() where T : EntityObject => new EntityObjectList<T>(Enumerable.Empty<T>());
    }
}
