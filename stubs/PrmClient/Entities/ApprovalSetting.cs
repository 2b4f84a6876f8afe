// Stand-in for the host client's business objects of the approval settings (iMedica.Prm.BusinessObject): the
// categories, their approval-setting rows (display order kept among the rows of one setting and category), and the
// procedure, panel, contract type and service site lists those rows point at.
using System;
using System.Collections.Generic;
using System.Linq;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class GarvivexListApprovalSettingCategory : PrmListObject
    {
        public Guid ApprovalSettingCategoryUid { get => Get<Guid>(); set => Set(value); }
        public IEntityObjectList<GarvivexRelApprovalSetting> GarvivexRelApprovalSettingApprovalSettingCategory =>
            Children<GarvivexRelApprovalSetting>("ApprovalSettingCategoryUid");
    }

    public partial class GarvivexListApprovalSettingCategoryFactory : EntityFactory<GarvivexListApprovalSettingCategory> { public GarvivexListApprovalSettingCategoryFactory(ObjectContext c) : base(c) { } }

    /// <summary>One code of a category for an approval setting (and a period, or none).</summary>
    public partial class GarvivexRelApprovalSetting : EntityObject
    {
        public Guid RelApprovalSettingUid { get => Get<Guid>(); set => Set(value); }
        public Guid ApprovalSettingUid { get => Get<Guid>(); set => Set(value); }
        public Guid ApprovalPeriodUid { get => Get<Guid>(); set => Set(value); }
        public Guid ApprovalSettingCategoryUid { get => Get<Guid>(); set => Set(value); }
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid ContractTypeCodeUid { get => Get<Guid>(); set => Set(value); }
        public Guid ServiceSiteUid { get => Get<Guid>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public decimal Rate { get => Get<decimal>(); set => Set(value); }
        public bool UseFeeSchedule { get => Get<bool>(); set => Set(value); }
        public bool UseAllowedAmount { get => Get<bool>(); set => Set(value); }
        public int PostingType { get => Get<int>(); set => Set(value); }
        public int DisplayOrder { get => Get<int>(); set => Set(value); }
        public bool Inactive { get => Get<bool>(); set => Set(value); }

        public ListProcedure Procedure => Rel<ListProcedure>();
        public ListContractTypeCode ContractTypeCode => Rel<ListContractTypeCode>();
        public ListServiceSite ServiceSite => Rel<ListServiceSite>();

        /// <summary>The row or the procedure (the category's code) it points at is inactive.</summary>
        public bool CategoryCodePanelInactive => Inactive || (Procedure?.Inactive ?? false);

        /// <summary>The rows of the same approval setting and category, this one among them.</summary>
        IEnumerable<GarvivexRelApprovalSetting> Siblings => Context.All<GarvivexRelApprovalSetting>()
            .Where(r => r.ApprovalSettingUid == ApprovalSettingUid && r.ApprovalSettingCategoryUid == ApprovalSettingCategoryUid);

        /// <summary>The highest display order among the rows of this setting and category.</summary>
        public int LastDisplayOrder => Siblings.Select(r => r.DisplayOrder).DefaultIfEmpty(0).Max();

        /// <summary>The sibling rows listed beside this one: those of its approval period and of no period.</summary>
        IEnumerable<GarvivexRelApprovalSetting> Listed => Siblings
            .Where(r => r.ApprovalPeriodUid == ApprovalPeriodUid || r.ApprovalPeriodUid == Guid.Empty || ApprovalPeriodUid == Guid.Empty);

        /// <summary>Moves the row one place down: swaps its display order with the next listed row's.</summary>
        public void IncrementDisplayOrder() => Swap(Listed.Where(r => r.DisplayOrder > DisplayOrder).OrderBy(r => r.DisplayOrder).FirstOrDefault());

        /// <summary>Moves the row one place up: swaps its display order with the previous listed row's.</summary>
        public void DecrementDisplayOrder() => Swap(Listed.Where(r => r.DisplayOrder < DisplayOrder).OrderByDescending(r => r.DisplayOrder).FirstOrDefault());

        void Swap(GarvivexRelApprovalSetting other)
        {
            if (other == null) return;
            int order = DisplayOrder;
            DisplayOrder = other.DisplayOrder;
            other.DisplayOrder = order;
        }
    }

    public partial class GarvivexRelApprovalSettingFactory : EntityFactory<GarvivexRelApprovalSetting> { public GarvivexRelApprovalSettingFactory(ObjectContext c) : base(c) { } }


    public partial class ViewFindProcedure : EntityObject { }

    public partial class ListProcedurePanel : EntityObject { }

    public partial class ListDiagnosisPanel : EntityObject { }

    public partial class ListServiceSite : PrmListObject
    {
        public Guid ServiceSiteUid { get => Get<Guid>(); set => Set(value); }
    }
}
