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
            ["LoadGarvivexSuperbillProcedure"] = (c, p) =>
                c.All<GarvivexSuperbillProcedure>().Where(g => Values.Equal(g.SuperbillProcedureUid, p("@SuperbillProcedureUid"))),
            ["LoadGarvivexListServiceSiteType"] = (c, p) => c.All<GarvivexListServiceSiteType>().Where(e => Values.Equal(e.ServiceSiteTypeUid, p("@uid"))),
            ["LoadGarvivexFeeScheduleFee"] = (c, p) => FeeScheduleFee.InRange(c, p("@FeeSchedulePeriodUid"), p("@Range") as string),
            ["LoadGarvivexInsurancePlan"] = (c, p) => c.All<GarvivexInsurancePlan>().Where(g => Values.Equal(g.InsurancePlanUid, p("@InsurancePlanUid"))),
            // Leaves the given detail the only default of the given schedule.
            ["GarvivexListSFScheduleDetailUseAsDefaultUpdate"] = (c, p) =>
            {
                foreach (var d in c.All<GarvivexListSFScheduleDetail>().Where(x => Values.Equal(x.SFScheduleUid, p("@SFScheduleUid"))))
                    d.UseAsDefault = Values.Equal(d.SFScheduleDetailUid, p("@SFScheduleDetailUid"));
                return null;
            },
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
