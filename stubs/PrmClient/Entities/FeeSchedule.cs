// Stand-in for the host client's fee schedule business objects (iMedica.Prm.BusinessObject): a schedule period,
// its fees per procedure and their GARVIVEX extension (revenue group).
using System;
using System.Linq;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class FeeSchedulePeriod : EntityObject
    {
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }

        /// <summary>This period's fee row for the procedure, or null.</summary>
        public FeeScheduleFee GetProcedureFeeScheduleFee(Guid procedureUid) =>
            Context.All<FeeScheduleFee>().FirstOrDefault(f => f.FeeSchedulePeriodUid == FeeSchedulePeriodUid && f.ProcedureUid == procedureUid);
    }

    public partial class FeeScheduleFee : EntityObject
    {
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public decimal Fee { get => Get<decimal>(); set => Set(value); }
        public decimal? FeeNull => GetNull<decimal>("Fee");
        public GarvivexFeeScheduleFee GarvivexFeeScheduleFeeFeeScheduleFee => Ext<GarvivexFeeScheduleFee>();
    }

    public partial class GarvivexFeeScheduleFee : EntityObject
    {
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListRevenueGroup RevenueGroup => Rel<GarvivexListRevenueGroup>();
    }
}
