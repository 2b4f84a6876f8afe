// Stand-in for the host client's visit business objects (iMedica.Prm.BusinessObject) that the superbill screens use:
// the visit (superbill) and its procedure lines, the account and its periods, the allowed fee-schedule fees, and the
// GARVIVEX extension rows of a line and of a fee, with the rules that compute from the store.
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
        public DateTime ServiceDateStart { get => Get<DateTime>(); set => Set(value); }
        public Guid AmountAllowedSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public IEntityObjectList<SuperbillProcedure> SuperbillProcedureSuperbill => Children<SuperbillProcedure>("SuperbillUid");

        /// <summary>The procedure's fee in the visit's allowed-amount schedule period, or null.</summary>
        public FeeScheduleFee GetAllowedFeeScheduleFee(Guid procedureUid) =>
            new EntityObjectList<FeeScheduleFee>(Context.All<FeeScheduleFee>())
                .FindFirst("FeeSchedulePeriodUid = {0} AND ProcedureUid = {1}", AmountAllowedSchedulePeriodUid, procedureUid);
    }

    public partial class SuperbillProcedure : EntityObject
    {
        public Guid SuperbillProcedureUid { get => Get<Guid>(); set => Set(value); }
        public Guid SuperbillUid { get => Get<Guid>(); set => Set(value); }
        public Superbill Superbill => Rel<Superbill>();
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public ListProcedure Procedure => Rel<ListProcedure>();
        public decimal Units { get => Get<decimal>(); set => Set(value); }
        public decimal ProcedureCharge { get => Get<decimal>(); set => Set(value); }
        public decimal ProcedureAllowed { get => Get<decimal>(); set => Set(value); }
        public decimal TotalCharge { get => Get<decimal>(); set => Set(value); }
        public decimal TotalAllowed { get => Get<decimal>(); set => Set(value); }
        public short InsurancePercent { get => Get<short>(); set => Set(value); }
        public bool ManuallySetFeeAllowed { get => Get<bool>(); set => Set(value); }
        public GarvivexSuperbillProcedure GarvivexSuperbillProcedureSuperbillProcedure => Ext<GarvivexSuperbillProcedure>();

        /// <summary>Raised when the line's allowed fee changes.</summary>
        public event EventHandler ProcedureFeeAllowedChanged;

        internal event ColumnChangeBroker.ColumnChangeHandler ColumnChanged;

        protected override void OnPropertyChanged(string name)
        {
            ColumnChanged?.Invoke(this, new DataColumnChangeEventArgs(null, new DataColumn(name), GetProperty(name)));
            if (name == nameof(ProcedureAllowed)) ProcedureFeeAllowedChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class GarvivexSuperbillProcedure : EntityObject
    {
        public Guid SuperbillProcedureUid { get => Get<Guid>(); set => Set(value); }
        public SuperbillProcedure SuperbillProcedure => Rel<SuperbillProcedure>();
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
        public GarvivexListRevenueGroup RevenueGroup => Rel<GarvivexListRevenueGroup>();

        /// <summary>Prices the owning line from its allowed fee-schedule fee unless the fee is set by hand (allowed fee,
        /// total allowed and the fee's revenue group), and lets insurance carry 100 %.</summary>
        public void GarvivexSetProcedureFeeAllowed()
        {
            SuperbillProcedure line = SuperbillProcedure;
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

    public partial class Account : EntityObject
    {
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }

        /// <summary>The account's period whose dates cover the day, or null.</summary>
        public AccountPeriod GetAccountPeriod(DateTime date) =>
            new EntityObjectList<AccountPeriod>(Context.All<AccountPeriod>())
                .FindFirst("AccountUid = {0} AND EffectiveDate <= {1} AND (ExpirationDate IS NULL OR ExpirationDate >= {1})", AccountUid, date.Date);
    }

    public partial class AccountPeriod : EntityObject
    {
        public Guid AccountUid { get => Get<Guid>(); set => Set(value); }
        public DateTime EffectiveDate { get => Get<DateTime>(); set => Set(value); }
        public DateTime? ExpirationDate { get => GetNull<DateTime>("ExpirationDate"); set => Set(value); }
        public Guid PayorPlanSetUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class FeeScheduleFee : EntityObject
    {
        public Guid FeeSchedulePeriodUid { get => Get<Guid>(); set => Set(value); }
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public decimal? FeeNull => GetNull<decimal>("Fee");
    }

    public partial class GarvivexFeeScheduleFee : EntityObject
    {
        public Guid FeeScheduleFeeUid { get => Get<Guid>(); set => Set(value); }
        public Guid RevenueGroupUid { get => Get<Guid>(); set => Set(value); }
    }

    public partial class ListProcedure : PrmListObject
    {
        public Guid ProcedureUid { get => Get<Guid>(); set => Set(value); }
        public string Code { get => Get<string>(); set => Set(value); }
    }

    public partial class ListContractTypeCode : PrmListObject { public Guid ContractTypeCodeUid { get => Get<Guid>(); set => Set(value); } }
}

namespace Neo.Core.Util
{
    public class ColumnChangeBroker
    {
        public delegate void ColumnChangeHandler(object sender, DataColumnChangeEventArgs e);
    }
}
