// Stand-in for the host client's database commands (Neo.Database): a named command with its parameters, run by
// the store's in-memory stored procedures (StoredProcedures) when it is executed or its context is saved.
using System.Collections.Generic;

namespace Neo.Database
{
    public class DbObjectContextCommand
    {
        public string Name { get; private set; }
        public List<KeyValuePair<string, object>> Parameters { get; } = new List<KeyValuePair<string, object>>();
        public DbObjectContextCommand(string name) { Name = name; }
        public void AddParameter(string name, object value) => Parameters.Add(new KeyValuePair<string, object>(name, value));
    }
}

namespace Neo.Database.DataStoreCommand
{
    /// <summary>Matches the commands of one name, to find one already queued.</summary>
    public class Predicate
    {
        readonly string name;
        public Predicate(string name) { this.name = name; }
        public bool Match(Neo.Database.DbObjectContextCommand command) => command.Name == name;
    }
}
