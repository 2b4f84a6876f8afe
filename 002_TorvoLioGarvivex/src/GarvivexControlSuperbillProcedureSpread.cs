/*
 * Extends the superbill procedure spread editor so that the line's Garvivex extension row is
 * present and has its fee recalculated whenever the allowed fee changes. InitDOControl loads the
 * stored extension row into the line's context, creates one when none is found, keeps it in a
 * field and subscribes to ProcedureFeeAllowedChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Neo;
using Neo.ApplicationFramework.Common;
using Neo.ApplicationFramework.Controls;
using iMedica.Framework.Common;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UtilityLibrary;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Spread editor that keeps the Garvivex extension's fee recalculated when the allowed fee changes.
	/// </summary>
	public class GarvivexControlSuperbillProcedureSpread : ControlSuperbillProcedureSpread
	{
		protected GarvivexSuperbillProcedure garvivexSuperbillProcedure;

		#region Constructors
		public GarvivexControlSuperbillProcedureSpread() {
		}
		#endregion Constructors

		public override void InitDOControl(PrmDataObject dataObjectParm) {
			base.InitDOControl(dataObjectParm);

			// The load comes before the null test, so the test can see a stored row, if there is
			// one, before a new one is created.
			superbillProcedure.Context.FetchEntityList("LoadGarvivexSuperbillProcedure", new object[]{"@SuperbillProcedureUid", superbillProcedure.SuperbillProcedureUid});
			
			// garvivexSuperbillProcedure is the row this control creates, or the line's stored row, so
			// the handler below recalculates the fee of either.
			if (superbillProcedure.GarvivexSuperbillProcedureSuperbillProcedure == null) {
				garvivexSuperbillProcedure = new GarvivexSuperbillProcedureFactory(superbillProcedure.Context).CreateObject(superbillProcedure.SuperbillProcedureUid);
			}
			else {
				garvivexSuperbillProcedure = superbillProcedure.GarvivexSuperbillProcedureSuperbillProcedure;
			}
			
			superbillProcedure.ProcedureFeeAllowedChanged += new EventHandler(procedureFeeAllowed_Changed);
			
		}
		
		/// <summary>
		/// Does nothing while the field is still null, which is the case before InitDOControl has
		/// run.
		/// </summary>
		private void procedureFeeAllowed_Changed(object sender, EventArgs e) {
			if (garvivexSuperbillProcedure != null) {
				garvivexSuperbillProcedure.GarvivexSetProcedureFeeAllowed();				
			}
		}

		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextModifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNCDCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findNDCUnitMeasure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalAllowed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFixedCopayAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureCharge)).BeginInit();
			this.SuspendLayout();
			// 
			// GarvivexControlSuperbillProcedureSpread
			// 
			this.Name = "GarvivexControlSuperbillProcedureSpread";
			((System.ComponentModel.ISupportInitialize)(this.findTextProcedure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalCharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTextModifier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxNCDCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findNDCUnitMeasure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxTotalAllowed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxFixedCopayAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxProcedureCharge)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
