using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;

namespace TorvoLio.Garvivex
{
    partial class GarvivexControlFindProcedureModifier
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.findProcedureModifierType = new FindTextControl();
            this.lblProcedureModifierType = new PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findProcedureModifierType)).BeginInit();
            this.SuspendLayout();
            // 
            // checkIncludeInactive
            // 
            this.checkIncludeInactive.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkIncludeInactive.Location = new System.Drawing.Point(9, 96);
            // 
            // checkIncludeHidden
            // 
            this.checkIncludeHidden.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkIncludeHidden.Location = new System.Drawing.Point(164, 96);
            // 
            // checkOnlyUserDefined
            // 
            this.checkOnlyUserDefined.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkOnlyUserDefined.Location = new System.Drawing.Point(164, 116);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkUserDefined.Location = new System.Drawing.Point(8, 116);
            // 
            // findProcedureModifierType
            // 
            this.findProcedureModifierType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.findProcedureModifierType.BackColor = System.Drawing.SystemColors.Control;
            this.findProcedureModifierType.ColumnName = "ProcedureModifierTypeUid";
            this.findProcedureModifierType.ControlContextKey = "ProcedureModifierTypeUid";
            this.findProcedureModifierType.DisplayOrderColumn = null;
            this.findProcedureModifierType.FindTableName = "GarvivexListProcedureModifierType";
            this.findProcedureModifierType.Label = this.lblProcedureModifierType;
            this.findProcedureModifierType.Location = new System.Drawing.Point(85, 61);
            this.findProcedureModifierType.MultiSelect = true;
            this.findProcedureModifierType.Name = "findProcedureModifierType";
            this.findProcedureModifierType.RelationStoredProcedure = null;
            this.findProcedureModifierType.RelationTable = null;
            this.findProcedureModifierType.Size = new System.Drawing.Size(135, 24);
            this.findProcedureModifierType.TabIndex = 8;
            // 
            // lblProcedureModifierType
            // 
            this.lblProcedureModifierType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProcedureModifierType.AutoSize = true;
            this.lblProcedureModifierType.Location = new System.Drawing.Point(6, 61);
            this.lblProcedureModifierType.Name = "lblProcedureModifierType";
            this.lblProcedureModifierType.Size = new System.Drawing.Size(71, 13);
            this.lblProcedureModifierType.TabIndex = 7;
            this.lblProcedureModifierType.Text = "Modifier Type";
            this.lblProcedureModifierType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlFindProcedureModifier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.findProcedureModifierType);
            this.Controls.Add(this.lblProcedureModifierType);
            this.Name = "GarvivexControlFindProcedureModifier";
            this.Size = new System.Drawing.Size(348, 141);
            this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
            this.Controls.SetChildIndex(this.labelExternalId, 0);
            this.Controls.SetChildIndex(this.textExternalId, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textName, 0);
            this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
            this.Controls.SetChildIndex(this.lblProcedureModifierType, 0);
            this.Controls.SetChildIndex(this.findProcedureModifierType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findProcedureModifierType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        public FindTextControl findProcedureModifierType;
        private PrmLabel lblProcedureModifierType;
    }
}
