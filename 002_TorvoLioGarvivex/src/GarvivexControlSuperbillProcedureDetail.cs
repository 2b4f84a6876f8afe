/*
 * Adds a revenue group finder to the superbill procedure detail editor and keeps it tied to the
 * line's Garvivex extension row. InitDOControl creates that row when the line has none, or loads
 * the stored one otherwise. It then listens for column changes and allowed fee changes. Revenue
 * group and contract type can be edited only while the manual allowed fee box is checked, and
 * LoadData then disables them when financials are locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Neo;
using Neo.ApplicationFramework.Common;
using Neo.ApplicationFramework.Controls;
using iMedica.Framework.Common;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UtilityLibrary;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Procedure detail editor with a revenue group field, linked to a GarvivexSuperbillProcedure row
	/// created on demand.
	/// </summary>
	public class GarvivexControlSuperbillProcedureDetail : ControlSuperbillProcedureDetail
	{
		public GarvivexControlSuperbillProcedureDetail()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Initilize Data Objects.
		/// </summary>
		/// <param name="dataObject">Parent DataObject.</param>
		public override void InitDOControl(PrmDataObject dataObject) {
			base.InitDOControl(dataObject);
	
			// The handler reloads the finder only when the changed column is named
			// RevenueGroupUid.
			AttachEntityObjectUpdateEventHandler(superbillProcedure, new Neo.Core.Util.ColumnChangeBroker.ColumnChangeHandler(superbillProcedureDetail_GarvivexUpdated));
			// A new extension row takes its revenue group from the allowed fee schedule fee, if
			// that fee has a Garvivex extension; otherwise it is left unset.
			if (superbillProcedure.GarvivexSuperbillProcedureSuperbillProcedure == null) {
				GarvivexSuperbillProcedure newcsp = new GarvivexSuperbillProcedureFactory(superbillProcedure.Context).CreateObject(superbillProcedure.SuperbillProcedureUid);
				
				FeeScheduleFee fsf = superbillProcedure.Superbill.GetAllowedFeeScheduleFee(superbillProcedure.ProcedureUid);
				if (fsf != null && fsf.GarvivexFeeScheduleFeeFeeScheduleFee != null )
					newcsp.RevenueGroupUid = fsf.GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroupUid; 
			} else {
				// Loads the stored extension row for this line into the line's own context through
				// the named fetch, passing the line uid as its parameter.
				superbillProcedure.Context.FetchEntityList("LoadGarvivexSuperbillProcedure", new object[]{"@SuperbillProcedureUid", superbillProcedure.SuperbillProcedureUid});
			}
			
			superbillProcedure.ProcedureFeeAllowedChanged += new EventHandler(procedureFeeAllowed_ChangedDetail);
			
		}
		
		
		public override void LoadData() {
			base.LoadData();
			// The checkbox state is applied to both finders before the lock check, so a locked
			// form disables them even when manual entry is checked.
			checkManuallySetFeeAllowed_CheckedChanged(null, EventArgs.Empty);
			
			setGarvivexEnabledOnFinancialFields();
		}
		
				
		/// <summary>
		/// Only ever disables; when financials are not locked the fields keep whatever state the
		/// checkbox handler gave them.
		/// </summary>
		private void setGarvivexEnabledOnFinancialFields() {
			if (this._showFinancialsLocked) {
				lblContractTypeCode.Enabled = false;
				findContractTypeCode.Enabled = false;
				lblRevenueGroup.Enabled = false;
				findRevenueGroup.Enabled = false;
			}
		}

		void InitializeComponent()
		{
			this.findRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.lblRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			((System.ComponentModel.ISupportInitialize)(this.prmSuperbillProcedureNote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findNDCUnitMeasure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNCDCode)).BeginInit();
			this.prmgroupBoxNDC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.findMedication)).BeginInit();
			this.prmgroupBoxProcDtl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureAllowed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFixedCopayAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalAllowed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findContractTypeCode)).BeginInit();
			this.groupMedicationMeasurement.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.findMeasurementQualifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textMeasurementValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxInsurancePercent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCoinsurance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxCoinsuranceAmount)).BeginInit();
			this.prmGroupBoxChargeDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.findBatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findRevenueGroup)).BeginInit();
			this.SuspendLayout();
			// 
			// prmSuperbillProcedureNote
			// 
			this.prmSuperbillProcedureNote.Size = new System.Drawing.Size(478, 98);
			// 
			// prmgroupBoxProcDtl
			// 
			this.prmgroupBoxProcDtl.Controls.Add(this.findRevenueGroup);
			this.prmgroupBoxProcDtl.Controls.Add(this.lblRevenueGroup);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.checkBoxMultiplyUnits, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxUnits, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.labelUnits, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxFixedCopayAmount, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblFixedCopayAmount, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxProcedureAllowed, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblProcedureAllowed, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxProcedureCharge, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblProcedureCharge, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblTotalCharge, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxTotalCharge, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblSumTotalAllowed, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxTotalAllowed, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.findProcEndDate, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.labelProcServiceDates, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.findProcStartDate, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this._labelProcedure, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.findTextProcedure, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblContractTypeCode, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.findContractTypeCode, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.checkManuallySetFeeAllowed, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxCoinsuranceAmount, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblCoinsuranceAmount, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblSumTotalCoinsurance, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxTotalCoinsurance, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblInsurancePercent, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.textBoxInsurancePercent, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.lblRevenueGroup, 0);
			this.prmgroupBoxProcDtl.Controls.SetChildIndex(this.findRevenueGroup, 0);
			// 
			// findContractTypeCode
			// 
			this.findContractTypeCode.Location = new System.Drawing.Point(91, 98);
			// 
			// lblContractTypeCode
			// 
			this.lblContractTypeCode.Location = new System.Drawing.Point(12, 98);
			// 
			// checkManuallySetFeeAllowed
			// 
			this.checkManuallySetFeeAllowed.Location = new System.Drawing.Point(10, 72);
			this.checkManuallySetFeeAllowed.CheckedChanged += new System.EventHandler(this.checkManuallySetFeeAllowed_CheckedChanged);
			// 
			// findRevenueGroup
			// 
			this.findRevenueGroup.BackColor = System.Drawing.SystemColors.Control;
			this.findRevenueGroup.ColumnName = "GarvivexSuperbillProcedureSuperbillProcedure.RevenueGroupUid";
			this.findRevenueGroup.ControlContextKey = "GarvivexSuperbillProcedureSuperbillProcedure.RevenueGroupUid";
			this.findRevenueGroup.DisplayOrderColumn = null;
			this.findRevenueGroup.FindTableName = "GarvivexListRevenueGroup";
			this.findRevenueGroup.Location = new System.Drawing.Point(287, 98);
			this.findRevenueGroup.Name = "findRevenueGroup";
			this.findRevenueGroup.NameColumnName = "GarvivexSuperbillProcedureSuperbillProcedure.RevenueGroup.ExternalID";
			this.findRevenueGroup.Size = new System.Drawing.Size(91, 22);
			this.findRevenueGroup.TabIndex = 68;
			this.findRevenueGroup.ToolTipText = "";
			// 
			// lblRevenueGroup
			// 
			this.lblRevenueGroup.AutoSize = true;
			this.lblRevenueGroup.Location = new System.Drawing.Point(198, 98);
			this.lblRevenueGroup.Name = "lblRevenueGroup";
			this.lblRevenueGroup.Size = new System.Drawing.Size(83, 13);
			this.lblRevenueGroup.TabIndex = 69;
			this.lblRevenueGroup.Text = "Revenue Group";
			this.lblRevenueGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GarvivexControlSuperbillProcedureDetail
			// 
			this.Name = "GarvivexControlSuperbillProcedureDetail";
			this.Size = new System.Drawing.Size(708, 648);
			((System.ComponentModel.ISupportInitialize)(this.prmSuperbillProcedureNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findNDCUnitMeasure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNCDCode)).EndInit();
			this.prmgroupBoxNDC.ResumeLayout(false);
			this.prmgroupBoxNDC.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.findMedication)).EndInit();
			this.prmgroupBoxProcDtl.ResumeLayout(false);
			this.prmgroupBoxProcDtl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureAllowed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFixedCopayAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureCharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalAllowed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findContractTypeCode)).EndInit();
			this.groupMedicationMeasurement.ResumeLayout(false);
			this.groupMedicationMeasurement.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.findMeasurementQualifier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textMeasurementValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxInsurancePercent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCoinsurance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxCoinsuranceAmount)).EndInit();
			this.prmGroupBoxChargeDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.findBatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findRevenueGroup)).EndInit();
			this.ResumeLayout(false);

		}

		 #region EventMethods
		
		private void checkManuallySetFeeAllowed_CheckedChanged(object sender, EventArgs e) {
			// Both finders follow the checkbox together. The handler ignores its arguments, which
			// lets LoadData call it with null.
			findRevenueGroup.Enabled = checkManuallySetFeeAllowed.Checked;
			findContractTypeCode.Enabled = checkManuallySetFeeAllowed.Checked;
		}
		
		private void superbillProcedureDetail_GarvivexUpdated(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if (e.Column.ColumnName == "RevenueGroupUid") {
				findRevenueGroup.LoadData();
			}
		}

		private void procedureFeeAllowed_ChangedDetail(object sender, EventArgs e) 
		{
			// Recalculates the Garvivex fee, then refreshes the finder only if the recalculation
			// changed the revenue group.
			superbillProcedure.GarvivexSuperbillProcedureSuperbillProcedure.GarvivexSetProcedureFeeAllowed();
			
			if (findRevenueGroup.SelectedGuid != superbillProcedure.GarvivexSuperbillProcedureSuperbillProcedure.RevenueGroupUid) {
				findRevenueGroup.LoadData();
			}
		}
		#endregion EventMethods

		private FindTextControl findRevenueGroup;
		private PrmLabel lblRevenueGroup;
	}
}
