/*
 * Adds a read-only Payer/Plan Set field to the superbill information control and keeps it in step
 * with the superbill's account. `LoadData` and the account picker's `SelectionChanged` handler
 * both clear the field first. They then fetch the account's period for the superbill's service
 * start date and show that period's payor plan set. `superbill`, `Context` and
 * `ReloadAccountObjects` come from the base control. `InitializeComponent` wires the handler to
 * `findAccount`.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using iMedica.Prm.Client.UI;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlSuperbillInformation : iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlSuperbillInformation
    {
        private System.ComponentModel.IContainer components;
        private iMedica.Prm.Client.UI.BaseControls.FindTextControl findPayerPlanSet;

        public GarvivexControlSuperbillInformation()
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            // The base load runs first, so the lookup below reads the superbill as the base leaves
            // it.
            base.LoadData();

            // Use AccountPeriod searching to get PayorPlanSet
            findPayerPlanSet.Clear();
            // An empty `AccountUid` means no account is chosen, so the field stays cleared.
            if ( superbill != null && superbill.AccountUid != Guid.Empty  )
            {
                // The period is chosen by ServiceDateStart, so a visit dated outside every period
                // finds none and the field stays empty.
                iMedica.Prm.BusinessObject.AccountPeriod accountPeriod = superbill.Account.GetAccountPeriod(superbill.ServiceDateStart);
                if (accountPeriod != null)
                {
                    findPayerPlanSet.LoadData(accountPeriod.PayorPlanSetUid);
                }
            }
        }

        /// <summary>
        /// Refreshes the plan set before ReloadAccountObjects runs; clearing the account, or one with
        /// no period for the visit's date, leaves the field empty.
        /// </summary>
        private void findAccount_SelectionChanged(object sender, EventArgs e)
        {
            // The wait cursor is released at the end of this block, so `ReloadAccountObjects` runs
            // after it is gone.
            using (new iMedica.Prm.Client.UI.BaseControls.PrmCursor(this))
            {
                // Use AccountPeriod searching to get PayorPlanSet
                findPayerPlanSet.Clear();
                if (superbill.AccountUid != Guid.Empty)
                {
                    iMedica.Prm.BusinessObject.AccountPeriod accountPeriod = superbill.Account.GetAccountPeriod(superbill.ServiceDateStart);
                    if (accountPeriod != null)
                    {
                        findPayerPlanSet.LoadData(accountPeriod.PayorPlanSetUid);
                    }
                }
            }

            // Account-dependent objects are reloaded for the superbill's patient only after the
            // plan set field has been refreshed.
            ReloadAccountObjects(Context, superbill.PatientUid);
        }

        /// <summary>
        /// Only the designer container is released here; the base releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each `BeginInit` and `SuspendLayout` is paired with an `EndInit` or `ResumeLayout` at
        /// the end. The last `SetChildIndex(…, 0)` call puts `findPayerPlanSet` at the front of the
        /// panel's z-order. The radio buttons are moved to make room for the new field at x 696.
        /// </summary>
        private void InitializeComponent()
        {
            this.findPayerPlanSet = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.findOperatingProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSupervisingProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findAttendingProvider)).BeginInit();
            this.groupBoxAccount.SuspendLayout();
            this.panelAcceptAssignment.SuspendLayout();
            this.panelSecondaryInsurance.SuspendLayout();
            this.panelPrimaryInsurance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findAccount)).BeginInit();
            this.groupBoxPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._findPatientCase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findOrderingProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findBox17Provider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._findFinancialCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextServiceSite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextReferringProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextRenderingProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextClaimingProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayerPlanSet)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAcceptAssignment
            // 
            this.panelAcceptAssignment.Controls.Add(this.findPayerPlanSet);
            this.panelAcceptAssignment.Controls.SetChildIndex(this.checkBoxUsePayerAccept, 0);
            this.panelAcceptAssignment.Controls.SetChildIndex(this._radioDontAccept, 0);
            this.panelAcceptAssignment.Controls.SetChildIndex(this._radioAcceptAssignmentLab, 0);
            this.panelAcceptAssignment.Controls.SetChildIndex(this._radioAcceptAssignment, 0);
            this.panelAcceptAssignment.Controls.SetChildIndex(this.findPayerPlanSet, 0);
            // 
            // _radioAcceptAssignment
            // 
            this._radioAcceptAssignment.Location = new System.Drawing.Point(232, 5);
            // 
            // _radioAcceptAssignmentLab
            // 
            this._radioAcceptAssignmentLab.Location = new System.Drawing.Point(362, 5);
            // 
            // _radioDontAccept
            // 
            this._radioDontAccept.Location = new System.Drawing.Point(540, 5);
            // 
            // checkBoxUsePayerAccept
            // 
            this.checkBoxUsePayerAccept.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.checkBoxUsePayerAccept.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            this.checkBoxUsePayerAccept.Location = new System.Drawing.Point(5, 5);
            // 
            // checkBoxOverrideAuth
            // 
            this.checkBoxOverrideAuth.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.checkBoxOverrideAuth.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            // 
            // checkBoxUseInsuredAuth
            // 
            this.checkBoxUseInsuredAuth.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.checkBoxUseInsuredAuth.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            // 
            // findAccount
            // 
            this.findAccount.SelectionChanged += new System.EventHandler(this.findAccount_SelectionChanged);
            // 
            // checkBoxClaimPaper
            // 
            this.checkBoxClaimPaper.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.checkBoxClaimPaper.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            // 
            // findPayerPlanSet
            // 
            this.findPayerPlanSet.BackColor = System.Drawing.Color.White;
            this.findPayerPlanSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findPayerPlanSet.FindTableName = "GarvivexListPayorPlanSet";
            this.findPayerPlanSet.LabelPosition = iMedica.Prm.Client.UI.BaseControls.FindControlLabelPosition.Left;
            this.findPayerPlanSet.LabelText = "Payer/Plan Set";
            this.findPayerPlanSet.LeftSideOffset = 87;
            this.findPayerPlanSet.Location = new System.Drawing.Point(696, 4);
            this.findPayerPlanSet.Margin = new System.Windows.Forms.Padding(4);
            this.findPayerPlanSet.Name = "findPayerPlanSet";
            this.findPayerPlanSet.ReadOnly = true;
            this.findPayerPlanSet.Size = new System.Drawing.Size(209, 30);
            this.findPayerPlanSet.TabIndex = 71;
            this.findPayerPlanSet.ToolTipText = "";
            // 
            // GarvivexControlSuperbillInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GarvivexControlSuperbillInformation";
            ((System.ComponentModel.ISupportInitialize)(this.findOperatingProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSupervisingProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findAttendingProvider)).EndInit();
            this.groupBoxAccount.ResumeLayout(false);
            this.groupBoxAccount.PerformLayout();
            this.panelAcceptAssignment.ResumeLayout(false);
            this.panelAcceptAssignment.PerformLayout();
            this.panelSecondaryInsurance.ResumeLayout(false);
            this.panelSecondaryInsurance.PerformLayout();
            this.panelPrimaryInsurance.ResumeLayout(false);
            this.panelPrimaryInsurance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findAccount)).EndInit();
            this.groupBoxPatient.ResumeLayout(false);
            this.groupBoxPatient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._findPatientCase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findOrderingProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findBox17Provider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._findFinancialCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextServiceSite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextReferringProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextRenderingProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextClaimingProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayerPlanSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
