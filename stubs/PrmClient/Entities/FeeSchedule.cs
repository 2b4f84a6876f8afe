// Stand-in for the host client's fee schedule business objects (iMedica.Prm.BusinessObject): a schedule, its periods
// (each maybe priced from an RVU schedule), the periods' fees by procedure, a fee's GARVIVEX row (same key as the fee)
// and the revenue groups it points at.
using System;
using System.Collections.Generic;
using System.Linq;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class FeeSchedule : EntityObject
    {
        public bool IsAmountAllowed { get => Get<bool>(); set => Set(value); }
        public IEntityObjectList<FeeSchedulePeriod> FeeSchedulePeriodFeeSchedule => Children<FeeSchedulePeriod>("FeeScheduleUid");
    }

    public partial class FeeSchedulePeriod : EntityObject
    {
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public DateTime EffectiveDate { get => Get<DateTime>(); set => Set(value); }
        public Guid RVUScheduleUid { get => Get<Guid>(); set => Set(value); }
        public RVUSchedule RVUSchedule => Rel<RVUSchedule>();
        public FeeSchedule FeeSchedule => Rel<FeeSchedule>();

        /// <summary>This period's fee row for the procedure, or null.</summary>
        public FeeScheduleFee GetProcedureFeeScheduleFee(Guid procedureUid) =>
            Context.All<FeeScheduleFee>().FirstOrDefault(f => f.FeeSchedulePeriodUid == FeeSchedulePeriodUid && f.ProcedureUid == procedureUid);
    }

    public partial class RVUSchedule : EntityObject { }

    public partial class FeeScheduleFee : EntityObject
    {
        public Guid FeeScheduleFeeUid { get => Get<Guid>(); set => Set(value); }
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public decimal Fee { get => Get<decimal>(); set => Set(value); }
        public decimal? FeeNull => GetNull<decimal>("Fee");
        public FeeSchedulePeriod FeeSchedulePeriod => Rel<FeeSchedulePeriod>();
        public ListProcedure Procedure => Rel<ListProcedure>();
        public GarvivexFeeScheduleFee GarvivexFeeScheduleFeeFeeScheduleFee => Ext<GarvivexFeeScheduleFee>();

        /// <summary>A period's fees by procedure code, all of them (no range) or those in the range: "from-to", else codes starting with it.</summary>
        internal static IEnumerable<FeeScheduleFee> InRange(ObjectContext c, object periodUid, string range)
        {
            string[] ends = (range ?? "").Split('-').Select(s => s.Trim()).ToArray();
            return c.All<FeeScheduleFee>().Where(f => Values.Equal(f.GetProperty("FeeSchedulePeriodUid"), periodUid))
                .Select(f => new { f, code = f.Procedure?.Code ?? "" })
                .Where(x => ends[0].Length == 0 || (ends.Length == 1 ? x.code.StartsWith(ends[0], StringComparison.OrdinalIgnoreCase)
                    : Values.Compare(x.code, ends[0]) >= 0 && Values.Compare(x.code, ends[1]) <= 0))
                .OrderBy(x => x.code, StringComparer.OrdinalIgnoreCase).Select(x => x.f);
        }
    }

    public partial class GarvivexFeeScheduleFee : EntityObject
    {
        public Guid FeeScheduleFeeUid { get => Get<Guid>(); set => Set(value); }
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListRevenueGroup RevenueGroup => Rel<GarvivexListRevenueGroup>();
    }

    public partial class GarvivexFeeScheduleFeeFactory : EntityFactory<GarvivexFeeScheduleFee> { public GarvivexFeeScheduleFeeFactory(ObjectContext c) : base(c) { } }

    public partial class GarvivexListRevenueGroup : PrmListObject
    {
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
    }
}
