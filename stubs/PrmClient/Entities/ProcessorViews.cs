// Stand-in for two views of the host's database that the superbill charge processor reads
// (iMedica.Prm.BusinessObject), each over the table that the add-in's own screens edit, so that what those screens
// save is what the processor reads: the approval setting items (GarvivexRelApprovalSetting) and the payer plan set
// ranges (GarvivexListPayorPlanSetRange). Joined columns are computed from the related rows. Each view's stored
// procedure (see StoredProcedures) is the in-memory query below.
using System;
using System.Collections.Generic;
using System.Linq;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    /// <summary>An approval setting item: the FQHC line (procedure, contract type, fee rule, modifiers, UB value
    /// code) that a setting adds for visits of that contract type at a service site (none: every site).</summary>
    [Table("GarvivexRelApprovalSetting")]
    public partial class GarvivexViewRelApprovalSetting : EntityObject
    {
        public Guid ApprovalSettingUid => Get<Guid>();
        public bool Inactive => Get<bool>();
        public Guid ServiceSiteUid => Get<Guid>();
        /// <summary>The payer type (10101010-0000-7777-0000-00000000000N) the item is for; none: every type.</summary>
        public Guid PrimaryInsTypeUid => Get<Guid>();
        public GarvivexListApprovalPeriod ApprovalPeriod => Rel<GarvivexListApprovalPeriod>();
        public Guid ContractTypeCodeUid => Get<Guid>();
        public string ContractTypeCode => Rel<ListContractTypeCode>()?.Name;
        public Guid ProcedureUid => Get<Guid>();
        public Guid ValueCodeUid => Get<Guid>();
        public bool AddValueCode => Get<bool>();
        /// <summary>The UB value code amount, as text.</summary>
        public string Code => Get<string>();
        public bool UseFeeSchedule => Get<bool>();
        public bool UseAllowedAmount => Get<bool>();
        public short PostingType => Get<short>();
        public short? PostingTypeNull => GetNull<short>("PostingType");
        public decimal Rate => Get<decimal>();
        public decimal? RateNull => GetNull<decimal>("Rate");
        public Guid ProcedureModifier1Uid => Get<Guid>();
        public Guid ProcedureModifier2Uid => Get<Guid>();
        public Guid ProcedureModifier3Uid => Get<Guid>();
        public Guid ProcedureModifier4Uid => Get<Guid>();
        public int DisplayOrder => Get<int>();

        /// <summary>LoadGarvivexViewRelApprovalSetting: the active items of the setting for the payer type and the
        /// service site (Guid.Empty: the items without a site) whose approval period (if any) holds the date.</summary>
        internal static IEnumerable<EntityObject> Load(ObjectContext c, Func<string, object> p)
        {
            Guid setting = (Guid)p("@ApprovalSettingUid"), insType = (Guid)p("@PrimaryInsTypeUid"), site = (Guid)p("@ServiceSiteUid");
            DateTime date = (DateTime)p("@serviceStartDate");
            return c.All<GarvivexViewRelApprovalSetting>().Where(s => s.ApprovalSettingUid == setting && !s.Inactive && s.ServiceSiteUid == site
                && (s.PrimaryInsTypeUid == Guid.Empty || s.PrimaryInsTypeUid == insType)
                && (s.ApprovalPeriod == null || s.ApprovalPeriod.EffectiveDate <= date && !(s.ApprovalPeriod.ExpirationDateNull < date)));
        }
    }

    public partial class GarvivexListApprovalPeriod : EntityObject
    {
        public DateTime EffectiveDate => Get<DateTime>();
        public DateTime? ExpirationDateNull => GetNull<DateTime>("ExpirationDate");
    }

    /// <summary>A payer plan set range: procedure codes (RangeType 0) or revenue groups (1) from StartingCode to
    /// EndingCode ("ALL" where the range screen left the bound at All), priced by its plan type and copay method.</summary>
    [Table("GarvivexListPayorPlanSetRange")]
    public partial class GarvivexViewFindPayorPlanSetRange : EntityObject
    {
        public Guid PayorPlanSetRangeUid => Get<Guid>();
        public Guid PayorPlanSetUid => Get<Guid>();
        public bool Inactive => Get<bool>();
        public int RangeType => Get<int>();
        public string StartingCode => Bound("Fr");
        public string EndingCode => Bound("To");
        public Guid PayorPlanTypeUid => Get<Guid>();
        public bool AggPayorPlanType => Get<bool>();
        public bool Each => Get<bool>();
        public decimal Pct => Get<decimal>();
        public decimal Minimum => Get<decimal>();
        public short MinVsPct => Get<short>();

        string Bound(string end)
        {
            object key = GetProperty(end + (RangeType == 1 ? "RevenueGroupUid" : "ProcedureUid"));
            if (key == null) return "ALL";
            return RangeType == 1 ? Context.FindObject<GarvivexListRevenueGroup>(key)?.ExternalID : Context.FindObject<ListProcedure>(key)?.Code;
        }

        /// <summary>LoadGarvivexViewFindPayorPlanSetRangeSearch: the set's active ranges of the range type whose plan
        /// type is (or, @PayorPlanTypeEqual false, is not) the given one; with @All the "ALL" ranges, else the
        /// others whose bounds hold @SearchCode (text, without case).</summary>
        internal static IEnumerable<EntityObject> Search(ObjectContext c, Func<string, object> p)
        {
            Guid set = (Guid)p("@PayorPlanSetUid"), type = (Guid)p("@PayorPlanTypeUid");
            int rangeType = Convert.ToInt32(p("@RangeType"));
            string code = (string)p("@SearchCode");
            bool equal = (bool)p("@PayorPlanTypeEqual"), all = (bool)p("@All");
            return c.All<GarvivexViewFindPayorPlanSetRange>().Where(r => r.PayorPlanSetUid == set && !r.Inactive && r.RangeType == rangeType
                && (r.PayorPlanTypeUid == type) == equal
                && (all ? r.StartingCode == "ALL" : r.StartingCode != "ALL"
                    && string.Compare(code, r.StartingCode, StringComparison.CurrentCultureIgnoreCase) >= 0
                    && string.Compare(code, r.EndingCode, StringComparison.CurrentCultureIgnoreCase) <= 0));
        }
    }

    public partial class GarvivexViewRelApprovalSettingFactory : EntityFactory<GarvivexViewRelApprovalSetting> { public GarvivexViewRelApprovalSettingFactory(ObjectContext c) : base(c) { } }
    public partial class GarvivexViewFindPayorPlanSetRangeFactory : EntityFactory<GarvivexViewFindPayorPlanSetRange> { public GarvivexViewFindPayorPlanSetRangeFactory(ObjectContext c) : base(c) { } }
}
