/*
 * Edit panel for a payor plan type list entry. It adds an insurance percent box with number
 * formatting and a patient copay box with money formatting. Both are bound by column name and
 * context key to the fields of the same name, and both are marked to save when modified. The
 * designer code also moves the inherited notes, inactive and user-defined controls. Saving goes
 * through SaveData, which checks the entity type before the base save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;
using Neo.Core;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlPayorPlanType : ControlGenericList
    {
        private PrmLabel _labelInsurancePercent;
        /// <summary>
        /// Accepts up to 100 characters even though the box is drawn only 35 pixels wide.
        /// </summary>
        private PrmTextBox _textBoxInsurancePercent;
        private PrmLabel _labelPatientCopayAmount;
        private PrmTextBox _textBoxPatientCopayAmount;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _labelInsurancePercent = new PrmLabel();
            _textBoxInsurancePercent = new PrmTextBox();
            _labelPatientCopayAmount = new PrmLabel();
            _textBoxPatientCopayAmount = new PrmTextBox();
            ((System.ComponentModel.ISupportInitialize)this._textBoxName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._textExternalID).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxNotes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxInsurancePercent).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxPatientCopayAmount).BeginInit();
            base.SuspendLayout();
            // 
            // _textBoxName
            // 
            _textBoxName.TextBoxChanged += _textBoxName_TextBoxChanged;
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(6, 222);
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Location = new System.Drawing.Point(44, 104);
            this._textBoxNotes.Size = new System.Drawing.Size(284, 102);
            this._textBoxNotes.Load += _textBoxNotes_Load;
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(3, 104);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(114, 222);
            // 
            // _labelInsurancePercent
            // 
            this._labelInsurancePercent.AutoSize = true;
            this._labelInsurancePercent.Location = new System.Drawing.Point(4, 70);
            this._labelInsurancePercent.Name = "_labelInsurancePercent";
            this._labelInsurancePercent.Size = new System.Drawing.Size(65, 13);
            this._labelInsurancePercent.TabIndex = 14;
            this._labelInsurancePercent.Text = "Insurance %";
            this._labelInsurancePercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxInsurancePercent
            // 
            this._textBoxInsurancePercent.ColumnName = "InsurancePercent";
            this._textBoxInsurancePercent.ControlContextKey = "InsurancePercent";
            this._textBoxInsurancePercent.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Number;
            this._textBoxInsurancePercent.Label = this._labelInsurancePercent;
            this._textBoxInsurancePercent.Location = new System.Drawing.Point(73, 70);
            this._textBoxInsurancePercent.MaxLength = 100;
            this._textBoxInsurancePercent.Name = "_textBoxInsurancePercent";
            this._textBoxInsurancePercent.SaveWhenModified = true;
            this._textBoxInsurancePercent.Size = new System.Drawing.Size(35, 20);
            this._textBoxInsurancePercent.TabIndex = 15;
            this._textBoxInsurancePercent.ToolTipText = "Insurance %";
            // 
            // _labelPatientCopayAmount
            // 
            this._labelPatientCopayAmount.AutoSize = true;
            this._labelPatientCopayAmount.Location = new System.Drawing.Point(116, 70);
            this._labelPatientCopayAmount.Name = "_labelPatientCopayAmount";
            this._labelPatientCopayAmount.Size = new System.Drawing.Size(112, 13);
            this._labelPatientCopayAmount.TabIndex = 16;
            this._labelPatientCopayAmount.Text = "Patient Copay Amount";
            this._labelPatientCopayAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxPatientCopayAmount
            // 
            this._textBoxPatientCopayAmount.ColumnName = "PatientCopayAmount";
            this._textBoxPatientCopayAmount.ControlContextKey = "PatientCopayAmount";
            this._textBoxPatientCopayAmount.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Money;
            this._textBoxPatientCopayAmount.Label = this._labelPatientCopayAmount;
            this._textBoxPatientCopayAmount.Location = new System.Drawing.Point(232, 70);
            this._textBoxPatientCopayAmount.Name = "_textBoxPatientCopayAmount";
            this._textBoxPatientCopayAmount.SaveWhenModified = true;
            this._textBoxPatientCopayAmount.Size = new System.Drawing.Size(70, 20);
            this._textBoxPatientCopayAmount.TabIndex = 17;
            this._textBoxPatientCopayAmount.ToolTipText = "Patient Copay Amount";
            // 
            // GarvivexControlPayorPlanType
            // 
            this.Controls.Add(this._labelPatientCopayAmount);
            this.Controls.Add(this._textBoxPatientCopayAmount);
            this.Controls.Add(this._textBoxInsurancePercent);
            this.Controls.Add(this._labelInsurancePercent);
            this.Name = "GarvivexControlPayorPlanType";
            this.Size = new System.Drawing.Size(332, 260);
            this.Controls.SetChildIndex(this._labelInsurancePercent, 0);
            this.Controls.SetChildIndex(this._textBoxInsurancePercent, 0);
            this.Controls.SetChildIndex(this._textBoxPatientCopayAmount, 0);
            this.Controls.SetChildIndex(this._labelPatientCopayAmount, 0);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            ((System.ComponentModel.ISupportInitialize)this._textBoxName).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._textExternalID).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxNotes).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxInsurancePercent).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._textBoxPatientCopayAmount).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();

        }

        private System.ComponentModel.IContainer components;

        public GarvivexControlPayorPlanType()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container only on explicit disposal. A finalizer-driven call
            // skips it and goes straight to the base.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The cast throws InvalidCastException if the data object's EO is not an
        /// GarvivexListPayorPlanType, so saving is refused before the base save runs.
        /// </summary>
        public override bool SaveData(bool bBypassRequiredCheck)
        {
            // When EO is null, the cast gives null without throwing, so the base save still runs.
            GarvivexListPayorPlanType garvivexListPayorPlanType = (GarvivexListPayorPlanType) this.DataObject.EO;
            return base.SaveData(bBypassRequiredCheck);
        }

        private void _textBoxName_TextBoxChanged(object sender, EventArgs e)
        {

        }

        private void _textBoxNotes_Load(object sender, EventArgs e)
        {

        }

    }
}
