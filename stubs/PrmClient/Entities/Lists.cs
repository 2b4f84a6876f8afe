// Stand-in for the host client's business objects (iMedica.Prm.BusinessObject): the list entities, their columns and factories.
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    /// <summary>The columns every list entry has.</summary>
    public abstract partial class PrmListObject : EntityObject
    {
        public string ExternalID { get => Get<string>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public string Notes { get => Get<string>(); set => Set(value); }
        public bool Inactive { get => Get<bool>(); set => Set(value); }
        public int UserDefined { get => Get<int>(); set => Set(value); }
    }

    public partial class GarvivexListPayorPlanSet : PrmListObject
    {
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
        public bool AutoAdjust { get => Get<bool>(); set => Set(value); }
        public bool ChargeAllowed { get => Get<bool>(); set => Set(value); }
    }

    public partial class GarvivexListPayorPlanType : PrmListObject
    {
        public Guid PayorPlanTypeUid { get => Get<Guid>(); set => Set(value); }
        public short InsurancePercent { get => Get<short>(); set => Set(value); }
        public short? InsurancePercentNull => GetNull<short>("InsurancePercent");
        public decimal PatientCopayAmount { get => Get<decimal>(); set => Set(value); }
        public decimal? PatientCopayAmountNull => GetNull<decimal>("PatientCopayAmount");
    }

    public partial class GarvivexListPayorPlanTypeFactory : EntityFactory<GarvivexListPayorPlanType> { public GarvivexListPayorPlanTypeFactory(ObjectContext c) : base(c) { } }
}
