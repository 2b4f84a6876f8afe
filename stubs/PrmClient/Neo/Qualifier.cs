// Stand-in for the host client's qualifier strings (Neo.Core): "Column = {0} AND (Other != {1} OR Path.Column LIKE {2})",
// evaluated against the entities of a context. {n} takes the n-th argument; a null argument matches a database null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Neo.Core
{
    public class Qualifier
    {
        readonly List<string> tokens;
        readonly object[] args;
        int pos;
        IEntityObject entity;

        public Qualifier(string text, params object[] args)
        {
            tokens = Regex.Matches(text ?? "", @"\{\d+\}|!=|[=()]|[\w.@]+").Cast<Match>().Select(m => m.Value).ToList();
            this.args = args ?? new object[] { null };
        }

        public bool Matches(IEntityObject e)
        {
            if (tokens.Count == 0) return true;
            entity = e;
            pos = 0;
            return Or();
        }

        string Peek => pos < tokens.Count ? tokens[pos] : null;
        bool Take(string word)
        {
            if (Peek == null || !Peek.Equals(word, StringComparison.OrdinalIgnoreCase)) return false;
            pos++;
            return true;
        }

        bool Or()
        {
            bool result = And();
            while (Take("OR")) result |= And();
            return result;
        }

        bool And()
        {
            bool result = Term();
            while (Take("AND")) result &= Term();
            return result;
        }

        bool Term()
        {
            if (Take("("))
            {
                bool inner = Or();
                Take(")");
                return inner;
            }
            object left = entity.GetProperty(tokens[pos++]);
            string op = tokens[pos++].ToUpperInvariant();
            if (op == "IN")
            {
                Take("(");
                var set = new List<object>();
                while (!Take(")")) set.Add(Value());
                return set.Any(v => v is System.Collections.IEnumerable list && !(v is string) ? list.Cast<object>().Any(x => Values.Equal(left, x)) : Values.Equal(left, v));
            }
            object right = Value();
            if (left == null || right == null)
                return op == "=" ? left == right : op == "!=" && left != right;
            switch (op)
            {
                case "=": return Values.Compare(left, right) == 0;
                case "!=": return Values.Compare(left, right) != 0;
                case "LIKE":
                    return Regex.IsMatch(Values.Text(left), "^" + Regex.Escape(Values.Text(right)).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            throw new FormatException("Unknown operator " + op);
        }

        object Value()
        {
            string t = tokens[pos++];
            return t.StartsWith("{") ? args[int.Parse(t.Substring(1, t.Length - 2))] : t;
        }
    }
}

namespace Neo.Core.Qualifiers
{
    /// <summary>A qualifier built condition by condition, as the find screens do.</summary>
    public class DynamicQualifier
    {
        public enum ComparisonType { Equal, NotEqual, StartsWith, In }

        readonly List<string> conditions = new List<string>();
        readonly List<object> args = new List<object>();

        public void AppendCondition(string column, ComparisonType comparison, object value)
        {
            string op;
            switch (comparison)
            {
                case ComparisonType.NotEqual: op = "!="; break;
                case ComparisonType.StartsWith: op = "LIKE"; value = value + "%"; break;
                case ComparisonType.In: op = "IN"; break;
                default: op = "="; break;
            }
            conditions.Add(column + " " + op + (comparison == ComparisonType.In ? " ({" + args.Count + "})" : " {" + args.Count + "}"));
            args.Add(value);
        }

        public string Text => string.Join(" AND ", conditions);
        public object[] Arguments => args.ToArray();
        public bool Matches(IEntityObject e) => new Qualifier(Text, Arguments).Matches(e);
    }
}
