// Stand-in for the host client's fee schedule screens (iMedica.Prm.Client.UI.FeeSchedule): one fee of a period, and
// a schedule's fees (pick a period, filter the codes, fetch and show the period's fees) with the hooks its add-in uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using Neo.Core;

namespace iMedica.Prm.Client.UI.FeeSchedule
{
    public class ControlFeeScheduleFee : PrmDOUserControl
    {
        protected PrmLabel _labelProcedure = Label("Procedure", 10);
        protected FindTextControl _findTextProcedure = new FindTextControl { Name = "_findTextProcedure", FindTableName = "ListProcedure", ColumnName = "ProcedureUid", Location = new Point(110, 8), Width = 300 };
        protected PrmLabel _labelFee = Label("Fee", 38);
        protected PrmTextBox _textBoxFee = new PrmTextBox { Name = "_textBoxFee", ColumnName = "Fee", InputDataFormatting = InputDataFormattingType.Currency, Location = new Point(110, 36) };
        protected PrmGroupBox _groupBoxCoinsurance = new PrmGroupBox { Text = "Coinsurance", Location = new Point(7, 64), Size = new Size(403, 50) };
        protected PrmTextBox _textBoxFixedCopay = new PrmTextBox { Name = "_textBoxFixedCopay", ColumnName = "FixedCopay", InputDataFormatting = InputDataFormattingType.Currency, Location = new Point(90, 19), Width = 80 };
        protected PrmTextBox _textBoxInsurancePercent = new PrmTextBox { Name = "_textBoxInsurancePercent", ColumnName = "InsurancePercent", Location = new Point(290, 19), Width = 60 };
        protected PrmLabel _labelGlobalPeriodDays = Label("Global Period Days", 124);
        protected PrmTextBox _textGlobalPeriodDays = new PrmTextBox { Name = "_textGlobalPeriodDays", ColumnName = "GlobalPeriodDays", Location = new Point(110, 122), Width = 60 };
        protected PrmLabel lblContractTypeCode = Label("Contract Type", 152);
        protected FindTextControl _findContractTypeCode = new FindTextControl { Name = "_findContractTypeCode", Location = new Point(110, 150), Width = 300 };
        protected PrmCheckBox _checkBoxMultiplyUnits = Check("Multiply Units", "MultiplyUnits", 7, 182);
        protected PrmCheckBox _checkBoxFamilyPlanning = Check("Family Planning", "FamilyPlanning", 210, 182);
        protected PrmCheckBox prmCheckBoxModifierRequired = Check("Modifier Required", "ModifierRequired", 7, 206);
        protected PrmCheckBox prmCheckBoxDoNotClaim = Check("Do Not Claim", "DoNotClaim", 210, 206);
        protected PrmCheckBox _checkBoxUseAlternateInsurancePlan = Check("Use Alternate Insurance Plan", "UseAlternateInsurancePlan", 7, 230);
        protected PrmCheckBox _checkBoxInactive = Check("Inactive", "Inactive", 210, 230);
        protected PrmNote _prmNotes = new PrmNote { Name = "_prmNotes", ColumnName = "Notes", Label = "Notes", Location = new Point(7, 258), Size = new Size(403, 110) };

        public ControlFeeScheduleFee()
        {
            _groupBoxCoinsurance.Controls.AddRange(new Control[] { new PrmLabel { Text = "Fixed Copay", Location = new Point(8, 22), AutoSize = true }, _textBoxFixedCopay,
                new PrmLabel { Text = "Insurance %", Location = new Point(200, 22), AutoSize = true }, _textBoxInsurancePercent });
            Controls.AddRange(new Control[] { _labelProcedure, _findTextProcedure, _labelFee, _textBoxFee, _groupBoxCoinsurance, _labelGlobalPeriodDays, _textGlobalPeriodDays,
                lblContractTypeCode, _findContractTypeCode, _checkBoxMultiplyUnits, _checkBoxFamilyPlanning, prmCheckBoxModifierRequired, prmCheckBoxDoNotClaim,
                _checkBoxUseAlternateInsurancePlan, _checkBoxInactive, _prmNotes });
            Size = new Size(420, 380);
        }

        static PrmLabel Label(string text, int y) => new PrmLabel { Text = text, Location = new Point(7, y), AutoSize = true };

        static PrmCheckBox Check(string text, string column, int x, int y) => new PrmCheckBox { Name = "check" + column, Text = text, ColumnName = column, Location = new Point(x, y), AutoSize = true };
    }

    /// <summary>A schedule's fees: its periods on top, the code filter, the selected period's fees below.</summary>
    public class ControlEditFeeScheduleFees : PrmDOUserControl
    {
        protected BusinessObject.FeeSchedule _feeSchedule;
        protected FeeSchedulePeriod _selectedFeeSchedulePeriod;
        protected PrmPanel panelTop = new PrmPanel { Dock = DockStyle.Top, Height = 160 };
        protected PrmGroupBox _groupFeeSchedulePeriod = new PrmGroupBox { Text = "Periods", Dock = DockStyle.Fill };
        protected PrmSpreadSingleSheetData _spreadPeriods = new PrmSpreadSingleSheetData { Name = "_spreadPeriods", ColumnDefinitionName = "FeeSchedulePeriod", Dock = DockStyle.Fill };
        protected PrmGroupBox _groupPERVU = new PrmGroupBox { Name = "_groupPERVU", Text = "RVU", Dock = DockStyle.Right, Width = 200 };
        protected PrmLabel labelRVUSchedule = new PrmLabel { Name = "labelRVUSchedule", Location = new Point(8, 20), AutoSize = true };
        protected PrmGroupBox groupFilter = new PrmGroupBox { Text = "Codes", Dock = DockStyle.Bottom, Height = 48 };
        protected PrmRadioButton radioAllCodes = new PrmRadioButton { Name = "radioAllCodes", Text = "All codes", Checked = true, Location = new Point(8, 18), AutoSize = true };
        protected PrmRadioButton radioCodeRange = new PrmRadioButton { Name = "radioCodeRange", Text = "Codes", Location = new Point(100, 18), Width = 64 };
        protected PrmTextBox textCodeFilter = new PrmTextBox { Name = "textCodeFilter", Location = new Point(170, 17), Width = 150 };
        protected PrmButton buttonFilter = new PrmButton { Name = "buttonFilter", Text = "Show", Location = new Point(330, 15) };
        protected PrmSpreadSingleSheetData _spread = new PrmSpreadSingleSheetData { Name = "_spread", Dock = DockStyle.Fill };
        protected PrmPanel panelBottom = new PrmPanel { Dock = DockStyle.Bottom, Height = 29 };
        protected PrmButton _buttonAddCodes = new PrmButton { Name = "_buttonAddCodes", Text = "Add Codes...", Location = new Point(0, 3), Width = 130 };
        protected PrmButton _buttonAdjustFees = new PrmButton { Name = "_buttonAdjustFees", Text = "Adjust All Fees...", Location = new Point(135, 3), Width = 130 };
        protected PrmButton buttonImportFees = new PrmButton { Name = "buttonImportFees", Text = "Import Fees...", Location = new Point(270, 3), Width = 130 };

        public ControlEditFeeScheduleFees()
        {
            _groupFeeSchedulePeriod.Controls.Add(_spreadPeriods);
            _groupPERVU.Controls.Add(labelRVUSchedule);
            groupFilter.Controls.AddRange(new Control[] { radioAllCodes, radioCodeRange, textCodeFilter, buttonFilter });
            panelTop.Controls.AddRange(new Control[] { _groupFeeSchedulePeriod, _groupPERVU, groupFilter });
            panelBottom.Controls.AddRange(new Control[] { _buttonAddCodes, _buttonAdjustFees, buttonImportFees });
            Controls.AddRange(new Control[] { _spread, panelBottom, panelTop });
            Size = new Size(640, 480);
            _spreadPeriods.Spread.SelectionChanged += (s, e) =>
            {
                if (_spreadPeriods.GetDataObjectForRow(_spreadPeriods.Spread.CurrentCell?.RowIndex ?? -1) is FeeSchedulePeriod p && p != _selectedFeeSchedulePeriod) SelectPeriod(p);
            };
            radioAllCodes.CheckedChanged += (s, e) => { if (radioAllCodes.Checked) ShowFees(); };
            buttonFilter.Click += (s, e) => ShowFees();
        }

        public override void InitDOControl(PrmDataObject dataObject)
        {
            base.InitDOControl(dataObject);
            _feeSchedule = (BusinessObject.FeeSchedule)dataObject.EO;
        }

        /// <summary>Lists the periods, latest first, and selects the first.</summary>
        public override void LoadData()
        {
            base.LoadData();
            var periods = _feeSchedule.FeeSchedulePeriodFeeSchedule;
            periods.Sort("EffectiveDate", SortDirection.Descending);
            _spreadPeriods.EntityList = periods;
            SelectPeriod(periods.FirstOrDefault());
        }

        void SelectPeriod(FeeSchedulePeriod period)
        {
            _selectedFeeSchedulePeriod = period;
            labelRVUSchedule.Text = Convert.ToString(period?.RVUSchedule?.GetProperty("Name"));
            ConfigureControls();
            ShowFees();
        }

        /// <summary>With GARVIVEX on, the grid shows the fees that fetchEntityList brought in; else the period's fees.</summary>
        void ShowFees()
        {
            var fees = new List<FeeScheduleFee>();
            if (!isGarvivexEnabled())
                fees.AddRange(_feeSchedule.Context.All<FeeScheduleFee>().Where(f => _selectedFeeSchedulePeriod != null && f.FeeSchedulePeriod == _selectedFeeSchedulePeriod));
            else
            {
                Action<IEntityObjectList> fetched = rows => fees.AddRange(rows.OfType<FeeScheduleFee>());
                _feeSchedule.Context.Fetched += fetched;
                try { fetchEntityList(); }
                finally { _feeSchedule.Context.Fetched -= fetched; }
            }
            _spread.EntityList = new EntityObjectList<FeeScheduleFee>(fees);
        }

        protected virtual bool isGarvivexEnabled() => false;

        protected virtual void fetchEntityList() { }

        protected virtual void ConfigureControls() { }
    }
}
