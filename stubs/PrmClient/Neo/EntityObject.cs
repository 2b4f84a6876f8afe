// Stand-in for the host client's data layer (Neo.Core): entities are property bags over the rows of an
// in-memory store that ObjectContext loads from an XML data file; typed properties read and write those values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Neo.Core
{
    public enum SortDirection { Ascending, Descending, Asc = Ascending }

    /// <summary>Names the column that keys an entity's table when it is not the type name less its prefixes plus "Uid".</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class KeyAttribute : Attribute { public readonly string Name; public KeyAttribute(string name) { Name = name; } }

    /// <summary>Puts an entity type (a view) over the rows of another table.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute { public readonly string Name; public TableAttribute(string name) { Name = name; } }

    public interface IEntityObject
    {
        ObjectContext Context { get; }
        bool IsCreated { get; }
        object GetProperty(string name);
        void SetProperty(string name, object value);
        bool IsDBNullValue(string name);
        bool IsModifiedProperty(string name);
        void Delete();
        T GetPrimaryKeyValue<T>();
    }

    public class EntityMap
    {
        static readonly Dictionary<Type, EntityMap> maps = new Dictionary<Type, EntityMap>();
        static Dictionary<string, Type> tables;
        public Type ObjectType { get; private set; }
        public string TableName { get; private set; }
        public string KeyName { get; private set; }

        public static EntityMap For(Type type)
        {
            lock (maps)
            {
                if (!maps.TryGetValue(type, out EntityMap map))
                {
                    string table = type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name;
                    Type tableType = type.Name == table ? type : TableType(table);
                    string key = (tableType ?? type).GetCustomAttribute<KeyAttribute>()?.Name;
                    if (key == null)
                    {
                        key = table;
                        foreach (string prefix in new[] { "Garvivex", "View", "Find", "List" })
                            if (key.StartsWith(prefix) && key.Length > prefix.Length) key = key.Substring(prefix.Length);
                        key += "Uid";
                    }
                    maps[type] = map = new EntityMap { ObjectType = type, TableName = table, KeyName = key };
                }
                return map;
            }
        }

        /// <summary>The entity type that holds a table's own name.</summary>
        public static Type TableType(string table)
        {
            if (tables == null)
                tables = typeof(EntityObject).Assembly.GetTypes().Where(t => typeof(EntityObject).IsAssignableFrom(t) && !t.IsAbstract)
                    .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            tables.TryGetValue(table, out Type type);
            return type;
        }
    }

    /// <summary>One row of a table: its column values (absent = database null) and what this context did to it.</summary>
    internal class Row
    {
        public readonly string Table;
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Modified = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool Created, Deleted, Dirty;
        public Row(string table) { Table = table; }
        public Row Clone()
        {
            Row r = new Row(Table) { Created = Created, Deleted = Deleted };
            foreach (var kv in Values) r.Values[kv.Key] = kv.Value;
            r.Modified.UnionWith(Modified);
            return r;
        }
    }

    public class EntityObject : IEntityObject
    {
        internal Row Row;
        public ObjectContext Context { get; internal set; }
        public EntityMap EntityMap => EntityMap.For(GetType());
        public bool IsCreated => Row.Created;
        public bool IsDeleted => Row.Deleted;
        public object PrimaryKey => GetProperty(EntityMap.KeyName);
        public T GetPrimaryKeyValue<T>() => (T)PrimaryKey;

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object v = Row.Values.TryGetValue(name, out object raw) ? Values.To(raw, typeof(T)) : null;
            return v == null ? default(T) : (T)v;
        }

        /// <summary>A nullable view of a column, for the "…Null" properties.</summary>
        protected T? GetNull<T>(string name) where T : struct
        {
            return Row.Values.TryGetValue(name, out object raw) && raw != null ? (T?)Values.To(raw, typeof(T)) : null;
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            object old = Row.Values.TryGetValue(name, out object raw) ? raw : null;
            if (value == null) Row.Values.Remove(name); else Row.Values[name] = value;
            if (Equals(Values.To(old, value?.GetType() ?? typeof(object)), value)) return;
            Row.Modified.Add(name);
            Row.Dirty = true;
            OnPropertyChanged(name);
        }

        protected virtual void OnPropertyChanged(string name) { }

        /// <summary>The entity that a foreign key column of this row ("X" reads "XUid") points at.</summary>
        protected T Rel<T>([CallerMemberName] string name = null) where T : EntityObject
        {
            object key = GetProperty(name + "Uid");
            return key == null || Guid.Empty.Equals(key) ? null : Context.FindObject<T>(key);
        }

        /// <summary>The extension row that shares this row's key.</summary>
        protected T Ext<T>() where T : EntityObject => Context.FindObject<T>(PrimaryKey);

        /// <summary>The rows of another table whose column points at this row.</summary>
        protected IEntityObjectList<T> Children<T>(string column) where T : EntityObject
        {
            object key = PrimaryKey;
            return new EntityObjectList<T>(Context.All<T>().Where(e => Values.Equal(e.GetProperty(column), key)));
        }

        public object GetProperty(string name)
        {
            int dot = name.IndexOf('.');
            if (dot > 0) return (GetProperty(name.Substring(0, dot)) as EntityObject)?.GetProperty(name.Substring(dot + 1));
            PropertyInfo p = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (Row.Values.TryGetValue(name, out object raw))
                return p == null || !p.CanRead || typeof(EntityObject).IsAssignableFrom(p.PropertyType) ? raw
                    : Values.To(raw, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            if (p != null && p.DeclaringType != typeof(EntityObject) && (typeof(EntityObject).IsAssignableFrom(p.PropertyType)
                || typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string) || !p.CanWrite))
                return p.GetValue(this);
            return null;
        }

        public void SetProperty(string name, object value)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                // A path through a foreign key (X of XUid) only shows the row it points at; it does not edit that row.
                if (GetType().GetProperty(name.Substring(0, dot) + "Uid", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null) return;
                (GetProperty(name.Substring(0, dot)) as EntityObject)?.SetProperty(name.Substring(dot + 1), value);
                return;
            }
            PropertyInfo p = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (p != null && p.CanWrite && p.DeclaringType != typeof(EntityObject)) value = Values.To(value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            Set(value, p?.Name ?? name);
        }

        public bool IsDBNullValue(string name) => GetProperty(name) == null;

        public bool IsModifiedProperty(string name) => Row.Modified.Contains(name);

        public void Delete()
        {
            Row.Deleted = true;
            Row.Dirty = true;
        }

        public override string ToString() => (GetProperty("Name") ?? PrimaryKey)?.ToString();
    }

    /// <summary>Conversions between the typed values of the entities and the text of the data file.</summary>
    public static class Values
    {
        public static object To(object v, Type t)
        {
            if (v == null || v is DBNull) return null;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(NeoDate)) t = typeof(DateTime);
            if (t == typeof(object) || t.IsInstanceOfType(v)) return v;
            string s = v as string;
            if (s != null && s.Trim().Length == 0 && t != typeof(string)) return null;
            if (t == typeof(Guid)) return s != null ? Guid.Parse(s) : (Guid)v;
            if (t == typeof(bool) && s != null) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(DateTime) && s != null) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt32(v, CultureInfo.InvariantCulture));
            if (t == typeof(string)) return Text(v);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public static string Text(object v)
        {
            if (v is DateTime d) return d.ToString("s", CultureInfo.InvariantCulture);
            if (v is bool b) return b ? "true" : "false";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Compares two column values the way the database would: by the type of the typed side, text without case.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            Type t = !(a is string) ? a.GetType() : b.GetType();
            if (t.IsEnum || IsNumber(t) && IsNumber(a.GetType()) && IsNumber(b.GetType())) t = typeof(decimal);
            if (t == typeof(string))
                return string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
            return ((IComparable)To(a, t)).CompareTo(To(b, t));
        }

        public static bool Equal(object a, object b) => Compare(a, b) == 0;

        static bool IsNumber(Type t) => t == typeof(int) || t == typeof(short) || t == typeof(long) || t == typeof(byte) || t == typeof(decimal)
            || t == typeof(double) || t == typeof(float) || t.IsEnum;
    }

    public interface IEntityObjectList : IEnumerable
    {
        int Count { get; }
        IEntityObject this[int index] { get; }
    }

    public interface IEntityObjectList<T> : IEntityObjectList, IEnumerable<T>
    {
        new T this[int index] { get; }
        T FindFirst(string qualifier, params object[] args);
        IEntityObjectList<T> Find(string qualifier, params object[] args);
        void Find(IEntityObjectList<T> target, string qualifier, params object[] args);
        void Sort(string property, SortDirection direction);
        IEntityObjectList<T> GetSortedList(string property);
        void InvalidateCache();
    }

    public class EntityObjectList<T> : System.Collections.ObjectModel.Collection<T>, IEntityObjectList<T> where T : EntityObject
    {
        public EntityObjectList(IEnumerable<T> items) : base(items.Where(e => !e.IsDeleted).ToList()) { }
        IEntityObject IEntityObjectList.this[int index] => this[index];
        public T FindFirst(string qualifier, params object[] args) => Find(qualifier, args).FirstOrDefault();
        public IEntityObjectList<T> Find(string qualifier, params object[] args)
        {
            Qualifier q = new Qualifier(qualifier, args);
            return new EntityObjectList<T>(this.Where(q.Matches));
        }
        /// <summary>Adds the matching entities to another list.</summary>
        public void Find(IEntityObjectList<T> target, string qualifier, params object[] args)
        {
            foreach (T e in Find(qualifier, args)) ((ICollection<T>)target).Add(e);
        }
        public void Sort(string property, SortDirection direction)
        {
            var sorted = this.OrderBy(e => e.GetProperty(property), Comparer<object>.Create(Values.Compare)).ToList();
            if (direction == SortDirection.Descending) sorted.Reverse();
            Items.Clear();
            foreach (T e in sorted) Items.Add(e);
        }
        public IEntityObjectList<T> GetSortedList(string property)
        {
            var sorted = new EntityObjectList<T>(this);
            sorted.Sort(property, SortDirection.Ascending);
            return sorted;
        }
        /// <summary>Relation lists are read afresh from the context each time, so there is no cache to drop.</summary>
        public void InvalidateCache() { }
    }

    /// <summary>Base of the typed factories: finds and creates the entities of one type in a context.</summary>
    public class ObjectFactory
    {
        public ObjectContext Context { get; private set; }
        public EntityMap EntityMap { get; private set; }
        public ObjectFactory(ObjectContext context, Type type) { Context = context; EntityMap = EntityMap.For(type); }
        public IEntityObject FindFirst(string qualifier, params object[] args) =>
            new EntityObjectList<EntityObject>(Context.All(EntityMap.ObjectType)).FindFirst(qualifier, args);
    }

    public class EntityFactory<T> : ObjectFactory where T : EntityObject
    {
        public EntityFactory(ObjectContext context) : base(context, typeof(T)) { }
        public T CreateObject(object key) => (T)Context.CreateObject(typeof(T), key);
        public T FindObject(object key) => Context.FindObject<T>(key);
        public IEntityObjectList<T> Find(string qualifier, params object[] args) => new EntityObjectList<T>(Context.All<T>()).Find(qualifier, args);
        public new T FindFirst(string qualifier, params object[] args) => Find(qualifier, args).FirstOrDefault();
        public T FindUnique(string qualifier, params object[] args)
        {
            var found = Find(qualifier, args);
            if (found.Count > 1) throw new InvalidOperationException("More than one " + typeof(T).Name + " matches " + qualifier);
            return found.FirstOrDefault();
        }
        public IEntityObjectList<T> FetchEntityList(string procedure, params object[] args) =>
            new EntityObjectList<T>(Context.FetchEntityList(procedure, args).Cast<EntityObject>().Select(Context.As<T>));
    }
}
