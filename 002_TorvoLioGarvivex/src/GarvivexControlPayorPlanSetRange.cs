/*
 * Edits one payer plan set range record. LoadData takes the business object from DataObject.EO and
 * sets the unbound radios, checkboxes and enabled states from its null columns and stored codes.
 * SaveData writes those choices back as RangeType and MinVsPct, rebuilds Name from the plan set
 * and the range ends, then calls the base save. Event handlers keep each "All" radio, its find
 * control and the two range-type group boxes consistent, clearing selections that no longer apply.
 * The Each and Aggregate checkboxes are kept mutually exclusive through a shared guard flag.
 * SaveData relies on the entity field that only LoadData assigns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

// Neo Controls
using FarPoint.Win.Spread;

using Neo.ApplicationFramework.Controls;
using Neo.ApplicationFramework.Interfaces;

using iMedica.Prm.Client.Resources;
using iMedica.Prm.Client.UI.BaseControls;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Edit control for a payer plan set range
	/// </summary>
	public class GarvivexControlPayorPlanSetRange : PrmDOUserControl
	{
		private PrmTextBox textExternalID;
		private System.Windows.Forms.Label labelID;
		private System.Windows.Forms.Label labelName;
		private PrmCheckBox checkboxInactive;
		private System.ComponentModel.IContainer components = null;
		public FindTextControl findPayorPlanSetName;
		private PrmLabel labelPayorPlanSetName;
		public FindTextControl findPayorPlanType;
		protected PrmLabel labelPayorPlanType;
		private PrmCheckBox checkBoxUserDefined;
		private PrmTextBox textName;
		private PrmGroupBox prmGrpBoxFrProcedure;
		private PrmRadioButton radioFrProcedureAll;
		private PrmRadioButton radioFrProcedureUseCode;
		private FindTextControl findFrProcedure;
		private PrmGroupBox prmGrpBoxToProcedure;
		private PrmRadioButton radioToProcedureAll;
		private PrmRadioButton radioToProcedureUseCode;
		private FindTextControl findToProcedure;
        private PrmNote _prmNotes;
        private PrmGroupBox grpPatAllocAmts;
        protected PrmLabel lblMinimum;
        protected PrmTextBox textMinimum;
        protected PrmLabel lblMaximum;
        protected PrmTextBox textMaximum;
        private PrmGroupBox grpCopayMethod;
        private PrmRadioButton radioNotUsed;
        private PrmRadioButton radioBasedUponPct;
        private PrmRadioButton radioBasedUponMinimum;
        private PrmRadioButton radioGreaterOfMinOrPct;
        private PrmRadioButton radioLesserOfMinOrPct;
        private PrmGroupBox grpProcessType;
        protected PrmLabel lblEach;
        private PrmCheckBox prmChkEach;
        protected PrmLabel lblAggPayorPlanType;
        private PrmCheckBox prmchkAggPayorPlanType;
        /// <summary>
        /// Re-entrancy guard shared by the Each and Aggregate handlers. Each one changes the other
        /// checkbox, which raises the other handler, and the flag makes that nested call do
        /// nothing.
        /// </summary>
        private bool bFromCheckChange;
        private PrmGroupBox grpPct;
        private PrmNumericUpDown spnPct;
        private PrmGroupBox grpRangeType;
        private PrmRadioButton radiobuttonCPTCode;
        private PrmRadioButton radiobuttonRevenueBased;
        private PrmGroupBox prmGrpBoxFrRevenueGroup;
        private PrmRadioButton radioFrRevenueGroupAll;
        private PrmRadioButton radioFrRevenueGroupUseCode;
        private FindTextControl findFrRevenueGroup;
        private PrmGroupBox prmGrpBoxToRevenueGroup;
        private PrmRadioButton radioToRevenueGroupAll;
        private PrmRadioButton radioToRevenueGroupUseCode;
        private FindTextControl findToRevenueGroup;
        /// <summary>
        /// Assigned only in LoadData and null until then. SaveData dereferences it, so LoadData
        /// must run before any save.
        /// </summary>
        private iMedica.Prm.BusinessObject.GarvivexListPayorPlanSetRange garvivexListPayorPlanSetRange;
		
		public GarvivexControlPayorPlanSetRange()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.textExternalID = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.labelID = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.checkboxInactive = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxUserDefined = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.findPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.labelPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.findPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.labelPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.textName = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.prmGrpBoxFrProcedure = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radioFrProcedureAll = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioFrProcedureUseCode = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.findFrProcedure = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.prmGrpBoxToProcedure = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radioToProcedureAll = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioToProcedureUseCode = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.findToProcedure = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this._prmNotes = new iMedica.Prm.Client.UI.BaseControls.PrmNote();
            this.grpPatAllocAmts = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.lblMinimum = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.textMinimum = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.lblMaximum = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.textMaximum = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.grpCopayMethod = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radioLesserOfMinOrPct = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioGreaterOfMinOrPct = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioNotUsed = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioBasedUponPct = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioBasedUponMinimum = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.grpProcessType = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.lblEach = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.prmChkEach = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.lblAggPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.prmchkAggPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.grpPct = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.spnPct = new iMedica.Prm.Client.UI.BaseControls.PrmNumericUpDown();
            this.grpRangeType = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radiobuttonCPTCode = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radiobuttonRevenueBased = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.prmGrpBoxFrRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radioFrRevenueGroupAll = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioFrRevenueGroupUseCode = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.findFrRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.prmGrpBoxToRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.radioToRevenueGroupAll = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.radioToRevenueGroupUseCode = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
            this.findToRevenueGroup = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            this.prmGrpBoxFrProcedure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findFrProcedure)).BeginInit();
            this.prmGrpBoxToProcedure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findToProcedure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).BeginInit();
            this.grpPatAllocAmts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMaximum)).BeginInit();
            this.grpCopayMethod.SuspendLayout();
            this.grpProcessType.SuspendLayout();
            this.grpPct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnPct)).BeginInit();
            this.grpRangeType.SuspendLayout();
            this.prmGrpBoxFrRevenueGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findFrRevenueGroup)).BeginInit();
            this.prmGrpBoxToRevenueGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findToRevenueGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // textExternalID
            // 
            this.textExternalID.ColumnName = "ExternalID";
            this.textExternalID.ControlContextKey = "ExternalID";
            this.textExternalID.Location = new System.Drawing.Point(112, 16);
            this.textExternalID.Name = "textExternalID";
            this.textExternalID.Size = new System.Drawing.Size(88, 24);
            this.textExternalID.TabIndex = 1;
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelID.Location = new System.Drawing.Point(8, 16);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(18, 13);
            this.labelID.TabIndex = 1;
            this.labelID.Text = "ID";
            this.labelID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelName.Location = new System.Drawing.Point(8, 48);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Name";
            // 
            // checkboxInactive
            // 
            this.checkboxInactive.ColumnName = "Inactive";
            this.checkboxInactive.ControlContextKey = "Inactive";
            this.checkboxInactive.Location = new System.Drawing.Point(8, 504);
            this.checkboxInactive.Name = "checkboxInactive";
            this.checkboxInactive.Size = new System.Drawing.Size(128, 16);
            this.checkboxInactive.TabIndex = 13;
            this.checkboxInactive.Text = "Inactive";
            // 
            // checkBoxUserDefined
            // 
            this.checkBoxUserDefined.Location = new System.Drawing.Point(84, 504);
            this.checkBoxUserDefined.Name = "checkBoxUserDefined";
            this.checkBoxUserDefined.Size = new System.Drawing.Size(168, 16);
            this.checkBoxUserDefined.TabIndex = 14;
            this.checkBoxUserDefined.Text = "User Defined Control";
            // 
            // findPayorPlanSetName
            // 
            this.findPayorPlanSetName.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanSetName.ColumnName = "PayorPlanSetUid";
            this.findPayorPlanSetName.ControlContextKey = "PayorPlanSetUid";
            this.findPayorPlanSetName.FindTableName = "GarvivexListPayorPlanSet";
            this.findPayorPlanSetName.Label = this.labelPayorPlanSetName;
            this.findPayorPlanSetName.Location = new System.Drawing.Point(112, 76);
            this.findPayorPlanSetName.Name = "findPayorPlanSetName";
            this.findPayorPlanSetName.RelationStoredProcedure = null;
            this.findPayorPlanSetName.RelationTable = null;
            this.findPayorPlanSetName.Required = true;
            this.findPayorPlanSetName.Size = new System.Drawing.Size(264, 24);
            this.findPayorPlanSetName.TabIndex = 2;
            // 
            // labelPayorPlanSetName
            // 
            this.labelPayorPlanSetName.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.labelPayorPlanSetName.AutoSize = true;
            this.labelPayorPlanSetName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPayorPlanSetName.Location = new System.Drawing.Point(8, 76);
            this.labelPayorPlanSetName.Name = "labelPayorPlanSetName";
            this.labelPayorPlanSetName.Size = new System.Drawing.Size(59, 13);
            this.labelPayorPlanSetName.TabIndex = 18;
            this.labelPayorPlanSetName.Text = "Payer Plan Set";
            this.labelPayorPlanSetName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // findPayorPlanType
            // 
            this.findPayorPlanType.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanType.ColumnName = "PayorPlanTypeUid";
            this.findPayorPlanType.ControlContextKey = "PayorPlanTypeUid";
            this.findPayorPlanType.FindTableName = "GarvivexListPayorPlanType";
            this.findPayorPlanType.Label = this.labelPayorPlanType;
            this.findPayorPlanType.Location = new System.Drawing.Point(112, 106);
            this.findPayorPlanType.Name = "findPayorPlanType";
            this.findPayorPlanType.RelationStoredProcedure = null;
            this.findPayorPlanType.RelationTable = null;
            this.findPayorPlanType.Required = true;
            this.findPayorPlanType.Size = new System.Drawing.Size(264, 24);
            this.findPayorPlanType.TabIndex = 3;
            // 
            // labelPayorPlanType
            // 
            this.labelPayorPlanType.AutoSize = true;
            this.labelPayorPlanType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPayorPlanType.Location = new System.Drawing.Point(8, 106);
            this.labelPayorPlanType.Name = "labelPayorPlanType";
            this.labelPayorPlanType.Size = new System.Drawing.Size(55, 13);
            this.labelPayorPlanType.TabIndex = 20;
            this.labelPayorPlanType.Text = "Plan Type";
            this.labelPayorPlanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textName
            // 
            this.textName.ColumnName = "Name";
            this.textName.ControlContextKey = "Name";
            this.textName.Location = new System.Drawing.Point(112, 46);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(264, 24);
            this.textName.TabIndex = 22;
            // 
            // prmGrpBoxFrProcedure
            // 
            this.prmGrpBoxFrProcedure.Controls.Add(this.radioFrProcedureAll);
            this.prmGrpBoxFrProcedure.Controls.Add(this.radioFrProcedureUseCode);
            this.prmGrpBoxFrProcedure.Controls.Add(this.findFrProcedure);
            this.prmGrpBoxFrProcedure.Location = new System.Drawing.Point(8, 173);
            this.prmGrpBoxFrProcedure.Name = "prmGrpBoxFrProcedure";
            this.prmGrpBoxFrProcedure.Size = new System.Drawing.Size(369, 44);
            this.prmGrpBoxFrProcedure.TabIndex = 23;
            this.prmGrpBoxFrProcedure.TabStop = false;
            this.prmGrpBoxFrProcedure.Text = "From Procedure Code";
            this.prmGrpBoxFrProcedure.Enter += new System.EventHandler(this.prmGrpBoxFrProcedure_Enter);
            // 
            // radioFrProcedureAll
            // 
            this.radioFrProcedureAll.AutoUseParentDataObject = false;
            this.radioFrProcedureAll.Location = new System.Drawing.Point(11, 14);
            this.radioFrProcedureAll.Name = "radioFrProcedureAll";
            this.radioFrProcedureAll.Size = new System.Drawing.Size(41, 24);
            this.radioFrProcedureAll.TabIndex = 6;
            this.radioFrProcedureAll.Text = "All ";
            this.radioFrProcedureAll.CheckedChanged += new System.EventHandler(this.radioFrProcedureAll_CheckedChanged);
            // 
            // radioFrProcedureUseCode
            // 
            this.radioFrProcedureUseCode.AutoUseParentDataObject = false;
            this.radioFrProcedureUseCode.Location = new System.Drawing.Point(64, 14);
            this.radioFrProcedureUseCode.Name = "radioFrProcedureUseCode";
            this.radioFrProcedureUseCode.Size = new System.Drawing.Size(16, 24);
            this.radioFrProcedureUseCode.TabIndex = 7;
            // 
            // findFrProcedure
            // 
            this.findFrProcedure.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.findFrProcedure.AutoSize = true;
            this.findFrProcedure.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.findFrProcedure.BackColor = System.Drawing.SystemColors.Control;
            this.findFrProcedure.ColumnName = "FrProcedureUid";
            this.findFrProcedure.ControlContextKey = "FrProcedureUid";
            this.findFrProcedure.FindTableName = "ListProcedure";
            this.findFrProcedure.Location = new System.Drawing.Point(84, 14);
            this.findFrProcedure.Modified = true;
            this.findFrProcedure.Name = "findFrProcedure";
            this.findFrProcedure.RelationStoredProcedure = null;
            this.findFrProcedure.RelationTable = null;
            this.findFrProcedure.Size = new System.Drawing.Size(275, 24);
            this.findFrProcedure.TabIndex = 8;
            // 
            // prmGrpBoxToProcedure
            // 
            this.prmGrpBoxToProcedure.Controls.Add(this.radioToProcedureAll);
            this.prmGrpBoxToProcedure.Controls.Add(this.radioToProcedureUseCode);
            this.prmGrpBoxToProcedure.Controls.Add(this.findToProcedure);
            this.prmGrpBoxToProcedure.Location = new System.Drawing.Point(8, 223);
            this.prmGrpBoxToProcedure.Name = "prmGrpBoxToProcedure";
            this.prmGrpBoxToProcedure.Size = new System.Drawing.Size(369, 44);
            this.prmGrpBoxToProcedure.TabIndex = 24;
            this.prmGrpBoxToProcedure.TabStop = false;
            this.prmGrpBoxToProcedure.Text = "To Procedure Code";
            // 
            // radioToProcedureAll
            // 
            this.radioToProcedureAll.AutoUseParentDataObject = false;
            this.radioToProcedureAll.Location = new System.Drawing.Point(11, 14);
            this.radioToProcedureAll.Name = "radioToProcedureAll";
            this.radioToProcedureAll.Size = new System.Drawing.Size(41, 24);
            this.radioToProcedureAll.TabIndex = 0;
            this.radioToProcedureAll.Text = "All ";
            this.radioToProcedureAll.CheckedChanged += new System.EventHandler(this.radioToProcedureAll_CheckedChanged);
            // 
            // radioToProcedureUseCode
            // 
            this.radioToProcedureUseCode.AutoUseParentDataObject = false;
            this.radioToProcedureUseCode.Location = new System.Drawing.Point(64, 14);
            this.radioToProcedureUseCode.Name = "radioToProcedureUseCode";
            this.radioToProcedureUseCode.Size = new System.Drawing.Size(16, 24);
            this.radioToProcedureUseCode.TabIndex = 10;
            // 
            // findToProcedure
            // 
            this.findToProcedure.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.findToProcedure.AutoSize = true;
            this.findToProcedure.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.findToProcedure.BackColor = System.Drawing.SystemColors.Control;
            this.findToProcedure.ColumnName = "ToProcedureUid";
            this.findToProcedure.ControlContextKey = "ToProcedureUid";
            this.findToProcedure.FindTableName = "ListProcedure";
            this.findToProcedure.Location = new System.Drawing.Point(84, 14);
            this.findToProcedure.Modified = true;
            this.findToProcedure.Name = "findToProcedure";
            this.findToProcedure.RelationStoredProcedure = null;
            this.findToProcedure.RelationTable = null;
            this.findToProcedure.Size = new System.Drawing.Size(275, 24);
            this.findToProcedure.TabIndex = 11;
            // 
            // _prmNotes
            // 
            this._prmNotes.AllowModifiedEvent = true;
            this._prmNotes.ColumnName = "Notes";
            this._prmNotes.FindTableName = "ListGeneralNote";
            this._prmNotes.Label = "Plan Set Range Notes";
            this._prmNotes.Location = new System.Drawing.Point(8, 459);
            this._prmNotes.LoginName = null;
            this._prmNotes.Modified = false;
            this._prmNotes.Name = "_prmNotes";
            this._prmNotes.NoteType = "GARVIVEX_PayorPlanSet_Range";
            this._prmNotes.Size = new System.Drawing.Size(637, 36);
            this._prmNotes.TabIndex = 373;
            // 
            // grpPatAllocAmts
            // 
            this.grpPatAllocAmts.Controls.Add(this.lblMinimum);
            this.grpPatAllocAmts.Controls.Add(this.textMinimum);
            this.grpPatAllocAmts.Controls.Add(this.lblMaximum);
            this.grpPatAllocAmts.Controls.Add(this.textMaximum);
            this.grpPatAllocAmts.Location = new System.Drawing.Point(8, 273);
            this.grpPatAllocAmts.Name = "grpPatAllocAmts";
            this.grpPatAllocAmts.Size = new System.Drawing.Size(346, 48);
            this.grpPatAllocAmts.TabIndex = 374;
            this.grpPatAllocAmts.TabStop = false;
            this.grpPatAllocAmts.Text = "Patient Allocation Amounts";
            // 
            // lblMinimum
            // 
            this.lblMinimum.AutoSize = true;
            this.lblMinimum.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMinimum.Location = new System.Drawing.Point(16, 19);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new System.Drawing.Size(48, 13);
            this.lblMinimum.TabIndex = 376;
            this.lblMinimum.Text = "Minimum";
            this.lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textMinimum
            // 
            this.textMinimum.ColumnName = "Minimum";
            this.textMinimum.ControlContextKey = "Minimum";
            this.textMinimum.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Currency_8_2;
            this.textMinimum.Label = this.lblMinimum;
            this.textMinimum.Location = new System.Drawing.Point(98, 19);
            this.textMinimum.Mask = null;
            this.textMinimum.Name = "textMinimum";
            this.textMinimum.OnEnterValue = null;
            this.textMinimum.Size = new System.Drawing.Size(61, 20);
            this.textMinimum.TabIndex = 375;
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMaximum.Location = new System.Drawing.Point(183, 19);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(51, 13);
            this.lblMaximum.TabIndex = 374;
            this.lblMaximum.Text = "Maximum";
            this.lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textMaximum
            // 
            this.textMaximum.ColumnName = "Maximum";
            this.textMaximum.ControlContextKey = "Maximum";
            this.textMaximum.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Currency_8_2;
            this.textMaximum.Label = this.lblMaximum;
            this.textMaximum.Location = new System.Drawing.Point(265, 19);
            this.textMaximum.Mask = null;
            this.textMaximum.Name = "textMaximum";
            this.textMaximum.OnEnterValue = null;
            this.textMaximum.Size = new System.Drawing.Size(61, 20);
            this.textMaximum.TabIndex = 373;
            // 
            // grpCopayMethod
            // 
            this.grpCopayMethod.Controls.Add(this.radioLesserOfMinOrPct);
            this.grpCopayMethod.Controls.Add(this.radioGreaterOfMinOrPct);
            this.grpCopayMethod.Controls.Add(this.radioNotUsed);
            this.grpCopayMethod.Controls.Add(this.radioBasedUponPct);
            this.grpCopayMethod.Controls.Add(this.radioBasedUponMinimum);
            this.grpCopayMethod.Location = new System.Drawing.Point(8, 327);
            this.grpCopayMethod.Name = "grpCopayMethod";
            this.grpCopayMethod.Size = new System.Drawing.Size(232, 123);
            this.grpCopayMethod.TabIndex = 375;
            this.grpCopayMethod.TabStop = false;
            this.grpCopayMethod.Text = "Patient Copay Method";
            // 
            // radioLesserOfMinOrPct
            // 
            this.radioLesserOfMinOrPct.AutoSize = true;
            this.radioLesserOfMinOrPct.AutoUseParentDataObject = false;
            this.radioLesserOfMinOrPct.ColumnName = null;
            this.radioLesserOfMinOrPct.ColumnValue = null;
            this.radioLesserOfMinOrPct.ControlContextKey = null;
            this.radioLesserOfMinOrPct.Location = new System.Drawing.Point(16, 91);
            this.radioLesserOfMinOrPct.Name = "radioLesserOfMinOrPct";
            this.radioLesserOfMinOrPct.Size = new System.Drawing.Size(199, 18);
            this.radioLesserOfMinOrPct.TabIndex = 5;
            this.radioLesserOfMinOrPct.Text = "As the lesser of Minimum or Percent";
            this.radioLesserOfMinOrPct.UseVisualStyleBackColor = true;
            // 
            // radioGreaterOfMinOrPct
            // 
            this.radioGreaterOfMinOrPct.AutoSize = true;
            this.radioGreaterOfMinOrPct.AutoUseParentDataObject = false;
            this.radioGreaterOfMinOrPct.ColumnName = null;
            this.radioGreaterOfMinOrPct.ColumnValue = null;
            this.radioGreaterOfMinOrPct.ControlContextKey = null;
            this.radioGreaterOfMinOrPct.Location = new System.Drawing.Point(16, 73);
            this.radioGreaterOfMinOrPct.Name = "radioGreaterOfMinOrPct";
            this.radioGreaterOfMinOrPct.Size = new System.Drawing.Size(205, 18);
            this.radioGreaterOfMinOrPct.TabIndex = 4;
            this.radioGreaterOfMinOrPct.Text = "As the greater of Minimum or Percent";
            this.radioGreaterOfMinOrPct.UseVisualStyleBackColor = true;
            // 
            // radioNotUsed
            // 
            this.radioNotUsed.AutoSize = true;
            this.radioNotUsed.AutoUseParentDataObject = false;
            this.radioNotUsed.Checked = true;
            this.radioNotUsed.ColumnName = null;
            this.radioNotUsed.ColumnValue = null;
            this.radioNotUsed.ControlContextKey = null;
            this.radioNotUsed.Location = new System.Drawing.Point(16, 19);
            this.radioNotUsed.Name = "radioNotUsed";
            this.radioNotUsed.Size = new System.Drawing.Size(76, 18);
            this.radioNotUsed.TabIndex = 3;
            this.radioNotUsed.TabStop = true;
            this.radioNotUsed.Text = "Not Used";
            this.radioNotUsed.UseVisualStyleBackColor = true;
            // 
            // radioBasedUponPct
            // 
            this.radioBasedUponPct.AutoSize = true;
            this.radioBasedUponPct.AutoUseParentDataObject = false;
            this.radioBasedUponPct.ColumnName = null;
            this.radioBasedUponPct.ColumnValue = null;
            this.radioBasedUponPct.ControlContextKey = null;
            this.radioBasedUponPct.Location = new System.Drawing.Point(16, 55);
            this.radioBasedUponPct.Name = "radioBasedUponPct";
            this.radioBasedUponPct.Size = new System.Drawing.Size(128, 18);
            this.radioBasedUponPct.TabIndex = 2;
            this.radioBasedUponPct.Text = "Based upon Percent";
            this.radioBasedUponPct.UseVisualStyleBackColor = true;
            // 
            // radioBasedUponMinimum
            // 
            this.radioBasedUponMinimum.AutoSize = true;
            this.radioBasedUponMinimum.AutoUseParentDataObject = false;
            this.radioBasedUponMinimum.ColumnName = null;
            this.radioBasedUponMinimum.ColumnValue = null;
            this.radioBasedUponMinimum.ControlContextKey = null;
            this.radioBasedUponMinimum.Location = new System.Drawing.Point(16, 37);
            this.radioBasedUponMinimum.Name = "radioBasedUponMinimum";
            this.radioBasedUponMinimum.Size = new System.Drawing.Size(132, 18);
            this.radioBasedUponMinimum.TabIndex = 1;
            this.radioBasedUponMinimum.Text = "Based upon Minimum";
            this.radioBasedUponMinimum.UseVisualStyleBackColor = true;
            // 
            // grpProcessType
            // 
            this.grpProcessType.Controls.Add(this.lblEach);
            this.grpProcessType.Controls.Add(this.prmChkEach);
            this.grpProcessType.Controls.Add(this.lblAggPayorPlanType);
            this.grpProcessType.Controls.Add(this.prmchkAggPayorPlanType);
            this.grpProcessType.Location = new System.Drawing.Point(273, 327);
            this.grpProcessType.Name = "grpProcessType";
            this.grpProcessType.Size = new System.Drawing.Size(312, 123);
            this.grpProcessType.TabIndex = 380;
            this.grpProcessType.TabStop = false;
            // 
            // lblEach
            // 
            this.lblEach.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEach.Location = new System.Drawing.Point(99, 12);
            this.lblEach.Name = "lblEach";
            this.lblEach.Size = new System.Drawing.Size(205, 43);
            this.lblEach.TabIndex = 383;
            this.lblEach.Text = "Minimum PER procedure or unit of the procedure (otherwise Mimimum applies to tota" +
                "l fee for computed plan set type).";
            this.lblEach.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prmChkEach
            // 
            this.prmChkEach.AutoSize = true;
            this.prmChkEach.ColumnName = "Each";
            this.prmChkEach.ControlContextKey = "Each";
            this.prmChkEach.Location = new System.Drawing.Point(12, 14);
            this.prmChkEach.Name = "prmChkEach";
            this.prmChkEach.Size = new System.Drawing.Size(60, 18);
            this.prmChkEach.TabIndex = 380;
            this.prmChkEach.Text = " Each";
            this.prmChkEach.UseVisualStyleBackColor = true;
            this.prmChkEach.CheckedChanged += new System.EventHandler(this.prmChkEach_CheckedChanged);
            // 
            // lblAggPayorPlanType
            // 
            this.lblAggPayorPlanType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAggPayorPlanType.Location = new System.Drawing.Point(99, 59);
            this.lblAggPayorPlanType.Name = "lblAggPayorPlanType";
            this.lblAggPayorPlanType.Size = new System.Drawing.Size(205, 59);
            this.lblAggPayorPlanType.TabIndex = 381;
            this.lblAggPayorPlanType.Text = "Computed copay allocated to ALL procedures with same allocation type based upon r" +
                "elationship of the fee to total fees of all procedures in the group.";
            this.lblAggPayorPlanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prmchkAggPayorPlanType
            // 
            this.prmchkAggPayorPlanType.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.prmchkAggPayorPlanType.AutoSize = true;
            this.prmchkAggPayorPlanType.ColumnName = "AggPayorPlanType";
            this.prmchkAggPayorPlanType.ControlContextKey = "AggPayorPlanType";
            this.prmchkAggPayorPlanType.Location = new System.Drawing.Point(12, 61);
            this.prmchkAggPayorPlanType.Name = "prmchkAggPayorPlanType";
            this.prmchkAggPayorPlanType.Size = new System.Drawing.Size(84, 18);
            this.prmchkAggPayorPlanType.TabIndex = 381;
            this.prmchkAggPayorPlanType.Text = " Aggregate";
            this.prmchkAggPayorPlanType.UseVisualStyleBackColor = true;
            this.prmchkAggPayorPlanType.CheckedChanged += new System.EventHandler(this.prmchkAggPayorPlanType_CheckedChanged);
            // 
            // grpPct
            // 
            this.grpPct.Controls.Add(this.spnPct);
            this.grpPct.Location = new System.Drawing.Point(375, 273);
            this.grpPct.Name = "grpPct";
            this.grpPct.Size = new System.Drawing.Size(210, 48);
            this.grpPct.TabIndex = 383;
            this.grpPct.TabStop = false;
            this.grpPct.Text = "Insurance PCT";
            // 
            // spnPct
            // 
            this.spnPct.ColumnName = "Pct";
            this.spnPct.ControlContextKey = "Pct";
            this.spnPct.Location = new System.Drawing.Point(75, 19);
            this.spnPct.Name = "spnPct";
            this.spnPct.Size = new System.Drawing.Size(52, 20);
            this.spnPct.TabIndex = 382;
            this.spnPct.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // grpRangeType
            // 
            this.grpRangeType.Controls.Add(this.radiobuttonCPTCode);
            this.grpRangeType.Controls.Add(this.radiobuttonRevenueBased);
            this.grpRangeType.Location = new System.Drawing.Point(8, 127);
            this.grpRangeType.Name = "grpRangeType";
            this.grpRangeType.Size = new System.Drawing.Size(368, 40);
            this.grpRangeType.TabIndex = 4;
            this.grpRangeType.TabStop = false;
            this.grpRangeType.Text = "Range Type";
            // 
            // radiobuttonCPTCode
            // 
            this.radiobuttonCPTCode.AutoSize = true;
            this.radiobuttonCPTCode.AutoUseParentDataObject = false;
            this.radiobuttonCPTCode.Location = new System.Drawing.Point(27, 15);
            this.radiobuttonCPTCode.Name = "radiobuttonCPTCode";
            this.radiobuttonCPTCode.Size = new System.Drawing.Size(80, 18);
            this.radiobuttonCPTCode.TabIndex = 5;
            this.radiobuttonCPTCode.TabStop = true;
            this.radiobuttonCPTCode.Text = "CPT Code";
            this.radiobuttonCPTCode.UseVisualStyleBackColor = true;
            this.radiobuttonCPTCode.CheckedChanged += new System.EventHandler(this.radiobuttonCPTCode_CheckedChanged);
            // 
            // radiobuttonRevenueBased
            // 
            this.radiobuttonRevenueBased.AutoSize = true;
            this.radiobuttonRevenueBased.AutoUseParentDataObject = false;
            this.radiobuttonRevenueBased.Location = new System.Drawing.Point(140, 15);
            this.radiobuttonRevenueBased.Name = "radiobuttonRevenueBased";
            this.radiobuttonRevenueBased.Size = new System.Drawing.Size(108, 18);
            this.radiobuttonRevenueBased.TabIndex = 6;
            this.radiobuttonRevenueBased.TabStop = true;
            this.radiobuttonRevenueBased.Text = "Revenue Based";
            this.radiobuttonRevenueBased.UseVisualStyleBackColor = true;
            this.radiobuttonRevenueBased.CheckedChanged += new System.EventHandler(this.radiobuttonRevenueBased_CheckedChanged);
            // 
            // prmGrpBoxFrRevenueGroup
            // 
            this.prmGrpBoxFrRevenueGroup.Controls.Add(this.radioFrRevenueGroupAll);
            this.prmGrpBoxFrRevenueGroup.Controls.Add(this.radioFrRevenueGroupUseCode);
            this.prmGrpBoxFrRevenueGroup.Controls.Add(this.findFrRevenueGroup);
            this.prmGrpBoxFrRevenueGroup.Location = new System.Drawing.Point(385, 173);
            this.prmGrpBoxFrRevenueGroup.Name = "prmGrpBoxFrRevenueGroup";
            this.prmGrpBoxFrRevenueGroup.Size = new System.Drawing.Size(244, 44);
            this.prmGrpBoxFrRevenueGroup.TabIndex = 384;
            this.prmGrpBoxFrRevenueGroup.TabStop = false;
            this.prmGrpBoxFrRevenueGroup.Text = "From Revenue Group";
            // 
            // radioFrRevenueGroupAll
            // 
            this.radioFrRevenueGroupAll.AutoUseParentDataObject = false;
            this.radioFrRevenueGroupAll.Location = new System.Drawing.Point(28, 14);
            this.radioFrRevenueGroupAll.Name = "radioFrRevenueGroupAll";
            this.radioFrRevenueGroupAll.Size = new System.Drawing.Size(41, 24);
            this.radioFrRevenueGroupAll.TabIndex = 6;
            this.radioFrRevenueGroupAll.Text = "All ";
            this.radioFrRevenueGroupAll.CheckedChanged += new System.EventHandler(this.radioFrRevenueGroupAll_CheckedChanged);
            // 
            // radioFrRevenueGroupUseCode
            // 
            this.radioFrRevenueGroupUseCode.AutoUseParentDataObject = false;
            this.radioFrRevenueGroupUseCode.Location = new System.Drawing.Point(81, 14);
            this.radioFrRevenueGroupUseCode.Name = "radioFrRevenueGroupUseCode";
            this.radioFrRevenueGroupUseCode.Size = new System.Drawing.Size(16, 24);
            this.radioFrRevenueGroupUseCode.TabIndex = 7;
            // 
            // findFrRevenueGroup
            // 
            this.findFrRevenueGroup.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.findFrRevenueGroup.AutoSize = true;
            this.findFrRevenueGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.findFrRevenueGroup.BackColor = System.Drawing.SystemColors.Control;
            this.findFrRevenueGroup.ColumnName = "FrRevenueGroupUid";
            this.findFrRevenueGroup.ControlContextKey = "FrRevenueGroupUid";
            this.findFrRevenueGroup.FindTableName = "GarvivexListRevenueGroup";
            this.findFrRevenueGroup.Location = new System.Drawing.Point(101, 14);
            this.findFrRevenueGroup.Modified = true;
            this.findFrRevenueGroup.Name = "findFrRevenueGroup";
            this.findFrRevenueGroup.NameColumnName = "FrRevenueGroup.ExternalID";
            this.findFrRevenueGroup.RelationStoredProcedure = null;
            this.findFrRevenueGroup.RelationTable = null;
            this.findFrRevenueGroup.Size = new System.Drawing.Size(111, 24);
            this.findFrRevenueGroup.TabIndex = 8;
            // 
            // prmGrpBoxToRevenueGroup
            // 
            this.prmGrpBoxToRevenueGroup.Controls.Add(this.radioToRevenueGroupAll);
            this.prmGrpBoxToRevenueGroup.Controls.Add(this.radioToRevenueGroupUseCode);
            this.prmGrpBoxToRevenueGroup.Controls.Add(this.findToRevenueGroup);
            this.prmGrpBoxToRevenueGroup.Location = new System.Drawing.Point(385, 223);
            this.prmGrpBoxToRevenueGroup.Name = "prmGrpBoxToRevenueGroup";
            this.prmGrpBoxToRevenueGroup.Size = new System.Drawing.Size(244, 44);
            this.prmGrpBoxToRevenueGroup.TabIndex = 385;
            this.prmGrpBoxToRevenueGroup.TabStop = false;
            this.prmGrpBoxToRevenueGroup.Text = "To Revenue Group";
            // 
            // radioToRevenueGroupAll
            // 
            this.radioToRevenueGroupAll.AutoUseParentDataObject = false;
            this.radioToRevenueGroupAll.Location = new System.Drawing.Point(28, 14);
            this.radioToRevenueGroupAll.Name = "radioToRevenueGroupAll";
            this.radioToRevenueGroupAll.Size = new System.Drawing.Size(41, 24);
            this.radioToRevenueGroupAll.TabIndex = 0;
            this.radioToRevenueGroupAll.Text = "All ";
            this.radioToRevenueGroupAll.CheckedChanged += new System.EventHandler(this.radioToRevenueGroupAll_CheckedChanged);
            // 
            // radioToRevenueGroupUseCode
            // 
            this.radioToRevenueGroupUseCode.AutoUseParentDataObject = false;
            this.radioToRevenueGroupUseCode.Location = new System.Drawing.Point(81, 14);
            this.radioToRevenueGroupUseCode.Name = "radioToRevenueGroupUseCode";
            this.radioToRevenueGroupUseCode.Size = new System.Drawing.Size(16, 24);
            this.radioToRevenueGroupUseCode.TabIndex = 10;
            // 
            // findToRevenueGroup
            // 
            this.findToRevenueGroup.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.findToRevenueGroup.AutoSize = true;
            this.findToRevenueGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.findToRevenueGroup.BackColor = System.Drawing.SystemColors.Control;
            this.findToRevenueGroup.ColumnName = "ToRevenueGroupUid";
            this.findToRevenueGroup.ControlContextKey = "ToRevenueGroupUid";
            this.findToRevenueGroup.FindTableName = "GarvivexListRevenueGroup";
            this.findToRevenueGroup.Location = new System.Drawing.Point(101, 14);
            this.findToRevenueGroup.Modified = true;
            this.findToRevenueGroup.Name = "findToRevenueGroup";
            this.findToRevenueGroup.NameColumnName = "ToRevenueGroup.ExternalID";
            this.findToRevenueGroup.RelationStoredProcedure = null;
            this.findToRevenueGroup.RelationTable = null;
            this.findToRevenueGroup.Size = new System.Drawing.Size(111, 24);
            this.findToRevenueGroup.TabIndex = 11;
            // 
            // GarvivexControlPayorPlanSetRange
            // 
            this.Controls.Add(this.prmGrpBoxToRevenueGroup);
            this.Controls.Add(this.prmGrpBoxFrRevenueGroup);
            this.Controls.Add(this.grpRangeType);
            this.Controls.Add(this.grpPct);
            this.Controls.Add(this.grpProcessType);
            this.Controls.Add(this.grpCopayMethod);
            this.Controls.Add(this.grpPatAllocAmts);
            this.Controls.Add(this._prmNotes);
            this.Controls.Add(this.prmGrpBoxToProcedure);
            this.Controls.Add(this.prmGrpBoxFrProcedure);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.findPayorPlanType);
            this.Controls.Add(this.labelPayorPlanType);
            this.Controls.Add(this.findPayorPlanSetName);
            this.Controls.Add(this.labelPayorPlanSetName);
            this.Controls.Add(this.checkBoxUserDefined);
            this.Controls.Add(this.checkboxInactive);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textExternalID);
            this.Name = "GarvivexControlPayorPlanSetRange";
            this.Size = new System.Drawing.Size(658, 526);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            this.prmGrpBoxFrProcedure.ResumeLayout(false);
            this.prmGrpBoxFrProcedure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findFrProcedure)).EndInit();
            this.prmGrpBoxToProcedure.ResumeLayout(false);
            this.prmGrpBoxToProcedure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findToProcedure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).EndInit();
            this.grpPatAllocAmts.ResumeLayout(false);
            this.grpPatAllocAmts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMaximum)).EndInit();
            this.grpCopayMethod.ResumeLayout(false);
            this.grpCopayMethod.PerformLayout();
            this.grpProcessType.ResumeLayout(false);
            this.grpProcessType.PerformLayout();
            this.grpPct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spnPct)).EndInit();
            this.grpRangeType.ResumeLayout(false);
            this.grpRangeType.PerformLayout();
            this.prmGrpBoxFrRevenueGroup.ResumeLayout(false);
            this.prmGrpBoxFrRevenueGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findFrRevenueGroup)).EndInit();
            this.prmGrpBoxToRevenueGroup.ResumeLayout(false);
            this.prmGrpBoxToRevenueGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findToRevenueGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        public override void LoadData()
        {
            base.LoadData();

            garvivexListPayorPlanSetRange = (iMedica.Prm.BusinessObject.GarvivexListPayorPlanSetRange)DataObject.EO;
            // A null UserDefined is written back to the entity as 1, so such records show and save
            // as user defined. The checkbox only displays the value and is disabled for editing.
            if (garvivexListPayorPlanSetRange.IsDBNullValue("UserDefined"))
            {
                garvivexListPayorPlanSetRange.UserDefined = 1;
            }
            checkBoxUserDefined.Checked = (garvivexListPayorPlanSetRange.UserDefined == 1);
            checkBoxUserDefined.Enabled = false;

            // A null uid means the open "All" end of the range. Setting Checked raises
            // radioFrProcedureAll_CheckedChanged only when the value actually changes, so the
            // Enabled line after the if/else covers the case where it does not.
            if (garvivexListPayorPlanSetRange.IsDBNullValue("FrProcedureUid"))
            {
                radioFrProcedureAll.Checked = true;
                radioFrProcedureUseCode.Checked = false;
            }
            else
            {
                radioFrProcedureAll.Checked = false;
                radioFrProcedureUseCode.Checked = true;
            }
            findFrProcedure.Enabled = radioFrProcedureUseCode.Checked;

            if (garvivexListPayorPlanSetRange.IsDBNullValue("ToProcedureUid"))
            {
                radioToProcedureAll.Checked = true;
                radioToProcedureUseCode.Checked = false;
            }
            else
            {
                radioToProcedureAll.Checked = false;
                radioToProcedureUseCode.Checked = true;
            }
            findToProcedure.Enabled = radioToProcedureUseCode.Checked;

            if (garvivexListPayorPlanSetRange.IsDBNullValue("FrRevenueGroupUid"))
            {
                radioFrRevenueGroupAll.Checked = true;
                radioFrRevenueGroupUseCode.Checked = false;
            }
            else
            {
                radioFrRevenueGroupAll.Checked = false;
                radioFrRevenueGroupUseCode.Checked = true;
            }
            findFrRevenueGroup.Enabled = radioFrRevenueGroupUseCode.Checked;

            if (garvivexListPayorPlanSetRange.IsDBNullValue("ToRevenueGroupUid"))
            {
                radioToRevenueGroupAll.Checked = true;
                radioToRevenueGroupUseCode.Checked = false;
            }
            else
            {
                radioToRevenueGroupAll.Checked = false;
                radioToRevenueGroupUseCode.Checked = true;
            }
            findToRevenueGroup.Enabled = radioToRevenueGroupUseCode.Checked;

            // Both radios are cleared first, so a null RangeType or a code other than 0 or 1
            // leaves neither checked. With neither checked, updateFrTos changes nothing.
            radiobuttonCPTCode.Checked = false;
            radiobuttonRevenueBased.Checked = false;
            if (!garvivexListPayorPlanSetRange.IsDBNullValue("RangeType"))
            {
                if (garvivexListPayorPlanSetRange.RangeType == 0)
                    radiobuttonCPTCode.Checked = true;
                else if (garvivexListPayorPlanSetRange.RangeType == 1)
                    radiobuttonRevenueBased.Checked = true;
            }

            // New records and a null MinVsPct show Not Used. Codes 1 to 4 map to the radios in the
            // same order SaveData writes them, and any other stored value falls back to Not Used.
            if (garvivexListPayorPlanSetRange.IsCreated || garvivexListPayorPlanSetRange.IsDBNullValue("MinVsPct"))
            {
                radioNotUsed.Checked = true;
            }
            else
            {
                switch (garvivexListPayorPlanSetRange.MinVsPct)
                {
                    case 1:
                        radioBasedUponMinimum.Checked = true;
                        break;
                    case 2:
                        radioBasedUponPct.Checked = true;
                        break;
                    case 3:
                        radioGreaterOfMinOrPct.Checked = true;
                        break;
                    case 4:
                        radioLesserOfMinOrPct.Checked = true;
                        break;
                    default:
                        radioNotUsed.Checked = true;
                        break;
                }
            }

            // Whichever of Each and AggPayorPlanType is stored true disables the other checkbox
            // and its label. If both are true, both are disabled.
            prmchkAggPayorPlanType.Enabled = !garvivexListPayorPlanSetRange.Each;
            lblAggPayorPlanType.Enabled = !garvivexListPayorPlanSetRange.Each;
            prmChkEach.Enabled = !garvivexListPayorPlanSetRange.AggPayorPlanType;
            lblEach.Enabled = !garvivexListPayorPlanSetRange.AggPayorPlanType;
        }

        /// <summary>
        /// Builds the record name as plan set text, " - ", then the from and to text of the active
        /// range type. For example, plan set "Gold" with CPT Code, From All and To code "99213"
        /// gives "Gold - All to 99213". It then stores RangeType and MinVsPct and defers to the
        /// base save.
        /// </summary>
        public override bool SaveData(bool bBypassRequiredCheck)
        {
            string sName = "";
            string FrProcedureText = "";
            string ToProcedureText = "";
            string FrRevenueGroupText = "";
            string ToRevenueGroupText = "";


            sName = findPayorPlanSetName.Text.Trim() + " - ";

            // With All checked, any leftover selection is cleared and marked modified, so the
            // saved uid is empty. With the code radio checked but nothing selected, the name part
            // still reads "All".
            if (radioFrProcedureAll.Checked)
            {
                FrProcedureText = "All";
                if (findFrProcedure.SelectedGuid != System.Guid.Empty)
                {
                    findFrProcedure.Clear();
                    findFrProcedure.Modified = true;
                }
            }
            else
            {
                if (findFrProcedure.SelectedGuid == System.Guid.Empty)
                    FrProcedureText = "All";
                else
                    FrProcedureText = findFrProcedure.SelectedTag.Trim();
            }

            if (radioToProcedureAll.Checked)
            {
                ToProcedureText = "All";
                if (findToProcedure.SelectedGuid != System.Guid.Empty)
                {
                    findToProcedure.Clear();
                    findToProcedure.Modified = true;
                }
            }
            else
            {
                if (findToProcedure.SelectedGuid == System.Guid.Empty)
                    ToProcedureText = "All";
                else
                    ToProcedureText = findToProcedure.SelectedTag.Trim();
            }

            if (radioFrRevenueGroupAll.Checked)
            {
                FrRevenueGroupText = "All";
                if (findFrRevenueGroup.SelectedGuid != System.Guid.Empty)
                {
                    findFrRevenueGroup.Clear();
                    findFrRevenueGroup.Modified = true;
                }
            }
            else
            {
                // Procedure ends use the find control's SelectedTag. Revenue group ends instead
                // use the Name of the selected item, looked up by its Guid.
                if (findFrRevenueGroup.SelectedGuid == System.Guid.Empty)
                    FrRevenueGroupText = "All";
                else
                    FrRevenueGroupText = findFrRevenueGroup.SelectedItems.Item(findFrRevenueGroup.SelectedGuid).Name;
            }

            if (radioToRevenueGroupAll.Checked)
            {
                ToRevenueGroupText = "All"; 
                if (findToRevenueGroup.SelectedGuid != System.Guid.Empty)
                {
                    findToRevenueGroup.Clear();
                    findToRevenueGroup.Modified = true;
                }
            }
            else
            {
                if (findToRevenueGroup.SelectedGuid == System.Guid.Empty)
                    ToRevenueGroupText = "All";
                else
                    ToRevenueGroupText = findToRevenueGroup.SelectedItems.Item(findToRevenueGroup.SelectedGuid).Name;

            }

            // The name uses the procedure text whenever Revenue Based is not checked, including when
            // neither range type is checked, as RangeType below is then 0.
            if (!radiobuttonRevenueBased.Checked)
                sName = sName + FrProcedureText + " to " + ToProcedureText;
            else
                sName = sName + FrRevenueGroupText + " to " + ToRevenueGroupText;

            // The comparison uses the trimmed text, so a name that differs only by surrounding
            // spaces is not rewritten or marked modified.
            if (sName != textName.Text.Trim())
            {
                textName.Text = sName;
                textName.Modified = true;
            }

            // These radios carry no column binding, so RangeType and MinVsPct are set on the
            // entity by hand before the base save persists it.
            if (radiobuttonCPTCode.Checked)
                garvivexListPayorPlanSetRange.RangeType = 0;
            else if (radiobuttonRevenueBased.Checked)
                garvivexListPayorPlanSetRange.RangeType = 1;
            else
                garvivexListPayorPlanSetRange.RangeType = 0;
            
            // The codes 0 to 4 here are the ones LoadData's switch reads back. If no radio is
            // checked, 0 (Not Used) is written.
            if (radioNotUsed.Checked)
                garvivexListPayorPlanSetRange.MinVsPct = 0;
            else if (radioBasedUponMinimum.Checked)
                garvivexListPayorPlanSetRange.MinVsPct = 1;
            else if (radioBasedUponPct.Checked)
                garvivexListPayorPlanSetRange.MinVsPct = 2;
            else if (radioGreaterOfMinOrPct.Checked)
                garvivexListPayorPlanSetRange.MinVsPct = 3;
            else if (radioLesserOfMinOrPct.Checked)
                garvivexListPayorPlanSetRange.MinVsPct = 4;
            else
                garvivexListPayorPlanSetRange.MinVsPct = 0;

            // The bypass flag is passed through unchanged, and the base result decides whether the
            // save succeeded.
            return base.SaveData(bBypassRequiredCheck);
        }

        /// <summary>
        /// Runs on both check and uncheck. The code radio has no handler of its own: checking it
        /// unchecks All in the same group box, which lands here and enables the find control.
        /// </summary>
        private void radioFrProcedureAll_CheckedChanged(object sender, System.EventArgs e)
        {
            findFrProcedure.Enabled = !radioFrProcedureAll.Checked;
            if (radioFrProcedureAll.Checked)
            {
                findFrProcedure.Clear();
                findFrProcedure.Modified = true;
            }
        }

        private void radioToProcedureAll_CheckedChanged(object sender, System.EventArgs e)
        {
            findToProcedure.Enabled = !radioToProcedureAll.Checked;
            if (radioToProcedureAll.Checked)
            {
                findToProcedure.Clear();
                findToProcedure.Modified = true;
            }
        }
        /// <summary>
        /// Checking Each unchecks and disables Aggregate. While the flag is set, the nested
        /// Aggregate handler returns at once and cannot overwrite these Enabled values. Unchecking
        /// Each re-enables Aggregate but leaves it unchecked.
        /// </summary>
        private void prmChkEach_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bFromCheckChange)
            {
                bFromCheckChange = true;
                if (prmChkEach.Checked)
                    prmchkAggPayorPlanType.Checked = false;
                
                prmchkAggPayorPlanType.Enabled = !prmChkEach.Checked;
                lblAggPayorPlanType.Enabled = !prmChkEach.Checked;
                bFromCheckChange = false;
            }
        }

        /// <summary>
        /// Mirror of prmChkEach_CheckedChanged. Checking Aggregate unchecks and disables Each and
        /// its label, under the same guard flag.
        /// </summary>
        private void prmchkAggPayorPlanType_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bFromCheckChange)
            {
                bFromCheckChange = true;
                if (prmchkAggPayorPlanType.Checked)
                    prmChkEach.Checked = false;
                
                prmChkEach.Enabled = !prmchkAggPayorPlanType.Checked;
                lblEach.Enabled = !prmchkAggPayorPlanType.Checked;
                bFromCheckChange = false;
            }
        }

        /// <summary>
        /// Same rule as the procedure handlers: All disables the revenue group find control and
        /// clears its selection, marking it modified so the empty uid is saved.
        /// </summary>
        private void radioFrRevenueGroupAll_CheckedChanged(object sender, System.EventArgs e)
        {
            findFrRevenueGroup.Enabled = !radioFrRevenueGroupAll.Checked;
            if (radioFrRevenueGroupAll.Checked)
            {
                findFrRevenueGroup.Clear();
                findFrRevenueGroup.Modified = true;
            }
        }

        private void radioToRevenueGroupAll_CheckedChanged(object sender, System.EventArgs e)
        {
            findToRevenueGroup.Enabled = !radioToRevenueGroupAll.Checked;
            if (radioToRevenueGroupAll.Checked)
            {
                findToRevenueGroup.Clear();
                findToRevenueGroup.Modified = true;
            }
        }

        /// <summary>
        /// Switching range type raises this handler and the Revenue Based one. updateFrTos reads
        /// only the current radio states, so running it twice gives the same result.
        /// </summary>
        private void radiobuttonCPTCode_CheckedChanged(object sender, System.EventArgs e)
        {
            updateFrTos();
        }

        private void radiobuttonRevenueBased_CheckedChanged(object sender, System.EventArgs e)
        {
            updateFrTos();
        }

        /// <summary>
        /// Enables the pair of From/To group boxes for the checked range type and disables the
        /// other pair. It also clears the other pair's selections and forces their All radios on,
        /// so only one kind of range carries uids on save. With neither type checked, it returns
        /// without changing anything.
        /// </summary>
        private void updateFrTos()
        {
            if (radiobuttonCPTCode.Checked)
            {
                prmGrpBoxFrProcedure.Enabled = true;
                prmGrpBoxToProcedure.Enabled = true;
                // Inside the active pair, a find control is usable only when its All radio is
                // unchecked. A leftover selection under All is cleared here as well.
                findFrProcedure.Enabled = !radioFrProcedureAll.Checked;
                if (radioFrProcedureAll.Checked)
                {
                    findFrProcedure.Clear();
                    findFrProcedure.Modified = true;
                }
                findToProcedure.Enabled = !radioToProcedureAll.Checked;
                if (radioToProcedureAll.Checked)
                {
                    findToProcedure.Clear();
                    findToProcedure.Modified = true;
                }

                if (findFrRevenueGroup.SelectedGuid != System.Guid.Empty)
                {
                    findFrRevenueGroup.Clear();
                    findFrRevenueGroup.Modified = true;
                }
                if (findToRevenueGroup.SelectedGuid != System.Guid.Empty)
                {
                    findToRevenueGroup.Clear();
                    findToRevenueGroup.Modified = true;
                }

                // Forcing All on the inactive pair means SaveData sees All there and keeps those
                // uids empty. If the radio was not already checked, its CheckedChanged handler
                // also runs.
                radioFrRevenueGroupAll.Checked = true;
                radioToRevenueGroupAll.Checked = true;

                prmGrpBoxFrRevenueGroup.Enabled = false;
                prmGrpBoxToRevenueGroup.Enabled = false;
                return;
            }

            if (radiobuttonRevenueBased.Checked)
            {
                prmGrpBoxFrRevenueGroup.Enabled = true;
                prmGrpBoxToRevenueGroup.Enabled = true;
                findFrRevenueGroup.Enabled = !radioFrRevenueGroupAll.Checked;
                if (radioFrRevenueGroupAll.Checked)
                {
                    findFrRevenueGroup.Clear();
                    findFrRevenueGroup.Modified = true;
                }
                findToRevenueGroup.Enabled = !radioToRevenueGroupAll.Checked;
                if (radioToRevenueGroupAll.Checked)
                {
                    findToRevenueGroup.Clear();
                    findToRevenueGroup.Modified = true;
                }

                // This is the Revenue Based branch, mirroring the CPT branch: procedure selections
                // are dropped and both procedure group boxes are disabled with All checked.
                if (findFrProcedure.SelectedGuid != System.Guid.Empty)
                {
                    findFrProcedure.Clear();
                    findFrProcedure.Modified = true;
                }
                if (findToProcedure.SelectedGuid != System.Guid.Empty)
                {
                    findToProcedure.Clear();
                    findToProcedure.Modified = true;
                }

                radioFrProcedureAll.Checked = true;
                radioToProcedureAll.Checked = true;

                prmGrpBoxFrProcedure.Enabled = false;
                prmGrpBoxToProcedure.Enabled = false;
                return;
            }
        }

        private void prmGrpBoxFrProcedure_Enter(object sender, System.EventArgs e)
        {
        }
	}
}
