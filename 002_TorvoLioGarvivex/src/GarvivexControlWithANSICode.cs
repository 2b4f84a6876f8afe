/*
 * Edit panel for list entries that adds an ANSI Code text box, bound to column ANSICode, to the
 * generic list editor. The box sits between the name and notes fields, and the designer code
 * shifts the inherited controls to make room for it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Neo.ApplicationFramework.Controls;
using Neo.Core;
using Neo.Core.Controls;
using Neo.Core.Resources;
using Neo.Core.Types;
using Neo.Core.Utilities;

using iMedica.Prm.BusinessObject.CombinedObjects;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;

using iMedica.Prm.Client.UI.BaseControls;


namespace TorvoLio.Garvivex
{
	/// <summary>
	/// This class overrides the ControlGenericList base class to provide an edit
	/// screen for list entries that also carry an ANSI code.
	/// </summary>
	public	class GarvivexControlWithANSICode : ControlGenericList
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Protected, so derived panels can reach and reposition the code box and its label.
        /// </summary>
        protected iMedica.Prm.Client.UI.BaseControls.PrmTextBox textBoxANSICode;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel lblANSICode;

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public GarvivexControlWithANSICode()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// The override adds no behaviour: loading is done entirely by the base class.
		/// </summary>
		public override void LoadData()
		{
 			 base.LoadData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the container only when called explicitly, then always lets the base
			// release its own controls.
			if( disposing )
			{
				if(components != null)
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
            this.textBoxANSICode = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.lblANSICode = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxANSICode)).BeginInit();
            this.SuspendLayout();
            // 
            // _textBoxName
            // 
            this._textBoxName.Location = new System.Drawing.Point(70, 34);
            this._textBoxName.Size = new System.Drawing.Size(297, 20);
            // 
            // _labelName
            // 
            this._labelName.Location = new System.Drawing.Point(4, 34);
            // 
            // _textExternalID
            // 
            this._textExternalID.Location = new System.Drawing.Point(70, 4);
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(4, 167);
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Location = new System.Drawing.Point(70, 97);
            this._textBoxNotes.Size = new System.Drawing.Size(294, 64);
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(4, 97);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(112, 167);
            // 
            // textBoxANSICode
            // 
            this.textBoxANSICode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxANSICode.ColumnName = "ANSICode";
            this.textBoxANSICode.ControlContextKey = "ANSICode";
            this.textBoxANSICode.Label = this.lblANSICode;
            this.textBoxANSICode.Location = new System.Drawing.Point(70, 64);
            this.textBoxANSICode.Name = "textBoxANSICode";
            this.textBoxANSICode.Size = new System.Drawing.Size(69, 23);
            this.textBoxANSICode.TabIndex = 2;
            // 
            // lblANSICode
            // 
            this.lblANSICode.AutoSize = true;
            this.lblANSICode.Location = new System.Drawing.Point(4, 64);
            this.lblANSICode.Name = "lblANSICode";
            this.lblANSICode.Size = new System.Drawing.Size(60, 13);
            this.lblANSICode.TabIndex = 15;
            this.lblANSICode.Text = "ANSI Code";
            this.lblANSICode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlWithANSICode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxANSICode);
            this.Controls.Add(this.lblANSICode);
            this.Name = "GarvivexControlWithANSICode";
            this.Size = new System.Drawing.Size(373, 194);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this.lblANSICode, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this.textBoxANSICode, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxANSICode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
