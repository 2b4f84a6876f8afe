using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;

namespace TorvoLio.Garvivex
{
    partial class GarvivexControlFindWithANSICode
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
            this.textBoxANSICode = new PrmTextBox();
            this.lblAnsiCode = new PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxANSICode)).BeginInit();
            this.SuspendLayout();
            // 
            // labelExternalId
            // 
            this.labelExternalId.Location = new System.Drawing.Point(8, 13);
            // 
            // textExternalId
            // 
            this.textExternalId.Location = new System.Drawing.Point(76, 13);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 41);
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(76, 41);
            // 
            // checkIncludeInactive
            // 
            this.checkIncludeInactive.Location = new System.Drawing.Point(9, 103);
            // 
            // checkIncludeHidden
            // 
            this.checkIncludeHidden.Location = new System.Drawing.Point(164, 103);
            // 
            // checkOnlyUserDefined
            // 
            this.checkOnlyUserDefined.Location = new System.Drawing.Point(164, 123);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(8, 123);
            // 
            // textBoxANSICode
            // 
            this.textBoxANSICode.ColumnName = "ANSICode";
            this.textBoxANSICode.ControlContextKey = "ANSICode";
            this.textBoxANSICode.Location = new System.Drawing.Point(76, 69);
            this.textBoxANSICode.MaxLength = 10;
            this.textBoxANSICode.Name = "textBoxANSICode";
            this.textBoxANSICode.Size = new System.Drawing.Size(68, 20);
            this.textBoxANSICode.TabIndex = 7;
            // 
            // lblAnsiCode
            // 
            this.lblAnsiCode.AutoSize = true;
            this.lblAnsiCode.Location = new System.Drawing.Point(8, 69);
            this.lblAnsiCode.Name = "lblAnsiCode";
            this.lblAnsiCode.Size = new System.Drawing.Size(60, 13);
            this.lblAnsiCode.TabIndex = 8;
            this.lblAnsiCode.Text = "ANSI Code";
            this.lblAnsiCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlFindClaimHeaderNoteCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxANSICode);
            this.Controls.Add(this.lblAnsiCode);
            this.Name = "GarvivexControlFindClaimHeaderNoteCode";
            this.Size = new System.Drawing.Size(383, 146);
            this.Controls.SetChildIndex(this.lblAnsiCode, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.labelExternalId, 0);
            this.Controls.SetChildIndex(this.textBoxANSICode, 0);
            this.Controls.SetChildIndex(this.textExternalId, 0);
            this.Controls.SetChildIndex(this.textName, 0);
            this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
            this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
            this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxANSICode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        protected PrmTextBox textBoxANSICode;
        protected PrmLabel lblAnsiCode;
    }
}
