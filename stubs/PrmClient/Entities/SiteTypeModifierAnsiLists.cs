// Stand-in for the host client's business objects of the service site type, procedure modifier and ANSI-code lists
// (iMedica.Prm.BusinessObject): the host lists, their GARVIVEX extension rows (same key), the GARVIVEX lists, and the
// find views that join a host list with the columns of its extension row.
using System;
using Neo.Core;

namespace iMedica.Prm.BusinessObject
{
    public partial class ListServiceSiteType : PrmListObject
    {
        public Guid ServiceSiteTypeUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListServiceSiteType GarvivexListServiceSiteTypeServiceSiteType => Ext<GarvivexListServiceSiteType>();
    }

    /// <summary>The type of bill of a service site type.</summary>
    public partial class GarvivexListServiceSiteType : EntityObject
    {
        public Guid ServiceSiteTypeUid { get => Get<Guid>(); set => Set(value); }
        public string TypeOfBill { get => Get<string>(); set => Set(value); }
    }

    public partial class GarvivexListServiceSiteTypeFactory : EntityFactory<GarvivexListServiceSiteType> { public GarvivexListServiceSiteTypeFactory(ObjectContext c) : base(c) { } }

    /// <summary>The find source of service site types: the host list with the type of bill of its extension row.</summary>
    [Table("ListServiceSiteType")]
    public partial class GarvivexViewListServiceSiteType : ListServiceSiteType
    {
        public string TypeOfBill => GarvivexListServiceSiteTypeServiceSiteType?.TypeOfBill;
    }

    public partial class ListProcedureModifier : PrmListObject
    {
        public Guid ProcedureModifierUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListProcedureModifier GarvivexListProcedureModifierProcedureModifier => Ext<GarvivexListProcedureModifier>();
    }

    /// <summary>The modifier type of a procedure modifier.</summary>
    public partial class GarvivexListProcedureModifier : EntityObject
    {
        public Guid ProcedureModifierTypeUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListProcedureModifierType ProcedureModifierType => Rel<GarvivexListProcedureModifierType>();
    }

    public partial class GarvivexListProcedureModifierType : PrmListObject
    {
        public Guid ProcedureModifierTypeUid { get => Get<Guid>(); set => Set(value); }
    }

    /// <summary>The find source of procedure modifiers: the host list with the modifier type of its extension row.</summary>
    [Table("ListProcedureModifier")]
    public partial class GarvivexViewListProcedureModifier : ListProcedureModifier
    {
        public Guid? ProcedureModifierTypeUid => GarvivexListProcedureModifierProcedureModifier?.ProcedureModifierTypeUid;
        public string ProcedureModifierType => GarvivexListProcedureModifierProcedureModifier?.ProcedureModifierType?.Name;
    }

    /// <summary>A GARVIVEX list whose entries carry their own ANSI code.</summary>
    public partial class GarvivexListClaimHeaderNoteCode : PrmListObject
    {
        public Guid ClaimHeaderNoteCodeUid { get => Get<Guid>(); set => Set(value); }
        public string ANSICode { get => Get<string>(); set => Set(value); }
    }
}
