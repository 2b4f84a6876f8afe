// Stand-in for the host client's insurance business objects (iMedica.Prm.BusinessObject): carrier, plan, the plan's
// GARVIVEX settings row (same key as the plan) and the approval settings list it points at.
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class InsuranceCarrier : EntityObject { }

    public partial class InsurancePlan : InsurancePlanBase
    {
        public Guid InsurancePlanUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class GarvivexInsurancePlan : EntityObject
    {
        public Guid InsurancePlanUid { get => Get<Guid>(); set => Set(value); }
        public bool FQHCCarrier { get => Get<bool>(); set => Set(value); }
        public bool SFCarrier { get => Get<bool>(); set => Set(value); }
        public bool SFFileClaims { get => Get<bool>(); set => Set(value); }
        public bool AutoAdjustVisits { get => Get<bool>(); set => Set(value); }
        public bool InsuredAlwaysSameAsPatient { get => Get<bool>(); set => Set(value); }
        public bool MBAdvantageInsCarrier { get => Get<bool>(); set => Set(value); }
        public bool MngCareInsCarrier { get => Get<bool>(); set => Set(value); }
        public bool Secondary_BypassPrimaryFiling { get => Get<bool>(); set => Set(value); }
        public Guid ApprovalSettingUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class GarvivexInsurancePlanFactory : EntityFactory<GarvivexInsurancePlan> { public GarvivexInsurancePlanFactory(ObjectContext c) : base(c) { } }

    public partial class GarvivexListApprovalSetting : PrmListObject
    {
        public Guid ApprovalSettingUid { get => Get<Guid>(); set => Set(value); }
    }
}
