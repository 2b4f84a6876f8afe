// Stand-in for the host client's superbill business objects (iMedica.Prm.BusinessObject): the superbill, its
// procedure lines and their modifiers, UB data, status and batch, the procedure and contract type lists, and the
// GARVIVEX extension of a procedure line, with the entity methods the add-in calls, each worked out from the store.
using System;
using System.Data;
using System.Linq;
using Neo.Core;
using Neo.Core.Util;

namespace iMedica.Prm.BusinessObject
{
    public partial class Superbill : EntityObject
    {
        public Guid SuperbillUid { get => Get<Guid>(); set => Set(value); }
        public Guid PatientUid { get => Get<Guid>(); set => Set(value); }
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }
        public Account Account => Rel<Account>();
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
        public DateTime ServiceDateStart { get => Get<DateTime>(); set => Set(value); }
        public Guid ServiceSiteUid { get => Get<Guid>(); set => Set(value); }
        public bool FamilyPlanning { get => Get<bool>(); set => Set(value); }
        public SuperbillStatus SuperbillStatus => Rel<SuperbillStatus>();
        public Batch Batch => Rel<Batch>();
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public FeeSchedulePeriod FeeSchedulePeriod => Rel<FeeSchedulePeriod>();
        public Guid AmountAllowedSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public FeeSchedulePeriod AmountAllowedSchedulePeriod => Rel<FeeSchedulePeriod>();
        public IEntityObjectList<SuperbillProcedure> SuperbillProcedureSuperbill => Children<SuperbillProcedure>("SuperbillUid");
        public SuperbillUB SuperbillUBSuperbill => Ext<SuperbillUB>();

        /// <summary>Charges may change while the superbill's batch is open (or it has none).</summary>
        public bool IsBatchUpdateable() => Batch == null || !Batch.Closed;

        /// <summary>The account's active coverage at that order (1 primary, 2 secondary, …), or null.</summary>
        public AccountInsurance GetAccountInsurance(int order) =>
            Context.All<AccountInsurance>().FirstOrDefault(a => a.AccountUid == AccountUid && a.AccountUid != Guid.Empty && a.InsuranceOrder == order && !a.Inactive);

        public AccountInsurance CurrentPrimaryAccountInsurance => GetAccountInsurance(1);

        /// <summary>The procedure's fee in the superbill's allowed-amount schedule, or null.</summary>
        public FeeScheduleFee GetAllowedFeeScheduleFee(Guid procedureUid) =>
            Context.All<FeeScheduleFee>().FirstOrDefault(f => f.FeeSchedulePeriodUid == AmountAllowedSchedulePeriodUid && f.ProcedureUid == procedureUid);
    }

    public partial class SuperbillProcedure : EntityObject
    {
        public Guid SuperbillProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid SuperbillUid { get => Get<Guid>(); set => Set(value); }
        public Superbill Superbill => Rel<Superbill>();
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public ListProcedure Procedure { get => Rel<ListProcedure>(); set => Set(value?.ProcedureUid, "ProcedureUid"); }
        public bool Inactive { get => Get<bool>(); set => Set(value); }
        public Guid ContractTypeCodeUid { get => Get<Guid>(); set => Set(value); }
        public ListContractTypeCode ContractTypeCode => Rel<ListContractTypeCode>();
        public bool ManuallySetFeeAllowed { get => Get<bool>(); set => Set(value); }
        public DateTime? ProcedureServiceDateStart { get => GetNull<DateTime>("ProcedureServiceDateStart"); set => Set(value); }
        public DateTime? ProcedureServiceDateEnd { get => GetNull<DateTime>("ProcedureServiceDateEnd"); set => Set(value); }
        public int DisplayOrder { get => Get<int>(); set => Set(value); }
        public decimal Units { get => Get<decimal>(); set => Set(value); }
        public decimal ProcedureCharge { get => Get<decimal>(); set => Set(value); }
        public decimal ProcedureAllowed { get => Get<decimal>(); set => Set(value); }
        public decimal? ProcedureAllowedNull => GetNull<decimal>("ProcedureAllowed");
        public decimal TotalCharge { get => Get<decimal>(); set => Set(value); }
        public decimal? TotalChargeNull => GetNull<decimal>("TotalCharge");
        public decimal TotalAllowed { get => Get<decimal>(); set => Set(value); }
        public short InsurancePercent { get => Get<short>(); set => Set(value); }
        public short? InsurancePercentNull => GetNull<short>("InsurancePercent");
        public decimal FixedCopayAmount { get => Get<decimal>(); set => Set(value); }
        public decimal? FixedCopayAmountNull => GetNull<decimal>("FixedCopayAmount");
        public GarvivexSuperbillProcedure GarvivexSuperbillProcedureSuperbillProcedure => Ext<GarvivexSuperbillProcedure>();

        /// <summary>Diagnosis pointer n (1–24) of the line: the number of a superbill diagnosis, 0 when empty.</summary>
        public short GetDiagnosisPointer(short n) => GetNull<short>("DiagnosisPointer" + n) ?? 0;

        public void SetDiagnosisPointer(short n, short value) => Set(value == 0 ? null : (object)value, "DiagnosisPointer" + n);

        /// <summary>Raised when the line's allowed fee changes.</summary>
        public event EventHandler ProcedureFeeAllowedChanged;

        internal event ColumnChangeBroker.ColumnChangeHandler ColumnChanged;

        protected override void OnPropertyChanged(string name)
        {
            ColumnChanged?.Invoke(this, new DataColumnChangeEventArgs(null, new DataColumn(name), GetProperty(name)));
            if (name == nameof(ProcedureAllowed)) ProcedureFeeAllowedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class SuperbillProcedureModifier : EntityObject
    {
        public Guid SuperbillProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid ProcedureModifierUid { get => Get<Guid>(); set => Set(value); }
        public short DisplayOrder { get => Get<short>(); set => Set(value); }
    }

    /// <summary>The superbill's institutional (UB) claim data, one row per superbill.</summary>
    [Key("SuperbillUid")]
    public partial class SuperbillUB : EntityObject
    {
        public Guid ValueCode1Uid { get => Get<Guid>(); set => Set(value); }
        public decimal ValueCode1Amount { get => Get<decimal>(); set => Set(value); }
    }

    /// <summary>Where the superbill is in billing: InsuranceOrder names the coverage it is billed to now.</summary>
    public partial class SuperbillStatus : EntityObject
    {
        public int InsuranceOrder { get => Get<int>(); set => Set(value); }
    }

    /// <summary>The batch the superbill was entered in; a closed batch takes no more changes.</summary>
    public partial class Batch : EntityObject
    {
        public bool Closed { get => Get<bool>(); set => Set(value); }
    }

    public partial class ListProcedure : PrmListObject
    {
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public string Code { get => Get<string>(); set => Set(value); }
    }

    public partial class ListContractTypeCode : PrmListObject
    {
        public Guid ContractTypeCodeUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class GarvivexSuperbillProcedure : EntityObject
    {
        public Guid SuperbillProcedureUid { get => Get<Guid>(); set => Set(value); }
        public SuperbillProcedure SuperbillProcedure => Rel<SuperbillProcedure>();
        public bool AddedBy_FQHChargeProcessor { get => Get<bool>(); set => Set(value); }
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListRevenueGroup RevenueGroup => Rel<GarvivexListRevenueGroup>();

        /// <summary>Prices the owning line from its allowed fee-schedule fee unless the fee is set by hand (allowed fee,
        /// total allowed and the fee's revenue group), and lets insurance carry 100 %.</summary>
        public void GarvivexSetProcedureFeeAllowed()
        {
            SuperbillProcedure line = SuperbillProcedure;
            if (line == null) return;
            FeeScheduleFee fee = line.Superbill?.GetAllowedFeeScheduleFee(line.ProcedureUid);
            if (fee != null && !line.ManuallySetFeeAllowed)
            {
                if (fee.FeeNull != null)
                {
                    line.ProcedureAllowed = fee.Fee;
                    line.TotalAllowed = fee.Fee * line.Units;
                }
                if (fee.GarvivexFeeScheduleFeeFeeScheduleFee != null) RevenueGroupUid = fee.GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroupUid;
            }
            line.InsurancePercent = 100;
        }
    }

    public partial class GarvivexSuperbillProcedureFactory : EntityFactory<GarvivexSuperbillProcedure> { public GarvivexSuperbillProcedureFactory(ObjectContext c) : base(c) { } }
    public partial class ListProcedureFactory : EntityFactory<ListProcedure> { public ListProcedureFactory(ObjectContext c) : base(c) { } }
}

namespace Neo.Core.Util
{
    public class ColumnChangeBroker
    {
        public delegate void ColumnChangeHandler(object sender, DataColumnChangeEventArgs e);
    }
}
