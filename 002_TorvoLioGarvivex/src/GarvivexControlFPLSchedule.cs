namespace TorvoLio.Garvivex
{
    using iMedica.Prm.Client.UI.BaseControls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class GarvivexControlFPLSchedule : PrmDOUserControl
    {
        private iMedica.Prm.BusinessObject.GarvivexListFPLSchedule garvivexListFPLSchedule;
        private PrmTextBox textName;
        public FindTextControl findFPLRegionName;
        private PrmLabel lblFPLRegionName;
        private PrmCheckBox checkBoxUserDefined;
        private PrmCheckBox checkboxInactive;
        private Label labelName;
        private Label labelID;
        private System.ComponentModel.IContainer components = null;
        private PrmTextBox textExternalID;
        private PrmNumericUpDown spnScheduleYear;
        private PrmLabel lblEffectiveDate;
        protected FindDateBox findEffectiveDate;
        private PrmNote _prmNotes;
        protected PrmLabel lblBaseAmount;
        protected PrmTextBox textBaseAmount;
        protected PrmLabel lblIncrementalAmount;
        protected PrmTextBox textIncrementalAmount;
        private PrmLabel lblScheduleYear;

        public GarvivexControlFPLSchedule()
        {
            this.InitializeComponent();
        }

        public override void LoadData()
        {
            base.LoadData();

            this.garvivexListFPLSchedule = (iMedica.Prm.BusinessObject.GarvivexListFPLSchedule)this.DataObject.EO;
            if (this.DataObject.EO.IsDBNullValue("UserDefined"))
            {
                this.garvivexListFPLSchedule.UserDefined = 1;
            }

            this.checkBoxUserDefined.Checked = this.garvivexListFPLSchedule.UserDefined == 1;
            this.checkBoxUserDefined.Enabled = false;
        }

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            if (!this.ValidateFPLSchedule())
            {
                return false;
            }

            return base.SaveData(bBypassRequiredCheck);
        }

        private bool ValidateFPLSchedule()
        {
            if (this.spnScheduleYear.Value == 0M)
            {
                MessageBox.Show(this, this.spnScheduleYear.Label.Text.Trim() + " cannot be blank...", "FPL Schedule", MessageBoxButtons.OK);
                this.spnScheduleYear.Focus();
                return false;
            }

            if (this.textBaseAmount.Text.Trim().Length > 0 && Convert.ToDecimal(this.textBaseAmount.Text) == 0M)
            {
                MessageBox.Show(this, this.textBaseAmount.Label.Text.Trim() + " cannot be $0...", "FPL Schedule", MessageBoxButtons.OK);
                this.textBaseAmount.Focus();
                return false;
            }

            if (this.textIncrementalAmount.Text.Trim().Length > 0 && Convert.ToDecimal(this.textIncrementalAmount.Text) == 0M)
            {
                MessageBox.Show(this, this.textIncrementalAmount.Label.Text.Trim() + " cannot be $0...", "FPL Schedule", MessageBoxButtons.OK);
                this.textIncrementalAmount.Focus();
                return false;
            }

            using (Neo.Core.ObjectContext oc = iMedica.Framework.NeoWrapper.ObjectContextFactory.CreateDefaultObjectContext(iMedica.Prm.Client.Data.PrmApplication.RuntimeContext.Server))
            {
                iMedica.Prm.BusinessObject.GarvivexListFPLSchedule checkFPLSchedule = (iMedica.Prm.BusinessObject.GarvivexListFPLSchedule)DataObject.EO;
                iMedica.Prm.BusinessObject.GarvivexListFPLScheduleFactory checkFPLScheduleFactory = new iMedica.Prm.BusinessObject.GarvivexListFPLScheduleFactory(oc);
                bool duplicateFPLSchedule = false;
                if (DataObject.EO.IsCreated)
                {
                    if (checkFPLScheduleFactory.FindFirst("ScheduleYear = {0} AND FPLRegionUid = {1}", this.spnScheduleYear.Value, this.findFPLRegionName.SelectedGuid) != null)
                    {
                        duplicateFPLSchedule = true;
                    }
                }
                else
                {
                    if (checkFPLScheduleFactory.FindFirst("ScheduleYear = {0} AND FPLRegionUid = {1} AND FPLScheduleUid != {2}", this.spnScheduleYear.Value, this.findFPLRegionName.SelectedGuid, checkFPLSchedule.FPLScheduleUid) != null)
                    {
                        duplicateFPLSchedule = true;
                    }
                }

                if (duplicateFPLSchedule)
                {
                    MessageBox.Show(this, "Duplicate FPL Schedule found with the same Year and Region...", "Duplicate FPL Schedule", MessageBoxButtons.OK);
                    this.textName.Focus();
                    return false;
                }
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textName = new PrmTextBox();
            this.findFPLRegionName = new FindTextControl();
            this.lblFPLRegionName = new PrmLabel();
            this.checkBoxUserDefined = new PrmCheckBox();
            this.checkboxInactive = new PrmCheckBox();
            this.labelName = new Label();
            this.labelID = new Label();
            this.textExternalID = new PrmTextBox();
            this.spnScheduleYear = new PrmNumericUpDown();
            this.lblEffectiveDate = new PrmLabel();
            this.findEffectiveDate = new FindDateBox();
            this._prmNotes = new PrmNote();
            this.lblBaseAmount = new PrmLabel();
            this.textBaseAmount = new PrmTextBox();
            this.lblIncrementalAmount = new PrmLabel();
            this.textIncrementalAmount = new PrmTextBox();
            this.lblScheduleYear = new PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findFPLRegionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBaseAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIncrementalAmount)).BeginInit();
            this.SuspendLayout();
            // 
            // textName
            // 
            this.textName.ColumnName = "Name";
            this.textName.ControlContextKey = "Name";
            this.textName.Location = new System.Drawing.Point(163, 46);
            this.textName.Name = "textName";
            this.textName.Required = true;
            this.textName.Size = new System.Drawing.Size(281, 24);
            this.textName.TabIndex = 2;
            // 
            // findFPLRegionName
            // 
            this.findFPLRegionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.findFPLRegionName.BackColor = System.Drawing.SystemColors.Control;
            this.findFPLRegionName.ColumnName = "FPLRegionUid";
            this.findFPLRegionName.ControlContextKey = "FPLRegionUid";
            this.findFPLRegionName.FindTableName = "GarvivexListFPLRegion";
            this.findFPLRegionName.Label = this.lblFPLRegionName;
            this.findFPLRegionName.Location = new System.Drawing.Point(163, 100);
            this.findFPLRegionName.Name = "findFPLRegionName";
            this.findFPLRegionName.RelationStoredProcedure = null;
            this.findFPLRegionName.RelationTable = null;
            this.findFPLRegionName.Required = true;
            this.findFPLRegionName.Size = new System.Drawing.Size(258, 24);
            this.findFPLRegionName.TabIndex = 4;
            // 
            // lblFPLRegionName
            // 
            this.lblFPLRegionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFPLRegionName.Location = new System.Drawing.Point(13, 100);
            this.lblFPLRegionName.Name = "lblFPLRegionName";
            this.lblFPLRegionName.Size = new System.Drawing.Size(89, 16);
            this.lblFPLRegionName.TabIndex = 8;
            this.lblFPLRegionName.Text = "Region";
            this.lblFPLRegionName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxUserDefined
            // 
            this.checkBoxUserDefined.Location = new System.Drawing.Point(16, 279);
            this.checkBoxUserDefined.Name = "checkBoxUserDefined";
            this.checkBoxUserDefined.Size = new System.Drawing.Size(168, 16);
            this.checkBoxUserDefined.TabIndex = 10;
            this.checkBoxUserDefined.Text = "User Defined Control";
            // 
            // checkboxInactive
            // 
            this.checkboxInactive.ColumnName = "Inactive";
            this.checkboxInactive.ControlContextKey = "Inactive";
            this.checkboxInactive.Location = new System.Drawing.Point(16, 257);
            this.checkboxInactive.Name = "checkboxInactive";
            this.checkboxInactive.Size = new System.Drawing.Size(128, 16);
            this.checkboxInactive.TabIndex = 9;
            this.checkboxInactive.Text = "Inactive";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(13, 46);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(72, 16);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "Name";
            // 
            // labelID
            // 
            this.labelID.Location = new System.Drawing.Point(13, 19);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(72, 16);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "ID";
            this.labelID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textExternalID
            // 
            this.textExternalID.ColumnName = "ExternalID";
            this.textExternalID.ControlContextKey = "ExternalID";
            this.textExternalID.Location = new System.Drawing.Point(163, 19);
            this.textExternalID.Name = "textExternalID";
            this.textExternalID.Size = new System.Drawing.Size(88, 24);
            this.textExternalID.TabIndex = 1;
            // 
            // spnScheduleYear
            // 
            this.spnScheduleYear.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.spnScheduleYear.ColumnName = "ScheduleYear";
            this.spnScheduleYear.ControlContextKey = "ScheduleYear";
            this.spnScheduleYear.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.spnScheduleYear.Label = this.lblScheduleYear;
            this.spnScheduleYear.Location = new System.Drawing.Point(163, 71);
            this.spnScheduleYear.Maximum = new decimal(new int[] {
            2050,
            0,
            0,
            0});
            this.spnScheduleYear.Minimum = new decimal(new int[] {
            2007,
            0,
            0,
            0});
            this.spnScheduleYear.Name = "spnScheduleYear";
            this.spnScheduleYear.Required = true;
            this.spnScheduleYear.Size = new System.Drawing.Size(55, 20);
            this.spnScheduleYear.TabIndex = 3;
            this.spnScheduleYear.Value = new decimal(new int[] {
            2008,
            0,
            0,
            0});
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(13, 127);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(75, 13);
            this.lblEffectiveDate.TabIndex = 16;
            this.lblEffectiveDate.Text = "Effective Date";
            this.lblEffectiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // findEffectiveDate
            // 
            this.findEffectiveDate.ColumnName = "EffectiveDate";
            this.findEffectiveDate.ControlContextKey = "EffectiveDate";
            this.findEffectiveDate.Label = this.lblEffectiveDate;
            this.findEffectiveDate.Location = new System.Drawing.Point(163, 127);
            this.findEffectiveDate.Name = "findEffectiveDate";
            this.findEffectiveDate.Required = true;
            this.findEffectiveDate.SaveWhenModified = true;
            this.findEffectiveDate.Size = new System.Drawing.Size(108, 22);
            this.findEffectiveDate.TabIndex = 5;
            // 
            // _prmNotes
            // 
            this._prmNotes.AllowModifiedEvent = true;
            this._prmNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._prmNotes.ColumnName = "Notes";
            this._prmNotes.FindTableName = "ListGeneralNote";
            this._prmNotes.Label = "Notes";
            this._prmNotes.Location = new System.Drawing.Point(17, 189);
            this._prmNotes.LoginName = null;
            this._prmNotes.Modified = false;
            this._prmNotes.Name = "_prmNotes";
            this._prmNotes.NoteType = "GARVIVEX_FPL_Schedule";
            this._prmNotes.Size = new System.Drawing.Size(540, 57);
            this._prmNotes.TabIndex = 8;
            // 
            // lblBaseAmount
            // 
            this.lblBaseAmount.AutoSize = true;
            this.lblBaseAmount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBaseAmount.Location = new System.Drawing.Point(13, 155);
            this.lblBaseAmount.Name = "lblBaseAmount";
            this.lblBaseAmount.Size = new System.Drawing.Size(138, 13);
            this.lblBaseAmount.TabIndex = 380;
            this.lblBaseAmount.Text = "Single Person Base Amount";
            this.lblBaseAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBaseAmount
            // 
            this.textBaseAmount.ColumnName = "BaseAmount";
            this.textBaseAmount.ControlContextKey = "BaseAmount";
            this.textBaseAmount.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Currency;
            this.textBaseAmount.Label = this.lblBaseAmount;
            this.textBaseAmount.Location = new System.Drawing.Point(163, 155);
            this.textBaseAmount.Name = "textBaseAmount";
            this.textBaseAmount.OnEnterValue = null;
            this.textBaseAmount.Required = true;
            this.textBaseAmount.Size = new System.Drawing.Size(80, 20);
            this.textBaseAmount.TabIndex = 6;
            // 
            // lblIncrementalAmount
            // 
            this.lblIncrementalAmount.AutoSize = true;
            this.lblIncrementalAmount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblIncrementalAmount.Location = new System.Drawing.Point(271, 155);
            this.lblIncrementalAmount.Name = "lblIncrementalAmount";
            this.lblIncrementalAmount.Size = new System.Drawing.Size(139, 13);
            this.lblIncrementalAmount.TabIndex = 378;
            this.lblIncrementalAmount.Text = "Each Additional Person Add";
            this.lblIncrementalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textIncrementalAmount
            // 
            this.textIncrementalAmount.ColumnName = "IncrementalAmount";
            this.textIncrementalAmount.ControlContextKey = "IncrementalAmount";
            this.textIncrementalAmount.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Currency;
            this.textIncrementalAmount.Label = this.lblIncrementalAmount;
            this.textIncrementalAmount.Location = new System.Drawing.Point(416, 155);
            this.textIncrementalAmount.Name = "textIncrementalAmount";
            this.textIncrementalAmount.OnEnterValue = null;
            this.textIncrementalAmount.Required = true;
            this.textIncrementalAmount.Size = new System.Drawing.Size(80, 20);
            this.textIncrementalAmount.TabIndex = 7;
            // 
            // lblScheduleYear
            // 
            this.lblScheduleYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScheduleYear.Location = new System.Drawing.Point(14, 71);
            this.lblScheduleYear.Name = "lblScheduleYear";
            this.lblScheduleYear.Size = new System.Drawing.Size(89, 16);
            this.lblScheduleYear.TabIndex = 381;
            this.lblScheduleYear.Text = "Schedule Year";
            this.lblScheduleYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlFPLSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblScheduleYear);
            this.Controls.Add(this.lblBaseAmount);
            this.Controls.Add(this.textBaseAmount);
            this.Controls.Add(this.lblIncrementalAmount);
            this.Controls.Add(this.textIncrementalAmount);
            this.Controls.Add(this._prmNotes);
            this.Controls.Add(this.lblEffectiveDate);
            this.Controls.Add(this.findEffectiveDate);
            this.Controls.Add(this.spnScheduleYear);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.findFPLRegionName);
            this.Controls.Add(this.lblFPLRegionName);
            this.Controls.Add(this.checkBoxUserDefined);
            this.Controls.Add(this.checkboxInactive);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textExternalID);
            this.Name = "GarvivexControlFPLSchedule";
            this.Size = new System.Drawing.Size(647, 304);
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findFPLRegionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnScheduleYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._prmNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBaseAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textIncrementalAmount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
