/*
 * Extends the procedure modifier edit panel with a modifier-type lookup. The lookup reads
 * GarvivexListProcedureModifierType and is bound to a dotted column path on a related modifier
 * entity. The inherited controls are shifted and re-tabbed so the new row fits beneath them.
 */
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.Client.UI;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlProcedureModifier : ControlProcedureModifier
    {
        public FindTextControl findProcedureModifierType;
        protected PrmLabel lblProcedureModifierType;

        public GarvivexControlProcedureModifier()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This class declares no components field, so the one disposed here comes from the
            // base control.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.findProcedureModifierType = new FindTextControl();
            this.lblProcedureModifierType = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.prmTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textboxLongDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findProcedureModifierType)).BeginInit();
            this.SuspendLayout();
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(4, 236);
            this._checkBoxInactive.TabIndex = 7;
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Location = new System.Drawing.Point(104, 148);
            this._textBoxNotes.TabIndex = 6;
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(4, 148);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(112, 175);
            // 
            // findProcedureModifierType
            // 
            this.findProcedureModifierType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.findProcedureModifierType.BackColor = System.Drawing.SystemColors.Control;
            this.findProcedureModifierType.ColumnName = "GarvivexListProcedureModifierProcedureModifier.ProcedureModifierTypeUid";
            this.findProcedureModifierType.ControlContextKey = "GarvivexListProcedureModifierProcedureModifier.ProcedureModifierTypeUid";
            this.findProcedureModifierType.DisplayOrderColumn = null;
            this.findProcedureModifierType.FindTableName = "GarvivexListProcedureModifierType";
            this.findProcedureModifierType.Label = this.lblProcedureModifierType;
            this.findProcedureModifierType.Location = new System.Drawing.Point(104, 117);
            this.findProcedureModifierType.Name = "findProcedureModifierType";
            this.findProcedureModifierType.RelationStoredProcedure = null;
            this.findProcedureModifierType.RelationTable = null;
            this.findProcedureModifierType.Size = new System.Drawing.Size(129, 24);
            this.findProcedureModifierType.TabIndex = 5;
            // 
            // lblProcedureModifierType
            // 
            this.lblProcedureModifierType.Location = new System.Drawing.Point(4, 117);
            this.lblProcedureModifierType.Name = "lblProcedureModifierType";
            this.lblProcedureModifierType.Size = new System.Drawing.Size(64, 20);
            this.lblProcedureModifierType.TabIndex = 17;
            this.lblProcedureModifierType.Text = "Modifier Type";
            this.lblProcedureModifierType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlProcedureModifier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.findProcedureModifierType);
            this.Controls.Add(this.lblProcedureModifierType);
            this.Name = "GarvivexControlProcedureModifier";
            this.Size = new System.Drawing.Size(392, 263);
            this.Controls.SetChildIndex(this._labelModifier, 0);
            this.Controls.SetChildIndex(this.prmTextBox1, 0);
            this.Controls.SetChildIndex(this._labelLongDescription, 0);
            this.Controls.SetChildIndex(this._textboxLongDescription, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.lblProcedureModifierType, 0);
            this.Controls.SetChildIndex(this.findProcedureModifierType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.prmTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textboxLongDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findProcedureModifierType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
