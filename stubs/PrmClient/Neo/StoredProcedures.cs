// Stand-in for the stored procedures and commands of the host's database, each an in-memory query or update
// over the context's rows that does what its callers in the add-in imply. Parameters come as "@name", value pairs.
using System;
using System.Collections.Generic;
using System.Linq;
using iMedica.Prm.BusinessObject;

namespace Neo.Core
{
    public static class StoredProcedures
    {
        delegate IEnumerable<EntityObject> Procedure(ObjectContext c, Func<string, object> p);

        static readonly Dictionary<string, Procedure> procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase)
        {
            ["LoadGarvivexViewFindPayorPlanSetRangeSearch"] = GarvivexViewFindPayorPlanSetRange.Search,
            ["LoadGarvivexViewRelApprovalSetting"] = GarvivexViewRelApprovalSetting.Load,
        };

        public static IEnumerable<EntityObject> Run(ObjectContext context, string name, object[] args)
        {
            if (!procedures.TryGetValue(name, out Procedure procedure)) throw new InvalidOperationException("Unknown stored procedure " + name);
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2) values[(string)args[i]] = args[i + 1];
            return procedure(context, n => values.TryGetValue(n, out object v) ? v : null)?.ToList();
        }
    }
}
