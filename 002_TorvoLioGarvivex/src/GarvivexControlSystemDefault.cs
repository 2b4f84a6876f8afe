/*
 * A WinForms edit panel for a system-default record, built on ControlGenericList. It adds a
 * sliding-fee group with a required carrier lookup and two checkboxes, each bound to a data column
 * through ColumnName, and hides the inherited name and inactive fields. LoadData fills the form
 * through the base class, then locks the name of records that are not user-defined.
 */
using System;
using System.Windows.Forms;
using Prm.BaseClass;
using iMedica.Prm.Common;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Search;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Common.Enum;

using iMedica.Prm.BusinessObject;


namespace TorvoLio.Garvivex
{
    public class GarvivexControlSystemDefault : ControlGenericList
    {
        private PrmGroupBox grpSlidingFee;
        private PrmCheckBox checkBoxAllowInputOnNotFedQualified;
        private PrmCheckBox checkBoxDefaultFirstSlidingFeeClass;
        public FindTextControl findSlidingFeeCarrier;
        private PrmLabel lblSFCorporation;
        private System.ComponentModel.IContainer components = null;

        public GarvivexControlSystemDefault()
        {
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSlidingFee = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this.checkBoxAllowInputOnNotFedQualified = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxDefaultFirstSlidingFeeClass = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.findSlidingFeeCarrier = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.lblSFCorporation = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).BeginInit();
            this.grpSlidingFee.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findSlidingFeeCarrier)).BeginInit();
            this.SuspendLayout();
            // 
            // _textBoxName
            // 
            this._textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this._textBoxName.Location = new System.Drawing.Point(345, 7);
            this._textBoxName.Size = new System.Drawing.Size(295, 20);
            this._textBoxName.Visible = false;
            this._textBoxName.TextBoxChanged += new System.EventHandler(this._textBoxName_TextBoxChanged);
            // 
            // _labelName
            // 
            this._labelName.Location = new System.Drawing.Point(267, 7);
            this._labelName.Visible = false;
            // 
            // _textExternalID
            // 
            this._textExternalID.Location = new System.Drawing.Point(46, 4);
            // 
            // _labelID
            // 
            this._labelID.Location = new System.Drawing.Point(15, 4);
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(10, 224);
            this._checkBoxInactive.Visible = false;
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._textBoxNotes.Location = new System.Drawing.Point(120, 161);
            this._textBoxNotes.Size = new System.Drawing.Size(507, 57);
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(10, 162);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(120, 224);
            // 
            // grpSlidingFee
            // 
            this.grpSlidingFee.Controls.Add(this.checkBoxAllowInputOnNotFedQualified);
            this.grpSlidingFee.Controls.Add(this.checkBoxDefaultFirstSlidingFeeClass);
            this.grpSlidingFee.Controls.Add(this.findSlidingFeeCarrier);
            this.grpSlidingFee.Controls.Add(this.lblSFCorporation);
            this.grpSlidingFee.Location = new System.Drawing.Point(8, 33);
            this.grpSlidingFee.Name = "grpSlidingFee";
            this.grpSlidingFee.Size = new System.Drawing.Size(622, 113);
            this.grpSlidingFee.TabIndex = 38;
            this.grpSlidingFee.TabStop = false;
            this.grpSlidingFee.Text = "Account Responsible Party Sliding Fee Defaults";
            // 
            // checkBoxAllowInputOnNotFedQualified
            // 
            this.checkBoxAllowInputOnNotFedQualified.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxAllowInputOnNotFedQualified.ColumnName = "AllowInputOnNotFedQualified";
            this.checkBoxAllowInputOnNotFedQualified.ControlContextKey = "AllowInputOnNotFedQualified";
            this.checkBoxAllowInputOnNotFedQualified.Location = new System.Drawing.Point(14, 74);
            this.checkBoxAllowInputOnNotFedQualified.Name = "checkBoxAllowInputOnNotFedQualified";
            this.checkBoxAllowInputOnNotFedQualified.Size = new System.Drawing.Size(289, 28);
            this.checkBoxAllowInputOnNotFedQualified.TabIndex = 41;
            this.checkBoxAllowInputOnNotFedQualified.Text = "Allow input of Income and Family Size if not Federally Qualified";
            this.checkBoxAllowInputOnNotFedQualified.UseVisualStyleBackColor = true;
            // 
            // checkBoxDefaultFirstSlidingFeeClass
            // 
            this.checkBoxDefaultFirstSlidingFeeClass.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxDefaultFirstSlidingFeeClass.ColumnName = "DefaultFirstSlidingFeeClass";
            this.checkBoxDefaultFirstSlidingFeeClass.ControlContextKey = "DefaultFirstSlidingFeeClass";
            this.checkBoxDefaultFirstSlidingFeeClass.Location = new System.Drawing.Point(15, 53);
            this.checkBoxDefaultFirstSlidingFeeClass.Name = "checkBoxDefaultFirstSlidingFeeClass";
            this.checkBoxDefaultFirstSlidingFeeClass.Size = new System.Drawing.Size(289, 18);
            this.checkBoxDefaultFirstSlidingFeeClass.TabIndex = 40;
            this.checkBoxDefaultFirstSlidingFeeClass.Text = "Default to 1st Sliding Fee Carrier";
            this.checkBoxDefaultFirstSlidingFeeClass.UseVisualStyleBackColor = true;
            // 
            // findSlidingFeeCarrier
            // 
            this.findSlidingFeeCarrier.BackColor = System.Drawing.SystemColors.Control;
            this.findSlidingFeeCarrier.ColumnName = "SFCorporationUid";
            this.findSlidingFeeCarrier.ControlContextKey = "SFCorporationUid";
            this.findSlidingFeeCarrier.DisplayOrderColumn = null;
            this.findSlidingFeeCarrier.FindTableName = "GarvivexViewSFInsuranceCarrier";
            this.findSlidingFeeCarrier.Label = this.lblSFCorporation;
            this.findSlidingFeeCarrier.Location = new System.Drawing.Point(291, 27);
            this.findSlidingFeeCarrier.Name = "findSlidingFeeCarrier";
            this.findSlidingFeeCarrier.RelationStoredProcedure = null;
            this.findSlidingFeeCarrier.RelationTable = null;
            this.findSlidingFeeCarrier.Required = true;
            this.findSlidingFeeCarrier.Size = new System.Drawing.Size(312, 24);
            this.findSlidingFeeCarrier.TabIndex = 38;
            // 
            // lblSFCorporation
            // 
            this.lblSFCorporation.AutoSize = true;
            this.lblSFCorporation.Location = new System.Drawing.Point(11, 27);
            this.lblSFCorporation.Name = "lblSFCorporation";
            this.lblSFCorporation.Size = new System.Drawing.Size(129, 13);
            this.lblSFCorporation.TabIndex = 39;
            this.lblSFCorporation.Text = "Default Sliding Fee Carrier";
            this.lblSFCorporation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlSystemDefault
            // 
            this.Controls.Add(this.grpSlidingFee);
            this.Name = "GarvivexControlSystemDefault";
            this.Size = new System.Drawing.Size(654, 247);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            this.Controls.SetChildIndex(this.grpSlidingFee, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).EndInit();
            this.grpSlidingFee.ResumeLayout(false);
            this.grpSlidingFee.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findSlidingFeeCarrier)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override void LoadData()
        {
            base.LoadData();

            // The cast assumes DataObject.EO is a GarvivexListSystemDefault, and any UserDefined
            // value other than 1 takes this branch.
            if (((GarvivexListSystemDefault)this.DataObject.EO).UserDefined != 1)
            {
                _textBoxName.Enabled = false;
                _checkBoxInactive.Visible = false;
                // A blank or whitespace-only name gets a fixed default.
                if (_textBoxName.Text.Trim() == "")
                {
                    _textBoxName.Text = "GARVIVEX System Defaults";
                }
            }
            // Hidden for every record, whatever its UserDefined value.
            checkUserDefined.Visible = false;
        }

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            return base.SaveData(bBypassRequiredCheck);
        }

        private void _textBoxName_TextBoxChanged(object sender, EventArgs e)
        {


        }
    }
}
