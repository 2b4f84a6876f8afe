/*
 * Adds a Revenue Group picker to the fee entry editor, bound through the fee's GARVIVEX extension
 * row and shown only for allowed-amount schedules. InitDOControl runs the base binding first, then
 * loads GARVIVEX rows and creates the extension row if needed. The picker's column names all go
 * through that row.
 */
using System.Windows.Forms;

using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.FeeSchedule;
using Prm.Client.UtilityLibrary;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlFeeScheduleFee : ControlFeeScheduleFee
    {
        private System.ComponentModel.IContainer components = null;
        private FindTextControl findRevenueGroup;

        public GarvivexControlFeeScheduleFee() : base()
        {
            InitializeComponent();
        }

        public override void InitDOControl(iMedica.Prm.Client.Data.PrmDataObject dataObjectParm)
        {
            base.InitDOControl(dataObjectParm);

            // DataObject is read only after base.InitDOControl, which receives dataObjectParm.
            var feeScheduleFee = (FeeScheduleFee)DataObject.EO;
            var fs = feeScheduleFee.FeeSchedulePeriod.FeeSchedule;
            
            // The fetch runs before the null check, so an extension row already stored for this
            // fee can be loaded into the context before one would be created.
            feeScheduleFee.Context.FetchEntityList("LoadGarvivexFeeScheduleFee",
                new object[] { "@FeeSchedulePeriodUid", feeScheduleFee.FeeScheduleFeeUid});

            // The picker binds through the GARVIVEX extension row, so one is created before binding
            // when the entry has none.
            if (feeScheduleFee.GarvivexFeeScheduleFeeFeeScheduleFee == null)
            {
                new GarvivexFeeScheduleFeeFactory(feeScheduleFee.Context)
                    .CreateObject(feeScheduleFee.FeeScheduleFeeUid);
            }
            // The picker stays in the layout but is hidden when the schedule does not use allowed
            // amounts.
            findRevenueGroup.Visible = fs.IsAmountAllowed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.findRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            ((System.ComponentModel.ISupportInitialize)(this._findTextProcedure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxFee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxFixedCopay)).BeginInit();
            this._groupBoxCoinsurance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxInsurancePercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._findContractTypeCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textGlobalPeriodDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findRevenueGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // findRevenueGroup
            // 
            this.findRevenueGroup.Actions = null;
            this.findRevenueGroup.BackColor = System.Drawing.SystemColors.Control;
            this.findRevenueGroup.ColumnName = "GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroupUid";
            this.findRevenueGroup.ControlContextKey = "GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroupUid";
            this.findRevenueGroup.DisplayOrderColumn = null;
            this.findRevenueGroup.FindTableName = "GarvivexListRevenueGroup";
            this.findRevenueGroup.LabelPosition = iMedica.Prm.Client.UI.BaseControls.FindControlLabelPosition.Left;
            this.findRevenueGroup.LabelText = "Revenue Group";
            this.findRevenueGroup.LeftSideOffset = 85;
            this.findRevenueGroup.Location = new System.Drawing.Point(7, 382);
            this.findRevenueGroup.Name = "findRevenueGroup";
            this.findRevenueGroup.NameColumnName = "GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroup.ExternalID";
            this.findRevenueGroup.Size = new System.Drawing.Size(230, 22);
            this.findRevenueGroup.TabIndex = 11;
            this.findRevenueGroup.ToolTipText = "";
            // 
            // GarvivexControlFeeScheduleFee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.findRevenueGroup);
            this.Name = "GarvivexControlFeeScheduleFee";
            this.Size = new System.Drawing.Size(515, 422);
            this.Controls.SetChildIndex(this.prmCheckBoxModifierRequired, 0);
            this.Controls.SetChildIndex(this.prmCheckBoxDoNotClaim, 0);
            this.Controls.SetChildIndex(this._checkBoxUseAlternateInsurancePlan, 0);
            this.Controls.SetChildIndex(this._labelGlobalPeriodDays, 0);
            this.Controls.SetChildIndex(this._textGlobalPeriodDays, 0);
            this.Controls.SetChildIndex(this._prmNotes, 0);
            this.Controls.SetChildIndex(this.lblContractTypeCode, 0);
            this.Controls.SetChildIndex(this._findContractTypeCode, 0);
            this.Controls.SetChildIndex(this._checkBoxMultiplyUnits, 0);
            this.Controls.SetChildIndex(this._checkBoxFamilyPlanning, 0);
            this.Controls.SetChildIndex(this._labelProcedure, 0);
            this.Controls.SetChildIndex(this._findTextProcedure, 0);
            this.Controls.SetChildIndex(this._labelFee, 0);
            this.Controls.SetChildIndex(this._textBoxFee, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this._groupBoxCoinsurance, 0);
            this.Controls.SetChildIndex(this.findRevenueGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this._findTextProcedure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxFee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxFixedCopay)).EndInit();
            this._groupBoxCoinsurance.ResumeLayout(false);
            this._groupBoxCoinsurance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxInsurancePercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._findContractTypeCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textGlobalPeriodDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findRevenueGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
