/*
 * Fee schedule fee grid that turns on the base control's GARVIVEX mode and loads fees through the
 * "LoadGarvivexFeeScheduleFee" query. ConfigureControls sets the screen from two flags: whether
 * the selected period has an RVU schedule and whether the schedule is allowed-amount. These decide
 * group visibility, the grid's column definition and the button captions.
 */
using System;
using System.Windows.Forms;

using Neo.Core;
using Neo.Framework;
using iMedica.Prm.Client.UI.FeeSchedule;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Framework.Data;
using iMedica.Framework.Security;

namespace TorvoLio.Garvivex
{
    /// <summary>
    /// Fee schedule fee grid that turns on the GARVIVEX path and picks allowed-amount column layouts.
    /// </summary>
    public class GarvivexControlEditFeeScheduleFees : ControlEditFeeScheduleFees
    {
        private System.ComponentModel.IContainer components = null;

        public GarvivexControlEditFeeScheduleFees()
            : base()
        {
            InitializeComponent();
        }

        public  override void LoadData()
        {
            base.LoadData();
        }

        /// <summary>
        /// Returning true turns on the GARVIVEX behaviour in the base control.
        /// </summary>
        protected override bool  isGarvivexEnabled()
        {
 	        return true;
        }

        protected override void fetchEntityList()
        {
            if ( _selectedFeeSchedulePeriod != null )
            {                 
                if (radioAllCodes.Checked || !string.IsNullOrEmpty(textCodeFilter.Text))
                {
                    _feeSchedule.Context.FetchEntityList("LoadGarvivexFeeScheduleFee",
                       new object[] { "@RVUScheduleUid", _selectedFeeSchedulePeriod.RVUScheduleUid, "@FeeSchedulePeriodUid", _selectedFeeSchedulePeriod.FeeSchedulePeriodUid,
                               "@Range", radioAllCodes.Checked ? "" : textCodeFilter.Text});
                }
            }              
        }

        protected override void ConfigureControls()
        {
            // A null period falls to the else branch, which shows the PE RVU group and hides
            // Adjust Fees. The first branch applies only to a selected period without an RVU
            // schedule.
            if (_selectedFeeSchedulePeriod != null &&
                 _selectedFeeSchedulePeriod.RVUSchedule == null)
            {
                _groupPERVU.Visible = false;
                _buttonAdjustFees.Visible = true;
            }
            else
            {
                _groupPERVU.Visible = true;
                _buttonAdjustFees.Visible = false;
            }

            // Allowed-amount schedules swap in the GARVIVEX "AA" column definitions and relabel the
            // buttons to talk about allowed amounts.
            if (_feeSchedule != null && _feeSchedule.IsAmountAllowed)
            {
                // The two flags pick one of four column definitions. For example, an
                // allowed-amount schedule whose period has an RVU schedule gets
                // "GarvivexFeeScheduleFeeAARVU", and a plain schedule with no period gets
                // "FeeScheduleFee".
                if (_selectedFeeSchedulePeriod == null ||
                    _selectedFeeSchedulePeriod.RVUSchedule == null)
                    _spread.ColumnDefinitionName = "GarvivexFeeScheduleFeeAA";
                else
                    _spread.ColumnDefinitionName = "GarvivexFeeScheduleFeeAARVU";
                _buttonAdjustFees.Text =  "Adjust All Allowed...";
                buttonImportFees.Text = "Import Allowed...";
            }
            else
            {
                if (_selectedFeeSchedulePeriod == null ||
                    _selectedFeeSchedulePeriod.RVUSchedule == null)
                    _spread.ColumnDefinitionName = "FeeScheduleFee";
                else
                    _spread.ColumnDefinitionName = "FeeScheduleFeeRVU";
                _buttonAdjustFees.Text =  "Adjust All Fees...";
                buttonImportFees.Text = "Import Fees...";
            }

            // A schedule with no periods disables the grid and every edit button, since there is
            // no period to add or change fees in.
            if (_feeSchedule != null && _feeSchedule.FeeSchedulePeriodFeeSchedule.Count == 0)
            {
                _spread.Enabled = false;
                _buttonAddCodes.Enabled = false;
                _buttonAdjustFees.Enabled = false;
                buttonImportFees.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Only resizes and lays out controls declared by the base class; no new controls are
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._spreadPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spread)).BeginInit();
            this._groupFeeSchedulePeriod.SuspendLayout();
            this._groupPERVU.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.groupFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCodeFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // _spread
            // 
            this._spread.Size = new System.Drawing.Size(809, 279);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 517);
            this.panelBottom.Size = new System.Drawing.Size(809, 29);
            // 
            // panelTop
            // 
            this.panelTop.Size = new System.Drawing.Size(809, 238);
            // 
            // GarvivexControlEditFeeScheduleFees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GarvivexControlEditFeeScheduleFees";
            this.Size = new System.Drawing.Size(809, 546);
            ((System.ComponentModel.ISupportInitialize)(this._spreadPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spread)).EndInit();
            this._groupFeeSchedulePeriod.ResumeLayout(false);
            this._groupPERVU.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.groupFilter.ResumeLayout(false);
            this.groupFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCodeFilter)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
