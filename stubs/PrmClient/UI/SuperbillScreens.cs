// Stand-in for the host client's visit screens (iMedica.Prm.Client.UI.PrmGeneralControls.Edit): the visit information
// (ControlSuperbillInformation), the detail of one procedure line (ControlSuperbillProcedureDetail) and the visit's
// procedure spread with its line editor (ControlSuperbillProcedureSpread); and the host's wait cursor (PrmCursor).
using System;
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using Neo.Core;
using Neo.Core.Util;

namespace iMedica.Prm.Client.UI.BaseControls
{
    /// <summary>Shows the wait cursor over a control until disposed.</summary>
    public sealed class PrmCursor : IDisposable
    {
        readonly Control control;
        readonly Cursor old;
        public PrmCursor(Control control) { this.control = control; old = control.Cursor; control.Cursor = Cursors.WaitCursor; }
        public void Dispose() => control.Cursor = old;
    }
}

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Edit
{
    /// <summary>The visit's header: patient, account, providers, insurance and accept-assignment choices.</summary>
    public class ControlSuperbillInformation : PrmDOUserControl
    {
        protected Superbill superbill;
        protected PrmGroupBox groupBoxPatient = new PrmGroupBox { Name = "groupBoxPatient", Text = "Patient", Location = new Point(4, 4), Size = new Size(910, 50) };
        protected PrmGroupBox groupBoxAccount = new PrmGroupBox { Name = "groupBoxAccount", Text = "Account", Location = new Point(4, 58), Size = new Size(910, 50) };
        protected FindTextControl findAccount = Find("findAccount", "Account", 8, 20, "AccountUid", "Account");
        protected FindTextControl _findPatientCase = Find("_findPatientCase", "Case", 8, 20);
        protected FindTextControl _findFinancialCenter = Find("_findFinancialCenter", "Financial Center", 308, 20);
        protected FindTextControl findTextServiceSite = Find("findTextServiceSite", "Service Site", 608, 20);
        protected FindTextControl findTextRenderingProvider = Find("findTextRenderingProvider", "Rendering Provider", 8, 116);
        protected FindTextControl findTextReferringProvider = Find("findTextReferringProvider", "Referring Provider", 308, 116);
        protected FindTextControl findTextClaimingProvider = Find("findTextClaimingProvider", "Claiming Provider", 608, 116);
        protected FindTextControl findAttendingProvider = Find("findAttendingProvider", "Attending Provider", 8, 142);
        protected FindTextControl findOperatingProvider = Find("findOperatingProvider", "Operating Provider", 308, 142);
        protected FindTextControl findSupervisingProvider = Find("findSupervisingProvider", "Supervising Provider", 608, 142);
        protected FindTextControl findOrderingProvider = Find("findOrderingProvider", "Ordering Provider", 8, 168);
        protected FindTextControl findBox17Provider = Find("findBox17Provider", "Box 17 Provider", 308, 168);
        protected PrmPanel panelPrimaryInsurance = new PrmPanel { Name = "panelPrimaryInsurance", Location = new Point(4, 196), Size = new Size(452, 26) };
        protected PrmPanel panelSecondaryInsurance = new PrmPanel { Name = "panelSecondaryInsurance", Location = new Point(462, 196), Size = new Size(452, 26) };
        protected PrmCheckBox checkBoxUseInsuredAuth = new PrmCheckBox { Name = "checkBoxUseInsuredAuth", Text = "Use Insured's Authorization", Location = new Point(5, 4), AutoSize = true };
        protected PrmCheckBox checkBoxOverrideAuth = new PrmCheckBox { Name = "checkBoxOverrideAuth", Text = "Override Authorization", Location = new Point(5, 4), AutoSize = true };
        protected PrmPanel panelAcceptAssignment = new PrmPanel { Name = "panelAcceptAssignment", Location = new Point(4, 226), Size = new Size(910, 38) };
        protected PrmCheckBox checkBoxUsePayerAccept = new PrmCheckBox { Name = "checkBoxUsePayerAccept", Text = "Use Payer Accept Assignment", AutoSize = true };
        protected PrmRadioButton _radioAcceptAssignment = new PrmRadioButton { Name = "_radioAcceptAssignment", Text = "Accept Assignment", Size = new Size(126, 24) };
        protected PrmRadioButton _radioAcceptAssignmentLab = new PrmRadioButton { Name = "_radioAcceptAssignmentLab", Text = "Accept Assignment Lab", Size = new Size(170, 24) };
        protected PrmRadioButton _radioDontAccept = new PrmRadioButton { Name = "_radioDontAccept", Text = "Don't Accept", Size = new Size(150, 24) };
        protected PrmCheckBox checkBoxClaimPaper = new PrmCheckBox { Name = "checkBoxClaimPaper", Text = "Paper Claim", Location = new Point(8, 270), AutoSize = true };
        protected PrmNote textNote = new PrmNote { Name = "textNote", Label = "Note", Location = new Point(4, 294), Size = new Size(910, 60) };

        public ControlSuperbillInformation()
        {
            groupBoxPatient.Controls.AddRange(new Control[] { _findPatientCase, _findFinancialCenter, findTextServiceSite });
            groupBoxAccount.Controls.Add(findAccount);
            panelPrimaryInsurance.Controls.Add(checkBoxUseInsuredAuth);
            panelSecondaryInsurance.Controls.Add(checkBoxOverrideAuth);
            panelAcceptAssignment.Controls.AddRange(new Control[] { checkBoxUsePayerAccept, _radioAcceptAssignment, _radioAcceptAssignmentLab, _radioDontAccept });
            Controls.AddRange(new Control[] { groupBoxPatient, groupBoxAccount, findTextRenderingProvider, findTextReferringProvider, findTextClaimingProvider,
                findAttendingProvider, findOperatingProvider, findSupervisingProvider, findOrderingProvider, findBox17Provider,
                panelPrimaryInsurance, panelSecondaryInsurance, panelAcceptAssignment, checkBoxClaimPaper, textNote });
            Size = new Size(920, 360);
            // Choosing an account makes it the visit's account at once, before the screen's own handlers run.
            findAccount.SelectionChanged += (s, e) => superbill?.SetProperty("AccountUid", findAccount.BoundValue);
        }

        static FindTextControl Find(string name, string label, int x, int y, string column = null, string table = null) => new FindTextControl
        { Name = name, LabelText = label, LeftSideOffset = 110, Location = new Point(x, y), Size = new Size(292, 22), ColumnName = column, FindTableName = table };

        protected ObjectContext Context => DataObject?.Context;

        public override void InitDOControl(PrmDataObject dataObject)
        {
            base.InitDOControl(dataObject);
            superbill = dataObject.EO as Superbill;
        }

        /// <summary>Everything is in memory: the patient's accounts and what hangs on them are in the context already, so there is nothing to reload.</summary>
        protected void ReloadAccountObjects(ObjectContext context, Guid patientUid) { }
    }

    /// <summary>One procedure line of a visit: procedure, dates, fees and units, contract type, NDC and measurement, batch and note.</summary>
    public class ControlSuperbillProcedureDetail : PrmDOUserControl
    {
        protected SuperbillProcedure superbillProcedure;
        /// <summary>Set where the user may not change a visit's financial fields; the stand-in has no such users.</summary>
        protected bool _showFinancialsLocked;
        protected PrmGroupBox prmgroupBoxProcDtl = new PrmGroupBox { Name = "prmgroupBoxProcDtl", Text = "Procedure", Location = new Point(4, 4), Size = new Size(700, 150) };
        protected PrmLabel _labelProcedure = Label("_labelProcedure", "Procedure", 12, 22);
        protected FindTextControl findTextProcedure = new FindTextControl { Name = "findTextProcedure", ColumnName = "ProcedureUid", FindTableName = "ListProcedure", Location = new Point(91, 20), Size = new Size(287, 22) };
        protected PrmLabel labelProcServiceDates = Label("labelProcServiceDates", "Service Dates", 12, 48);
        protected FindDateBox findProcStartDate = new FindDateBox { Name = "findProcStartDate", ColumnName = "ProcedureServiceDateStart", Location = new Point(91, 46), Width = 90 };
        protected FindDateBox findProcEndDate = new FindDateBox { Name = "findProcEndDate", ColumnName = "ProcedureServiceDateEnd", Location = new Point(187, 46), Width = 90 };
        protected PrmCheckBox checkManuallySetFeeAllowed = new PrmCheckBox { Name = "checkManuallySetFeeAllowed", ColumnName = "ManuallySetFeeAllowed", Text = "Manually set fee allowed", Location = new Point(10, 72), AutoSize = true };
        protected PrmCheckBox checkBoxMultiplyUnits = new PrmCheckBox { Name = "checkBoxMultiplyUnits", ColumnName = "MultiplyUnits", Text = "Multiply units", Location = new Point(200, 72), AutoSize = true };
        protected PrmLabel lblContractTypeCode = Label("lblContractTypeCode", "Contract Type", 12, 98);
        protected FindTextControl findContractTypeCode = new FindTextControl { Name = "findContractTypeCode", ColumnName = "ContractTypeCodeUid", FindTableName = "ListContractTypeCode", Location = new Point(91, 98), Size = new Size(100, 22) };
        protected PrmLabel labelUnits = Label("labelUnits", "Units", 392, 22);
        protected PrmTextBox textBoxUnits = Box("textBoxUnits", "Units", 482, 20, InputDataFormattingType.Number);
        protected PrmLabel lblProcedureCharge = Label("lblProcedureCharge", "Charge", 392, 46);
        protected PrmTextBox textBoxProcedureCharge = Box("textBoxProcedureCharge", "ProcedureCharge", 482, 44);
        protected PrmLabel lblProcedureAllowed = Label("lblProcedureAllowed", "Allowed", 392, 70);
        protected PrmTextBox textBoxProcedureAllowed = Box("textBoxProcedureAllowed", "ProcedureAllowed", 482, 68);
        protected PrmLabel lblTotalCharge = Label("lblTotalCharge", "Total Charge", 392, 94);
        protected PrmTextBox textBoxTotalCharge = Box("textBoxTotalCharge", "TotalCharge", 482, 92);
        protected PrmLabel lblSumTotalAllowed = Label("lblSumTotalAllowed", "Total Allowed", 392, 118);
        protected PrmTextBox textBoxTotalAllowed = Box("textBoxTotalAllowed", "TotalAllowed", 482, 116);
        protected PrmLabel lblFixedCopayAmount = Label("lblFixedCopayAmount", "Fixed Copay", 560, 22);
        protected PrmTextBox textBoxFixedCopayAmount = Box("textBoxFixedCopayAmount", "FixedCopayAmount", 640, 20);
        protected PrmLabel lblInsurancePercent = Label("lblInsurancePercent", "Insurance %", 560, 46);
        protected PrmTextBox textBoxInsurancePercent = Box("textBoxInsurancePercent", "InsurancePercent", 640, 44, InputDataFormattingType.Number);
        protected PrmLabel lblCoinsuranceAmount = Label("lblCoinsuranceAmount", "Coinsurance", 560, 70);
        protected PrmTextBox textBoxCoinsuranceAmount = Box("textBoxCoinsuranceAmount", "CoinsuranceAmount", 640, 68);
        protected PrmLabel lblSumTotalCoinsurance = Label("lblSumTotalCoinsurance", "Total Coins.", 560, 94);
        protected PrmTextBox textBoxTotalCoinsurance = Box("textBoxTotalCoinsurance", "TotalCoinsurance", 640, 92);
        protected PrmGroupBox prmgroupBoxNDC = new PrmGroupBox { Name = "prmgroupBoxNDC", Text = "NDC", Location = new Point(4, 158), Size = new Size(348, 78) };
        protected PrmTextBox textBoxNCDCode = new PrmTextBox { Name = "textBoxNCDCode", Location = new Point(8, 20), Width = 150 };
        protected FindTextControl findNDCUnitMeasure = new FindTextControl { Name = "findNDCUnitMeasure", Location = new Point(166, 20), Size = new Size(174, 22) };
        protected FindTextControl findMedication = new FindTextControl { Name = "findMedication", Location = new Point(8, 48), Size = new Size(332, 22) };
        protected PrmGroupBox groupMedicationMeasurement = new PrmGroupBox { Name = "groupMedicationMeasurement", Text = "Measurement", Location = new Point(356, 158), Size = new Size(348, 78) };
        protected FindTextControl findMeasurementQualifier = new FindTextControl { Name = "findMeasurementQualifier", Location = new Point(8, 20), Size = new Size(200, 22) };
        protected PrmTextBox textMeasurementValue = new PrmTextBox { Name = "textMeasurementValue", Location = new Point(216, 20), Width = 124 };
        protected PrmGroupBox prmGroupBoxChargeDetail = new PrmGroupBox { Name = "prmGroupBoxChargeDetail", Text = "Batch", Location = new Point(4, 240), Size = new Size(700, 50) };
        protected FindTextControl findBatch = new FindTextControl { Name = "findBatch", Location = new Point(8, 20), Size = new Size(300, 22) };
        protected PrmNote prmSuperbillProcedureNote = new PrmNote { Name = "prmSuperbillProcedureNote", Label = "Note", Location = new Point(4, 296), Size = new Size(700, 98) };

        public ControlSuperbillProcedureDetail()
        {
            prmgroupBoxProcDtl.Controls.AddRange(new Control[] { _labelProcedure, findTextProcedure, labelProcServiceDates, findProcStartDate, findProcEndDate,
                checkManuallySetFeeAllowed, checkBoxMultiplyUnits, lblContractTypeCode, findContractTypeCode, labelUnits, textBoxUnits,
                lblProcedureCharge, textBoxProcedureCharge, lblProcedureAllowed, textBoxProcedureAllowed, lblTotalCharge, textBoxTotalCharge,
                lblSumTotalAllowed, textBoxTotalAllowed, lblFixedCopayAmount, textBoxFixedCopayAmount, lblInsurancePercent, textBoxInsurancePercent,
                lblCoinsuranceAmount, textBoxCoinsuranceAmount, lblSumTotalCoinsurance, textBoxTotalCoinsurance });
            prmgroupBoxNDC.Controls.AddRange(new Control[] { textBoxNCDCode, findNDCUnitMeasure, findMedication });
            groupMedicationMeasurement.Controls.AddRange(new Control[] { findMeasurementQualifier, textMeasurementValue });
            prmGroupBoxChargeDetail.Controls.Add(findBatch);
            Controls.AddRange(new Control[] { prmgroupBoxProcDtl, prmgroupBoxNDC, groupMedicationMeasurement, prmGroupBoxChargeDetail, prmSuperbillProcedureNote });
            Size = new Size(708, 400);
        }

        internal static PrmLabel Label(string name, string text, int x, int y) => new PrmLabel { Name = name, Text = text, Location = new Point(x, y), Size = new Size(84, 16) };

        internal static PrmTextBox Box(string name, string column, int x, int y, InputDataFormattingType format = InputDataFormattingType.Money) =>
            new PrmTextBox { Name = name, ColumnName = column, InputDataFormatting = format, Location = new Point(x, y), Width = x >= 600 ? 54 : 70 };

        public override void InitDOControl(PrmDataObject dataObject)
        {
            base.InitDOControl(dataObject);
            superbillProcedure = dataObject.EO as SuperbillProcedure;
        }

        /// <summary>Calls the handler whenever a column of the line changes.</summary>
        protected void AttachEntityObjectUpdateEventHandler(IEntityObject entity, ColumnChangeBroker.ColumnChangeHandler handler)
        {
            if (entity is SuperbillProcedure line) line.ColumnChanged += handler;
        }
    }

    /// <summary>The visit's procedure spread: its lines, and under them the editor of one line. Shown for a visit, it
    /// edits a new line of that visit, as the host's spread does with its empty last row.</summary>
    public class ControlSuperbillProcedureSpread : PrmDOUserControl
    {
        protected SuperbillProcedure superbillProcedure;
        readonly PrmSpreadSingleSheetData spread = new PrmSpreadSingleSheetData { Name = "spreadProcedures", ColumnDefinitionName = "SuperbillProcedure", Location = new Point(4, 4), Size = new Size(812, 150) };
        protected FindTextControl findTextProcedure = new FindTextControl { Name = "findTextProcedure", ColumnName = "ProcedureUid", FindTableName = "ListProcedure" };
        protected FindTextControl findTextModifier = new FindTextControl { Name = "findTextModifier" };
        protected PrmTextBox textBoxUnits = new PrmTextBox { Name = "textBoxUnits", ColumnName = "Units", InputDataFormatting = InputDataFormattingType.Number };
        protected PrmTextBox textBoxProcedureCharge = ControlSuperbillProcedureDetail.Box("textBoxProcedureCharge", "ProcedureCharge", 0, 0);
        readonly PrmTextBox textBoxProcedureAllowed = ControlSuperbillProcedureDetail.Box("textBoxProcedureAllowed", "ProcedureAllowed", 0, 0);
        protected PrmTextBox textBoxTotalCharge = ControlSuperbillProcedureDetail.Box("textBoxTotalCharge", "TotalCharge", 0, 0);
        protected PrmTextBox textBoxTotalAllowed = ControlSuperbillProcedureDetail.Box("textBoxTotalAllowed", "TotalAllowed", 0, 0);
        protected PrmTextBox textBoxFixedCopayAmount = ControlSuperbillProcedureDetail.Box("textBoxFixedCopayAmount", "FixedCopayAmount", 0, 0);
        protected PrmTextBox textBoxNCDCode = new PrmTextBox { Name = "textBoxNCDCode" };
        protected FindTextControl findNDCUnitMeasure = new FindTextControl { Name = "findNDCUnitMeasure" };

        public ControlSuperbillProcedureSpread()
        {
            Controls.Add(spread);
            int x = 4;
            foreach (var cell in new (string, Control, int)[] { ("Procedure", findTextProcedure, 150), ("Modifier", findTextModifier, 60), ("Units", textBoxUnits, 45),
                ("Charge", textBoxProcedureCharge, 70), ("Allowed", textBoxProcedureAllowed, 70), ("Total Charge", textBoxTotalCharge, 75),
                ("Total Allowed", textBoxTotalAllowed, 75), ("Fixed Copay", textBoxFixedCopayAmount, 70), ("NDC", textBoxNCDCode, 80), ("NDC Unit", findNDCUnitMeasure, 80) })
            {
                Controls.Add(new PrmLabel { Text = cell.Item1, Location = new Point(x, 160), Size = new Size(cell.Item3, 16) });
                cell.Item2.Location = new Point(x, 176);
                cell.Item2.Size = new Size(cell.Item3, 22);
                Controls.Add(cell.Item2);
                x += cell.Item3 + 4;
            }
            Size = new Size(820, 204);
        }

        public override void InitDOControl(PrmDataObject dataObject)
        {
            superbillProcedure = dataObject.EO as SuperbillProcedure;
            Superbill superbill = superbillProcedure?.Superbill ?? (Superbill)dataObject.EO;
            if (superbillProcedure == null)
            {
                superbillProcedure = dataObject.Context.CreateObject<SuperbillProcedure>();
                superbillProcedure.SuperbillUid = superbill.SuperbillUid;
                superbillProcedure.Units = 1;
                dataObject = new PrmDataObject(superbillProcedure);
            }
            base.InitDOControl(dataObject);
            spread.EntityList = superbill.SuperbillProcedureSuperbill;
        }
    }
}
