// Stand-in for the host client's account and insurance business objects (iMedica.Prm.BusinessObject): account,
// account period, the account's coverages, the insurance plan, carrier and account type, and the GARVIVEX
// extensions of plan and carrier, with the entity methods the add-in calls, each worked out from the store.
using System;
using System.Linq;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class Account : EntityObject
    {
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }

        /// <summary>The account's period whose dates hold the date (an open end runs on), or null.</summary>
        public AccountPeriod GetAccountPeriod(DateTime date) => Context.All<AccountPeriod>().FirstOrDefault(p =>
            p.AccountUid == AccountUid && p.EffectiveDate <= date.Date && (p.ExpirationDate == null || date.Date <= p.ExpirationDate));
    }

    public partial class AccountPeriod : EntityObject
    {
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
        public DateTime EffectiveDate { get => Get<DateTime>(); set => Set(value); }
        public DateTime? ExpirationDate { get => GetNull<DateTime>("ExpirationDate"); set => Set(value); }
    }

    /// <summary>A coverage of an account: a person's insurance plan at an order (1 primary, 2 secondary, …).</summary>
    public partial class AccountInsurance : EntityObject
    {
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }
        public int InsuranceOrder { get => Get<int>(); set => Set(value); }
        public bool Inactive { get => Get<bool>(); set => Set(value); }
        public PersonInsurancePlan PersonInsurancePlan => Rel<PersonInsurancePlan>();
    }

    public partial class PersonInsurancePlan : EntityObject
    {
        public InsurancePlan InsurancePlan => Rel<InsurancePlan>();
    }

    public abstract partial class InsurancePlanBase : EntityObject
    {
        public GarvivexInsurancePlan GarvivexInsurancePlanInsurancePlan => Ext<GarvivexInsurancePlan>();
    }

    public partial class InsurancePlan : InsurancePlanBase
    {
        public Guid InsuranceCarrierUid { get => Get<Guid>(); set => Set(value); }
        public InsuranceCarrier InsuranceCarrier => Rel<InsuranceCarrier>();
    }

    public partial class InsuranceCarrier : EntityObject
    {
        public ListAccountType AccountType => Rel<ListAccountType>();
        public ListClaimFormat ElectronicClaimFormat => Rel<ListClaimFormat>();
    }

    public partial class ListAccountType : PrmListObject { }

    public partial class GarvivexInsurancePlan : EntityObject
    {
        public GarvivexInsuranceCarrier OMAPInsCarrier => Rel<GarvivexInsuranceCarrier>();
        public GarvivexInsuranceCarrier CPSPInsCarrier => Rel<GarvivexInsuranceCarrier>();
    }

    public partial class GarvivexInsuranceCarrier : EntityObject { }
}
