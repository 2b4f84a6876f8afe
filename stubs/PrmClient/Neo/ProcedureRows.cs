// Stand-in helpers for the store's stored procedures (StoredProcedures): a command that inserts one row from its
// parameters, and a row that a procedure answers without storing it.
using System;
using Neo.Core;

namespace Neo.Core
{
    internal static class ProcedureRows
    {
        /// <summary>Inserts a row of T with a new key and the named columns from the parameters ("@Name", or "Name" as SQL Server also takes).</summary>
        internal static EntityObject[] Insert<T>(ObjectContext c, Func<string, object> p, string columns) where T : EntityObject
        {
            IEntityObject row = c.CreateObject(typeof(T), Guid.NewGuid());
            foreach (string column in columns.Split(' ')) row.SetProperty(column, p("@" + column) ?? p(column));
            return null;
        }

        /// <summary>A row of a procedure's answer: it belongs to the context but not to its tables.</summary>
        internal static T Answer<T>(ObjectContext c) where T : EntityObject, new() =>
            new T { Row = new Row(EntityMap.For(typeof(T)).TableName), Context = c };
    }
}
