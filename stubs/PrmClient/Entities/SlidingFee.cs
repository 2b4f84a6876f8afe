// Stand-in for the host client's business objects (iMedica.Prm.BusinessObject) behind the federal poverty level,
// sliding-fee schedule and system default screens.
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class GarvivexListFPLSchedule : PrmListObject
    {
        public Guid FPLScheduleUid { get => Get<Guid>(); set => Set(value); }
        public int ScheduleYear { get => Get<int>(); set => Set(value); }
        public Guid FPLRegionUid { get => Get<Guid>(); set => Set(value); }
        public DateTime EffectiveDate { get => Get<DateTime>(); set => Set(value); }
        public decimal BaseAmount { get => Get<decimal>(); set => Set(value); }
        public decimal IncrementalAmount { get => Get<decimal>(); set => Set(value); }
        public GarvivexListFPLRegion FPLRegion => Rel<GarvivexListFPLRegion>();
    }

    public partial class GarvivexListFPLScheduleFactory : EntityFactory<GarvivexListFPLSchedule> { public GarvivexListFPLScheduleFactory(ObjectContext c) : base(c) { } }

    public partial class GarvivexListFPLRegion : PrmListObject
    {
        public Guid FPLRegionUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class GarvivexListSFSchedule : PrmListObject
    {
        public Guid SFScheduleUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class GarvivexListSFScheduleDetail : PrmListObject
    {
        public Guid SFScheduleDetailUid { get => Get<Guid>(); set => Set(value); }
        public Guid SFScheduleUid { get => Get<Guid>(); set => Set(value); }
        public decimal PovertyPercent { get => Get<decimal>(); set => Set(value); }
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
        public bool UseAsDefault { get => Get<bool>(); set => Set(value); }
        public GarvivexListSFSchedule SFSchedule => Rel<GarvivexListSFSchedule>();
        public GarvivexListPayorPlanSet PayorPlanSet => Rel<GarvivexListPayorPlanSet>();
    }

    public partial class GarvivexListSystemDefault : PrmListObject
    {
        public Guid SystemDefaultUid { get => Get<Guid>(); set => Set(value); }
        public bool AllowInputOnNotFedQualified { get => Get<bool>(); set => Set(value); }
        public bool DefaultFirstSlidingFeeClass { get => Get<bool>(); set => Set(value); }
        public Guid SFCorporationUid { get => Get<Guid>(); set => Set(value); }
    }
}
