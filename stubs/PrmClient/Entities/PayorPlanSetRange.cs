// Stand-in for the host client's business objects (iMedica.Prm.BusinessObject) behind the payer plan set range screens:
// the range table, its procedure and revenue group boundaries.
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class GarvivexListPayorPlanSetRange : PrmListObject
    {
        public Guid PayorPlanSetRangeUid { get => Get<Guid>(); set => Set(value); }
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
        public Guid PayorPlanTypeUid { get => Get<Guid>(); set => Set(value); }
        /// <summary>0 = CPT code range, 1 = revenue group range.</summary>
        public int RangeType { get => Get<int>(); set => Set(value); }
        public Guid FrProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid ToProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid FrRevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public Guid ToRevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public decimal Minimum { get => Get<decimal>(); set => Set(value); }
        public decimal Maximum { get => Get<decimal>(); set => Set(value); }
        public decimal Pct { get => Get<decimal>(); set => Set(value); }
        /// <summary>Copay method: 0 not used, 1 minimum, 2 percent, 3 greater of the two, 4 lesser of the two.</summary>
        public int MinVsPct { get => Get<int>(); set => Set(value); }
        public bool Each { get => Get<bool>(); set => Set(value); }
        public bool AggPayorPlanType { get => Get<bool>(); set => Set(value); }
        public GarvivexListPayorPlanSet PayorPlanSet => Rel<GarvivexListPayorPlanSet>();
        public GarvivexListPayorPlanType PayorPlanType => Rel<GarvivexListPayorPlanType>();
        public GarvivexListRevenueGroup FrRevenueGroup => Rel<GarvivexListRevenueGroup>();
        public GarvivexListRevenueGroup ToRevenueGroup => Rel<GarvivexListRevenueGroup>();
    }
}
