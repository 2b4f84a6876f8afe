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
            // The party's sliding-fee history with the latest effective date first.
            ["GarvivexAccountResponsiblePartySFHistoryLastEffectiveDate"] = (c, p) => c.All<GarvivexAccountResponsiblePartySFHistory>()
                .Where(h => Values.Equal(h.AccountResponsiblePartyUid, p("@AccountResponsiblePartyUid")) && !h.SFEffectiveDate.IsNull)
                .OrderByDescending(h => h.SFEffectiveDate.Value),
            ["GarvivexAccountResponsiblePartySFHistoryUpdate"] = (c, p) => ProcedureRows.Insert<GarvivexAccountResponsiblePartySFHistory>(c, p,
                "AccountResponsiblePartyUid FamilySize MonthlyIncome NoIncome SFCorporationUid SFScheduleDetailUid SFFormOfDeclarationUid SFEffectiveDate NotFedSFQual RefusedFSMI UseSFClass SFNote PayFrequency LastModifiedByUid"),
            ["GarvivexPatientHomelessHistoryUpdate"] = (c, p) => ProcedureRows.Insert<GarvivexPatientHomelessHistory>(c, p,
                "PatientUid Homeless HomelessEffectiveDate HomelessStatusUid HomelessNote LastModifiedByUid"),
            // The FPL schedule of the state's region for the date's year gives the income's percent of poverty for the family;
            // the class is the schedule's one with the smallest poverty percent that is not below it.
            ["GetFPLSchedule_SFScheduleDetail"] = (c, p) =>
            {
                string state = p("@cState") as string;
                Guid region = state == "AK" ? SystemGuid.FPLScheduleUid_Alaska : state == "HI" ? SystemGuid.FPLScheduleUid_Hawaii : SystemGuid.FPLScheduleUid_48ContiguousStatesAndDC;
                int year = Convert.ToDateTime(p("@dSFEffectiveDte")).Year;
                GarvivexListFPLSchedule fpl = c.All<GarvivexListFPLSchedule>().FirstOrDefault(f => f.FPLRegionUid == region && f.ScheduleYear == year);
                GarvivexViewGetSFScheduleDetail answer = ProcedureRows.Answer<GarvivexViewGetSFScheduleDetail>(c);
                answer.GetResult = -1;
                if (fpl != null)
                {
                    decimal percent = Convert.ToDecimal(p("@nAnnualIncome")) * 100 / (fpl.BaseAmount + (Convert.ToInt32(p("@iFamilySize")) - 1) * fpl.IncrementalAmount);
                    GarvivexListSFScheduleDetail found = c.All<GarvivexListSFScheduleDetail>()
                        .Where(d => Values.Equal(d.SFScheduleUid, p("@SFScheduleUid")) && !d.Inactive && d.PovertyPercent >= percent)
                        .OrderBy(d => d.PovertyPercent).FirstOrDefault();
                    answer.GetResult = found == null ? -2 : 1;
                    if (found != null) answer.SFScheduleDetailUid = found.SFScheduleDetailUid;
                }
                return new[] { answer };
            },
            ["LoadGarvivexAccountResponsibleParty"] = (c, p) => c.All<GarvivexAccountResponsibleParty>().Where(g => Values.Equal(g.PrimaryKey, p("@uid"))),
            ["LoadGarvivexPatient"] = (c, p) => c.All<GarvivexPatient>().Where(g => Values.Equal(g.PrimaryKey, p("@uid"))),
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
