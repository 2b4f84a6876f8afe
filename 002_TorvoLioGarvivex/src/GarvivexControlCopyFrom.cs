using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using Neo.Core;
using Neo.Framework;
using iMedica.Prm.Client.UtilityLibrary;
using iMedica.Prm.BusinessObject;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// User control that adds one approval-setting row for each selected procedure, linked to the
	/// copy-to item and approval period given to the constructor.
	/// </summary>
	public class GarvivexControlCopyFrom : PrmDOUserControl
	{
		#region Fields

		private PrmLabel _labelDirections;
		private IContainer components = null;
		private FindTextControl findTextProcedureCode;
		private string _copyToItemUidColumnName;
		private FindTextControl findTextContractTypeCode;
		private Guid _copyToItemUid;
		private Guid _approvalPeriodUid;
		private CopyFromMode _copyFromMode;
		private PrmLabel lblProcedureCode;
		protected PrmTextBox textDescription;
		protected PrmLabel lblDescription;
		private PrmLabel lblContractTypeCode;
		private PrmLabel lblServiceSite;
		private PrmGroupBox gbEncounterRate;
		protected PrmTextBox tbEncounterRate;
		private PrmRadioButton rbAmountAllowed;
		private PrmRadioButton rbFeeSchedule;
		private PrmRadioButton rbRate;
		private PrmGroupBox gbPostType;
		private PrmRadioButton rbClaimReferenceOnly;
		private PrmRadioButton rbPostToFinancials;
		private FindTextControl findTextServiceSite;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Only this constructor sets _copyFromMode, so every row gets the category column and the
		/// success message always says "category".
		/// </summary>
		public GarvivexControlCopyFrom(string copyToItemUidColumnName, Guid copyToItemUid, Guid approvalPeriodUid)
			: base()
		{
			InitializeComponent();

			_copyToItemUidColumnName = copyToItemUidColumnName;
			_copyToItemUid = copyToItemUid;
			_approvalPeriodUid = approvalPeriodUid;

			// Default to this mode at first
			_copyFromMode = CopyFromMode.Category;
		}

		#endregion Constructors

		#region Methods

		public override void InitDOControl(PrmDataObject dataObject)
		{
			base.InitDOControl(dataObject);

			// The count is discarded. The cast throws InvalidCastException when the data object's
			// entity is not a GarvivexListApprovalSettingCategory.
			_ = ((GarvivexListApprovalSettingCategory)DataObject.EO).GarvivexRelApprovalSettingApprovalSettingCategory.Count;
		}

		public override void LoadData()
		{
			base.LoadData();
		}


		/// <summary>
		/// The checks run in this order. The first one that fails shows its message, focuses its
		/// control and returns false before any row is created.
		/// </summary>
		public override bool SaveData(bool bBypassRequiredCheck)
		{
			if (string.IsNullOrEmpty(textDescription.Text))
			{
				MessageBox.Show(this, "A Name/Description is required...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				textDescription.Focus();
				return false;
			}

			if (findTextProcedureCode.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "A Procedure Code is required...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				findTextProcedureCode.Focus();
				return false;
			}

			if (findTextContractTypeCode.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "A Contract Type Code is required...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				findTextContractTypeCode.Focus();
				return false;
			}

			// A rate value is needed only with the Rate option; the other two options clear and
			// disable the box.
			if ((string.IsNullOrEmpty(tbEncounterRate.Text)) && (rbRate.Checked))
			{
				MessageBox.Show(this, "A Rate value is required when the Rate is checked.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				tbEncounterRate.Focus();
				return false;
			}

			var factory = new GarvivexRelApprovalSettingFactory(DataObject.Context);

			// Answering Yes goes on and adds another row with the same procedure, service site and
			// contract type. Answering No returns false with nothing created.
			if (factory.FindFirst("ProcedureUid = {0} AND ContractTypeCodeUid = {1} AND ServiceSiteUid = {2}",
				findTextProcedureCode.SelectedGuid, findTextContractTypeCode.SelectedGuid, findTextServiceSite.SelectedGuid) != null)
			{
				if (MessageBox.Show(this, "An approval setting item with this procedure, service site, and contract type already exists.  Do you want to continue?",
					"Warning", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
				{
					findTextContractTypeCode.Focus();
					return false;
				}
			}

			int cnt = CopyIndividualCodes();

			if (cnt < 0)
				return false;

			MessageBox.Show(this, cnt + " item(s) added to your " + (_copyFromMode == CopyFromMode.Category ? "category" : "panel") + "!");

			return true;
		}

		/// <summary>
		/// Creates the row under a new Guid in the data object's context. If eo is neither
		/// ListProcedure nor ViewFindProcedure, the row is deleted again so that no row is left
		/// without a ProcedureUid.
		/// </summary>
		private void CreateRelObject(IEntityObject eo, int DisplayOrder)
		{
			IEntityObject relObject = DataObject.Context.CreateObject(RelFactory.EntityMap.ObjectType, Guid.NewGuid());

			// First assign the culumn values...
			relObject.SetProperty(_copyToItemUidColumnName, _copyToItemUid);
			relObject.SetProperty("ApprovalPeriodUid", _approvalPeriodUid);
			relObject.SetProperty("DisplayOrder", DisplayOrder.ToString());

			if (_copyFromMode == CopyFromMode.Category)
				relObject.SetProperty(CategoryUidColumnName, CategoryUid);

			// Then the control values
			relObject.SetProperty("Description", textDescription.Text);
			relObject.SetProperty("ContractTypeCodeUid", findTextContractTypeCode.SelectedGuid);
			// An empty rate box is stored as null rather than as an empty string.
			relObject.SetProperty("Rate", string.IsNullOrEmpty(tbEncounterRate.Text) ? null : tbEncounterRate.Text);
			relObject.SetProperty("UseFeeSchedule", rbFeeSchedule.Checked ? 1 : 0);
			relObject.SetProperty("UseAllowedAmount", rbAmountAllowed.Checked ? 1 : 0);
			relObject.SetProperty("ServiceSiteUid", findTextServiceSite.SelectedGuid);

			// Post to Financials gives 0 and Claim Reference Only gives 1. With neither option
			// checked the value is also 0.
			if (rbPostToFinancials.Checked)
				relObject.SetProperty("PostingType", 0);
			else if (rbClaimReferenceOnly.Checked)
				relObject.SetProperty("PostingType", 1);
			else
				relObject.SetProperty("PostingType", 0);

			// Finally, the found object sets for each of the code link objects
			// These blocks will need to be modified if different types are teid to this tab page
			if ((eo is ListProcedure) || (eo is ViewFindProcedure))
				relObject.SetProperty("ProcedureUid", (Guid)eo.GetProperty("ProcedureUid"));

			// Hopefully we will never have to delete the empty rel from the enums
			// because ti means that the EO no longer exists in that table its pointing to.
			else
				relObject.Delete();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._labelDirections = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findTextProcedureCode = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.lblProcedureCode = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findTextContractTypeCode = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.lblContractTypeCode = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.textDescription = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.lblDescription = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.lblServiceSite = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findTextServiceSite = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.gbEncounterRate = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
			this.tbEncounterRate = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.rbAmountAllowed = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.rbFeeSchedule = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.rbRate = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.gbPostType = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
			this.rbClaimReferenceOnly = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.rbPostToFinancials = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedureCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextContractTypeCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextServiceSite)).BeginInit();
			this.gbEncounterRate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbEncounterRate)).BeginInit();
			this.gbPostType.SuspendLayout();
			this.SuspendLayout();
			// 
			// _labelDirections
			// 
			this._labelDirections.Location = new System.Drawing.Point(16, 4);
			this._labelDirections.Name = "_labelDirections";
			this._labelDirections.Size = new System.Drawing.Size(124, 20);
			this._labelDirections.TabIndex = 7;
			this._labelDirections.Text = "Choose an item to add:";
			this._labelDirections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findTextProcedureCode
			// 
			this.findTextProcedureCode.BackColor = System.Drawing.Color.White;
			this.findTextProcedureCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findTextProcedureCode.FindTableName = "ListProcedure";
			this.findTextProcedureCode.Label = this.lblProcedureCode;
			this.findTextProcedureCode.Location = new System.Drawing.Point(121, 71);
			this.findTextProcedureCode.Name = "findTextProcedureCode";
			this.findTextProcedureCode.Required = true;
			this.findTextProcedureCode.Size = new System.Drawing.Size(351, 26);
			this.findTextProcedureCode.TabIndex = 1;
			this.findTextProcedureCode.ToolTipText = "";
			// 
			// lblProcedureCode
			// 
			this.lblProcedureCode.AutoSize = true;
			this.lblProcedureCode.Location = new System.Drawing.Point(16, 71);
			this.lblProcedureCode.Name = "lblProcedureCode";
			this.lblProcedureCode.Size = new System.Drawing.Size(56, 13);
			this.lblProcedureCode.TabIndex = 9;
			this.lblProcedureCode.Text = "Procedure";
			this.lblProcedureCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findTextContractTypeCode
			// 
			this.findTextContractTypeCode.BackColor = System.Drawing.Color.White;
			this.findTextContractTypeCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findTextContractTypeCode.FindTableName = "ListContractTypeCode";
			this.findTextContractTypeCode.Label = this.lblContractTypeCode;
			this.findTextContractTypeCode.Location = new System.Drawing.Point(121, 138);
			this.findTextContractTypeCode.Name = "findTextContractTypeCode";
			this.findTextContractTypeCode.Required = true;
			this.findTextContractTypeCode.Size = new System.Drawing.Size(144, 25);
			this.findTextContractTypeCode.TabIndex = 3;
			this.findTextContractTypeCode.ToolTipText = "";
			// 
			// lblContractTypeCode
			// 
			this.lblContractTypeCode.AutoSize = true;
			this.lblContractTypeCode.Location = new System.Drawing.Point(16, 143);
			this.lblContractTypeCode.Name = "lblContractTypeCode";
			this.lblContractTypeCode.Size = new System.Drawing.Size(74, 13);
			this.lblContractTypeCode.TabIndex = 11;
			this.lblContractTypeCode.Text = "Contract Type";
			this.lblContractTypeCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textDescription
			// 
			this.textDescription.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.textDescription.ControlContextKey = "Name";
			this.textDescription.Label = this.lblDescription;
			this.textDescription.Location = new System.Drawing.Point(121, 36);
			this.textDescription.Mask = null;
			this.textDescription.MaximumSize = new System.Drawing.Size(32000, 22);
			this.textDescription.Name = "textDescription";
			this.textDescription.OnEnterValue = null;
			this.textDescription.Padding = new System.Windows.Forms.Padding(4);
			this.textDescription.Required = true;
			this.textDescription.Size = new System.Drawing.Size(353, 22);
			this.textDescription.TabIndex = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(16, 36);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(49, 20);
			this.lblDescription.TabIndex = 8;
			this.lblDescription.Text = "Name";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblServiceSite
			// 
			this.lblServiceSite.AutoSize = true;
			this.lblServiceSite.Location = new System.Drawing.Point(16, 105);
			this.lblServiceSite.Name = "lblServiceSite";
			this.lblServiceSite.Size = new System.Drawing.Size(64, 13);
			this.lblServiceSite.TabIndex = 10;
			this.lblServiceSite.Text = "Service Site";
			this.lblServiceSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findTextServiceSite
			// 
			this.findTextServiceSite.BackColor = System.Drawing.Color.White;
			this.findTextServiceSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findTextServiceSite.FindTableName = "ListServiceSite";
			this.findTextServiceSite.Label = this.lblServiceSite;
			this.findTextServiceSite.Location = new System.Drawing.Point(121, 105);
			this.findTextServiceSite.Name = "findTextServiceSite";
			this.findTextServiceSite.Required = true;
			this.findTextServiceSite.Size = new System.Drawing.Size(351, 25);
			this.findTextServiceSite.TabIndex = 2;
			this.findTextServiceSite.ToolTipText = "";
			// 
			// gbEncounterRate
			// 
			this.gbEncounterRate.Controls.Add(this.tbEncounterRate);
			this.gbEncounterRate.Controls.Add(this.rbAmountAllowed);
			this.gbEncounterRate.Controls.Add(this.rbFeeSchedule);
			this.gbEncounterRate.Controls.Add(this.rbRate);
			this.gbEncounterRate.Location = new System.Drawing.Point(16, 168);
			this.gbEncounterRate.Name = "gbEncounterRate";
			this.gbEncounterRate.Size = new System.Drawing.Size(482, 50);
			this.gbEncounterRate.TabIndex = 13;
			this.gbEncounterRate.TabStop = false;
			this.gbEncounterRate.Text = "Encounter Rate";
			// 
			// tbEncounterRate
			// 
			this.tbEncounterRate.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Currency;
			this.tbEncounterRate.Location = new System.Drawing.Point(72, 19);
			this.tbEncounterRate.Mask = null;
			this.tbEncounterRate.MaximumSize = new System.Drawing.Size(32000, 22);
			this.tbEncounterRate.Name = "tbEncounterRate";
			this.tbEncounterRate.OnEnterValue = null;
			this.tbEncounterRate.Padding = new System.Windows.Forms.Padding(4);
			this.tbEncounterRate.SaveWhenModified = true;
			this.tbEncounterRate.Size = new System.Drawing.Size(66, 22);
			this.tbEncounterRate.TabIndex = 5;
			// 
			// rbAmountAllowed
			// 
			this.rbAmountAllowed.Actions = null;
			this.rbAmountAllowed.AutoSize = true;
			this.rbAmountAllowed.AutoUseParentDataObject = false;
			this.rbAmountAllowed.Location = new System.Drawing.Point(296, 20);
			this.rbAmountAllowed.Name = "rbAmountAllowed";
			this.rbAmountAllowed.Size = new System.Drawing.Size(177, 18);
			this.rbAmountAllowed.TabIndex = 2;
			this.rbAmountAllowed.TabStop = true;
			this.rbAmountAllowed.Text = "Use Amount Allowed Schedule";
			this.rbAmountAllowed.UseVisualStyleBackColor = true;
			this.rbAmountAllowed.CheckedChanged += new System.EventHandler(this.rbAmountAllowed_CheckedChanged);
			// 
			// rbFeeSchedule
			// 
			this.rbFeeSchedule.Actions = null;
			this.rbFeeSchedule.AutoSize = true;
			this.rbFeeSchedule.AutoUseParentDataObject = false;
			this.rbFeeSchedule.Location = new System.Drawing.Point(148, 20);
			this.rbFeeSchedule.Name = "rbFeeSchedule";
			this.rbFeeSchedule.Size = new System.Drawing.Size(119, 18);
			this.rbFeeSchedule.TabIndex = 1;
			this.rbFeeSchedule.TabStop = true;
			this.rbFeeSchedule.Text = "Use Fee Schedule";
			this.rbFeeSchedule.UseVisualStyleBackColor = true;
			this.rbFeeSchedule.CheckedChanged += new System.EventHandler(this.rbFeeSchedule_CheckedChanged);
			// 
			// rbRate
			// 
			this.rbRate.Actions = null;
			this.rbRate.AutoSize = true;
			this.rbRate.AutoUseParentDataObject = false;
			this.rbRate.Checked = true;
			this.rbRate.Location = new System.Drawing.Point(14, 20);
			this.rbRate.Name = "rbRate";
			this.rbRate.Size = new System.Drawing.Size(54, 18);
			this.rbRate.TabIndex = 0;
			this.rbRate.TabStop = true;
			this.rbRate.Text = "Rate";
			this.rbRate.UseVisualStyleBackColor = true;
			this.rbRate.CheckedChanged += new System.EventHandler(this.rbRate_CheckedChanged);
			// 
			// gbPostType
			// 
			this.gbPostType.Controls.Add(this.rbClaimReferenceOnly);
			this.gbPostType.Controls.Add(this.rbPostToFinancials);
			this.gbPostType.Location = new System.Drawing.Point(16, 234);
			this.gbPostType.Name = "gbPostType";
			this.gbPostType.Size = new System.Drawing.Size(482, 50);
			this.gbPostType.TabIndex = 14;
			this.gbPostType.TabStop = false;
			this.gbPostType.Text = "Posting Type";
			// 
			// rbClaimReferenceOnly
			// 
			this.rbClaimReferenceOnly.Actions = null;
			this.rbClaimReferenceOnly.AutoSize = true;
			this.rbClaimReferenceOnly.AutoUseParentDataObject = false;
			this.rbClaimReferenceOnly.Location = new System.Drawing.Point(160, 22);
			this.rbClaimReferenceOnly.Name = "rbClaimReferenceOnly";
			this.rbClaimReferenceOnly.Size = new System.Drawing.Size(133, 18);
			this.rbClaimReferenceOnly.TabIndex = 1;
			this.rbClaimReferenceOnly.TabStop = true;
			this.rbClaimReferenceOnly.Text = "Claim Reference Only";
			this.rbClaimReferenceOnly.UseVisualStyleBackColor = true;
			// 
			// rbPostToFinancials
			// 
			this.rbPostToFinancials.Actions = null;
			this.rbPostToFinancials.AutoSize = true;
			this.rbPostToFinancials.AutoUseParentDataObject = false;
			this.rbPostToFinancials.Checked = true;
			this.rbPostToFinancials.Location = new System.Drawing.Point(14, 22);
			this.rbPostToFinancials.Name = "rbPostToFinancials";
			this.rbPostToFinancials.Size = new System.Drawing.Size(114, 18);
			this.rbPostToFinancials.TabIndex = 0;
			this.rbPostToFinancials.TabStop = true;
			this.rbPostToFinancials.Text = "Post to Financials";
			this.rbPostToFinancials.UseVisualStyleBackColor = true;
			// 
			// GarvivexControlCopyFrom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gbPostType);
			this.Controls.Add(this.gbEncounterRate);
			this.Controls.Add(this.lblServiceSite);
			this.Controls.Add(this.findTextServiceSite);
			this.Controls.Add(this.lblContractTypeCode);
			this.Controls.Add(this.textDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblProcedureCode);
			this.Controls.Add(this.findTextContractTypeCode);
			this.Controls.Add(this.findTextProcedureCode);
			this.Controls.Add(this._labelDirections);
			this.Name = "GarvivexControlCopyFrom";
			this.Size = new System.Drawing.Size(501, 295);
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedureCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextContractTypeCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextServiceSite)).EndInit();
			this.gbEncounterRate.ResumeLayout(false);
			this.gbEncounterRate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbEncounterRate)).EndInit();
			this.gbPostType.ResumeLayout(false);
			this.gbPostType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Numbering continues after the stored last display order, and the pre-increment means it
		/// never reuses that number. For example, a last order of 4 and three procedures give 5, 6
		/// and 7.
		/// </summary>
		private int CopyIndividualCodes()
		{
			ObjectContext Context = DataObject.Context;

			int nDisplayOrder = LastDisplayOrder;

			foreach (SelectedItem detail in findTextProcedureCode.SelectedItems)
			{
				CreateRelObject(Context.GetObjectFromTable(findTextProcedureCode.FindTableName, detail.GuidKey), ++nDisplayOrder);
			}

			return findTextProcedureCode.SelectedItems.Count;
		}

		private void rbAmountAllowed_CheckedChanged(object sender, EventArgs e)
		{
			tbEncounterRate.Enabled = false;
			tbEncounterRate.Text = "";
		}

		private void rbFeeSchedule_CheckedChanged(object sender, EventArgs e)
		{
			tbEncounterRate.Enabled = false;
			tbEncounterRate.Text = "";
		}

		/// <summary>
		/// This option only re-enables the box. The rate text was already cleared when another
		/// option was chosen.
		/// </summary>
		private void rbRate_CheckedChanged(object sender, EventArgs e)
		{
			tbEncounterRate.Enabled = true;
		}

		#endregion Methods

		#region Properties

		private string CategoryUidColumnName
		{
			get
			{
				return "ApprovalSettingCategoryUid";
			}
		}

		private Guid CategoryUid
		{
			get
			{
				// Reads the category key from the data object, not from the row being created.
				return DataObject.GetGuid(CategoryUidColumnName);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each read builds a new factory on the current context.
		/// </summary>
		private ObjectFactory RelFactory
		{
			get
			{
				return new GarvivexRelApprovalSettingFactory(DataObject.Context);
			}
		}


		/// <summary>
		/// Gives 0 when no row matches the copy-to item and category, so the first new row gets
		/// order 1.
		/// </summary>
		private int LastDisplayOrder
		{
			get
			{
				IEntityObject RelEO = this.RelFactory.FindFirst(this._copyToItemUidColumnName + " = {0} AND " + CategoryUidColumnName + " = {1}",
					_copyToItemUid, CategoryUid);

				if (RelEO == null)
					return 0;

				return ((GarvivexRelApprovalSetting)RelEO).LastDisplayOrder;
			}
		}

		#endregion Properties
	}
}
