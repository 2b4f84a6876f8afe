// Stand-in for the host client's business objects (iMedica.Prm.BusinessObject) that the patient, responsible party
// and account period screens use: people, patients and parties, their GARVIVEX rows, the sliding-fee lists and the
// history tables, with the columns those screens read in code (bound columns are read by name).
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class Address : EntityObject
    {
        public string State { get => Get<string>(); set => Set(value); }
    }

    public partial class Person : EntityObject
    {
        public Guid PersonUid { get => Get<Guid>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public Address Address1 => Rel<Address>();
    }

    [Table("Person")] public partial class ViewFindPerson : Person { }

    [Key("CorporationUid")]
    public partial class Corporation : EntityObject
    {
        public Guid CorporationUid { get => Get<Guid>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public Address Address => Rel<Address>();
    }

    /// <summary>The carriers a party's sliding fee can go to.</summary>
    [Table("Corporation")] public partial class GarvivexViewSFInsuranceCarrier : Corporation { }

    [Key("PersonUid")]
    public partial class Patient : EntityObject
    {
        public Guid PersonUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexPatient GarvivexPatientPatient => Ext<GarvivexPatient>();
    }

    [Key("PersonUid")]
    public partial class GarvivexPatient : EntityObject
    {
        public bool Homeless { get => Get<bool>(); set => Set(value); }
        public DateTime? HomelessEffectiveDate { get => Get<DateTime?>(); set => Set(value); }
        public Guid HomelessStatusUid { get => Get<Guid>(); set => Set(value); }
        public string HomelessNote { get => Get<string>(); set => Set(value); }
    }

    public partial class GarvivexPatientHomelessHistory : EntityObject
    {
        public Guid PatientUid { get => Get<Guid>(); set => Set(value); }
        public bool Homeless { get => Get<bool>(); set => Set(value); }
        public DateTime? HomelessEffectiveDate { get => Get<DateTime?>(); set => Set(value); }
        public GarvivexListHomelessStatus HomelessStatus => Rel<GarvivexListHomelessStatus>();
    }

    [Table("GarvivexPatientHomelessHistory")] public partial class GarvivexViewPatientHomelessHistory : GarvivexPatientHomelessHistory { }

    public partial class AccountResponsibleParty : EntityObject
    {
        public Guid AccountResponsiblePartyUid { get => Get<Guid>(); set => Set(value); }
        public Guid PersonUid { get => Get<Guid>(); set => Set(value); }
        public Person Person => Rel<Person>();
        public Corporation Corporation => Rel<Corporation>();
        public GarvivexAccountResponsibleParty GarvivexAccountResponsiblePartyAccountResponsibleParty => Ext<GarvivexAccountResponsibleParty>();
    }

    /// <summary>A party with its name: the person's, else the corporation's.</summary>
    [Table("AccountResponsibleParty")]
    public partial class ViewResponsibleParty : AccountResponsibleParty
    {
        public string Name => Person?.Name ?? Corporation?.Name;
    }

    public partial class GarvivexAccountResponsibleParty : EntityObject
    {
        public enum PayPeriodType : short { Weekly = 1, EveryTwoWeeks = 2, TwiceAMonth = 3, Monthly = 4, Annually = 5 }

        public decimal MonthlyIncome { get => Get<decimal>(); set => Set(value); }
        public short PayFrequency { get => Get<short>(); set => Set(value); }
        public int FamilySize { get => Get<int>(); set => Set(value); }
        public NeoDate SFEffectiveDate { get => (NeoDate)Get<DateTime?>(); set => Set(value.IsNull ? (object)null : value.Value); }
        public Guid SFCorporationUid { get => Get<Guid>(); set => Set(value); }
        public Guid SFScheduleDetailUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListSFScheduleDetail SFScheduleDetail => Rel<GarvivexListSFScheduleDetail>();
        public bool IsPayPeriodType(PayPeriodType type) => PayFrequency == (short)type;
    }

    public partial class GarvivexAccountResponsiblePartySFHistory : EntityObject
    {
        public Guid AccountResponsiblePartySFHistoryUid { get => Get<Guid>(); set => Set(value); }
        public Guid AccountResponsiblePartyUid { get => Get<Guid>(); set => Set(value); }
        public NeoDate SFEffectiveDate { get => (NeoDate)Get<DateTime?>(); set => Set(value.IsNull ? (object)null : value.Value); }
        public int FamilySize { get => Get<int>(); set => Set(value); }
        public decimal MonthlyIncome { get => Get<decimal>(); set => Set(value); }
        public bool NoIncome { get => Get<bool>(); set => Set(value); }
        public Guid SFCorporationUid { get => Get<Guid>(); set => Set(value); }
        public Guid SFScheduleDetailUid { get => Get<Guid>(); set => Set(value); }
        public Guid SFFormOfDeclarationUid { get => Get<Guid>(); set => Set(value); }
        public bool NotFedSFQual { get => Get<bool>(); set => Set(value); }
        public bool RefusedFSMI { get => Get<bool>(); set => Set(value); }
        public bool UseSFClass { get => Get<bool>(); set => Set(value); }
        public string SFNote { get => Get<string>(); set => Set(value); }
    }

    /// <summary>The history rows with the names of the carrier, class and form of declaration they point at.</summary>
    [Table("GarvivexAccountResponsiblePartySFHistory")]
    public partial class GarvivexViewAccountResponsiblePartySFHistory : GarvivexAccountResponsiblePartySFHistory
    {
        public Corporation SFCorporation => Rel<Corporation>();
        public GarvivexListSFScheduleDetail SFScheduleDetail => Rel<GarvivexListSFScheduleDetail>();
        public GarvivexListSFFormOfDeclaration SFFormOfDeclaration => Rel<GarvivexListSFFormOfDeclaration>();
    }

    /// <summary>What GetFPLSchedule_SFScheduleDetail answers: 1 and the class found, -1 no FPL schedule, -2 no class.</summary>
    public partial class GarvivexViewGetSFScheduleDetail : EntityObject
    {
        public int GetResult { get => Get<int>(); set => Set(value); }
        public int? GetResultNull => GetNull<int>("GetResult");
        public Guid SFScheduleDetailUid { get => Get<Guid>(); set => Set(value); }
    }

    [Table("GarvivexListSFScheduleDetail")] public partial class GarvivexViewFindSFScheduleDetail : GarvivexListSFScheduleDetail { }

    public partial class GarvivexListSFFormOfDeclaration : PrmListObject { public Guid SFFormOfDeclarationUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListHomelessStatus : PrmListObject { public Guid HomelessStatusUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListReferralSource : PrmListObject { public Guid ReferralSourceUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListVeteranStatus : PrmListObject { public Guid VeteranStatusUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListCitizenship : PrmListObject { public Guid CitizenshipUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListPriorMedical : PrmListObject { public Guid PriorMedicalUid { get => Get<Guid>(); set => Set(value); } }
    public partial class GarvivexListAgriculturalWorkStatus : PrmListObject { public Guid AgriculturalWorkStatusUid { get => Get<Guid>(); set => Set(value); } }

    public partial class AccountPeriod : EntityObject
    {
        public IEntityObjectList<AccountInsurance> AccountInsuranceAccountPeriod => Children<AccountInsurance>("AccountPeriodUid");
    }

    public partial class AccountInsurance : EntityObject
    {
        public int DisplayOrder { get => Get<int>(); set => Set(value); }
        public Guid PersonInsurancePlanUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class PersonInsurancePlan : EntityObject
    {
        public Guid InsurancePlanUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class PersonFactory : EntityFactory<Person> { public PersonFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexPatientFactory : EntityFactory<GarvivexPatient> { public GarvivexPatientFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexViewPatientHomelessHistoryFactory : EntityFactory<GarvivexViewPatientHomelessHistory> { public GarvivexViewPatientHomelessHistoryFactory(ObjectContext c) : base(c) { } }
    public partial class ViewResponsiblePartyFactory : EntityFactory<ViewResponsibleParty> { public ViewResponsiblePartyFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexAccountResponsiblePartyFactory : EntityFactory<GarvivexAccountResponsibleParty> { public GarvivexAccountResponsiblePartyFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexAccountResponsiblePartySFHistoryFactory : EntityFactory<GarvivexAccountResponsiblePartySFHistory> { public GarvivexAccountResponsiblePartySFHistoryFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexViewAccountResponsiblePartySFHistoryFactory : EntityFactory<GarvivexViewAccountResponsiblePartySFHistory> { public GarvivexViewAccountResponsiblePartySFHistoryFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexViewGetSFScheduleDetailFactory : EntityFactory<GarvivexViewGetSFScheduleDetail> { public GarvivexViewGetSFScheduleDetailFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexListSystemDefaultFactory : EntityFactory<GarvivexListSystemDefault> { public GarvivexListSystemDefaultFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexListSFScheduleDetailFactory : EntityFactory<GarvivexListSFScheduleDetail> { public GarvivexListSFScheduleDetailFactory(ObjectContext c) : base(c) { } }
}
