/*
 * Insurance carrier editor whose designer adds a GARVIVEX tab page. OnLoad removes and disposes
 * that page before the base load runs, so the page never appears once the control loads.
 */
using System;
using System.ComponentModel;

using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmControl;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Insurance carrier screen that removes the GARVIVEX tab added at design time.
	/// </summary>
	public class GarvivexControlInsuranceCarrier : ControlInsuranceCarrier
	{
		//This constructor is used by the designer
		 public GarvivexControlInsuranceCarrier()   : base()     {         InitializeComponent();     }
		private IContainer components = null;

		protected PrmTabPage pageGarvivexSettings;


		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        public override void InitDOControl(iMedica.Prm.Client.Data.PrmDataObject dataObjectParm)
        {
            var insCarrier = (InsuranceCarrier)dataObjectParm.EO;

            base.InitDOControl(dataObjectParm);
        }

		protected override void OnLoad(EventArgs e)
		{
			// The null check covers a control whose designer initialisation did not create the
			// page.
			if(pageGarvivexSettings != null)
			{
				// The page is removed from the tab control before it is disposed, so the tab
				// control does not keep a disposed page.
				this.prmTabControl1.TabPages.Remove(pageGarvivexSettings);
				pageGarvivexSettings.Dispose();
			}
			base.OnLoad(e);

		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.pageGarvivexSettings = new iMedica.Prm.Client.UI.BaseControls.PrmTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.prmTabControl1)).BeginInit();
            this.prmTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageGarvivexSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // prmTabControl1
            // 
            this.prmTabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.pageGarvivexSettings});
            this.prmTabControl1.Controls.SetChildIndex(this.pageGarvivexSettings, 0);
            // 
            // pageGarvivexSettings
            // 
            this.pageGarvivexSettings.InactiveBackColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.InactiveTextColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.Location = new System.Drawing.Point(1, 24);
            this.pageGarvivexSettings.Name = "pageGarvivexSettings";
            this.pageGarvivexSettings.SelectBackColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.SelectTextBackColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.SelectTextColor = System.Drawing.Color.Empty;
            this.pageGarvivexSettings.Size = new System.Drawing.Size(634, 628);
            this.pageGarvivexSettings.TabIndex = 4;
            this.pageGarvivexSettings.Text = "GARVIVEX";
            this.pageGarvivexSettings.Title = "GARVIVEX";
            this.pageGarvivexSettings.ToolTip = "GARVIVEX";
            this.pageGarvivexSettings.UseVisualStyleBackColor = false;
            // 
            // GarvivexControlInsuranceCarrier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GarvivexControlInsuranceCarrier";
            ((System.ComponentModel.ISupportInitialize)(this.prmTabControl1)).EndInit();
            this.prmTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pageGarvivexSettings)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion
    }
}
