/*
 * Find screen for service-site types that extends the ANSI find base with a Type Of Bill text box.
 * The box is bound through ColumnName and ControlContextKey "TypeOfBill", and this class overrides
 * no query-building code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Neo.Core;
using Neo.Core.Qualifiers;
using Neo.Core.Resources;
using Neo.Core.Controls;

using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;


namespace TorvoLio.Garvivex
{
	/// <summary>
	/// This class overrides ControlFindANSI which provides framework for Find Screen.
	/// This class provides  screen for finding specified records on certain criteria/filter.
	/// </summary>
	public class GarvivexControlFindServiceSiteType : ControlFindANSI
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textTypeOfBill;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel lblTypeOfBill;

        #region Constructors
        /// <summary>
        /// Builds the same layout without a FindDBAccess; the base parameterless constructor runs
        /// first.
        /// </summary>
        public GarvivexControlFindServiceSiteType()
		{
			InitializeComponent();
			
		}

        /// <summary>
        /// Hands the data access to the base class only; no local copy is kept.
        /// </summary>
        public GarvivexControlFindServiceSiteType(FindDBAccess findDBAccess)
            : base(findDBAccess)
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit Dispose, not on the finalizer path,
			// but base.Dispose runs in both cases.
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
            this.textTypeOfBill = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.lblTypeOfBill = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTypeOfBill)).BeginInit();
            this.SuspendLayout();
            // 
            // textExternalId
            // 
            this.textExternalId.Location = new System.Drawing.Point(59, 4);
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(59, 32);
            // 
            // checkIncludeInactive
            // 
            this.checkIncludeInactive.Location = new System.Drawing.Point(9, 87);
            this.checkIncludeInactive.TabIndex = 5;
            // 
            // checkIncludeHidden
            // 
            this.checkIncludeHidden.Location = new System.Drawing.Point(164, 87);
            this.checkIncludeHidden.TabIndex = 6;
            // 
            // checkOnlyUserDefined
            // 
            this.checkOnlyUserDefined.Location = new System.Drawing.Point(164, 107);
            this.checkOnlyUserDefined.TabIndex = 8;
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(8, 107);
            this.checkUserDefined.TabIndex = 7;
            // 
            // textTypeOfBill
            // 
            this.textTypeOfBill.ColumnName = "TypeOfBill";
            this.textTypeOfBill.ControlContextKey = "TypeOfBill";
            this.textTypeOfBill.Label = this.lblTypeOfBill;
            this.textTypeOfBill.Location = new System.Drawing.Point(75, 62);
            this.textTypeOfBill.Name = "textTypeOfBill";
            this.textTypeOfBill.Size = new System.Drawing.Size(65, 24);
            this.textTypeOfBill.TabIndex = 4;
            // 
            // lblTypeOfBill
            // 
            this.lblTypeOfBill.AutoSize = true;
            this.lblTypeOfBill.Location = new System.Drawing.Point(8, 60);
            this.lblTypeOfBill.Name = "lblTypeOfBill";
            this.lblTypeOfBill.Size = new System.Drawing.Size(61, 13);
            this.lblTypeOfBill.TabIndex = 8;
            this.lblTypeOfBill.Text = "Type Of Bill";
            this.lblTypeOfBill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlFindServiceSiteType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTypeOfBill);
            this.Controls.Add(this.textTypeOfBill);
            this.Name = "GarvivexControlFindServiceSiteType";
            this.Size = new System.Drawing.Size(365, 130);
            this.Controls.SetChildIndex(this.textTypeOfBill, 0);
            this.Controls.SetChildIndex(this.lblTypeOfBill, 0);
            this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
            this.Controls.SetChildIndex(this.labelExternalId, 0);
            this.Controls.SetChildIndex(this.textExternalId, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textName, 0);
            this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTypeOfBill)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
