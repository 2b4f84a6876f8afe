/*
 * Adds a Payor Plan Set picker, bound to the `PayorPlanSetUid` column, to the account period
 * editor. It makes the picker required only when the period's first insurance, ordered by
 * `DisplayOrder`, resolves to a `GarvivexInsurancePlan` with `SFCarrier` set. `InitDOControl`
 * recomputes this on each call after the base has bound the data object. `InitializeComponent`
 * shifts the inherited fields and adds the label and picker below them.
 */
using System;
using System.Windows.Forms;
using iMedica.Prm.Client.UI;

namespace TorvoLio.Garvivex.Patient
{
    public class GarvivexControlAccountPeriod : iMedica.Prm.Client.UI.Account.ControlAccountPeriod
    {
        private System.ComponentModel.IContainer components;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelPayorPlanSet;
        private iMedica.Prm.Client.UI.BaseControls.FindTextControl findPayorPlanSetUid;

        public GarvivexControlAccountPeriod()
        {
            InitializeComponent();
        }

        public override void InitDOControl(iMedica.Prm.Client.Data.PrmDataObject dataObject, bool bRecurse)
        {
            base.InitDOControl(dataObject, bRecurse);
            // With a null data object, `Required` keeps whatever value it had before.
            if (dataObject != null)
            {
                iMedica.Prm.BusinessObject.AccountPeriod accountPeriod = dataObject.EO as iMedica.Prm.BusinessObject.AccountPeriod;
                findPayorPlanSetUid.Required = false;
                
                if(accountPeriod.AccountInsuranceAccountPeriod.Count > 0)
                {
                    // The lowest `DisplayOrder` decides. For example, with two insurances ordered
                    // 2 and 1, the one ordered 1 is used.
                    iMedica.Prm.BusinessObject.AccountInsurance accountInsurance = accountPeriod.AccountInsuranceAccountPeriod.GetSortedList("DisplayOrder")[0];
                    // Both ids must be set before `PersonInsurancePlan` is followed and its plan
                    // is looked up.
                    if (accountInsurance.PersonInsurancePlanUid != Guid.Empty && accountInsurance.PersonInsurancePlan.InsurancePlanUid != Guid.Empty)
                    {
                        // The plan is fetched from the context by its uid. If no such record
                        // exists, the picker stays optional.
                        iMedica.Prm.BusinessObject.GarvivexInsurancePlan garvivexInsurancePlan = accountInsurance.Context.GetObjectFromTable<iMedica.Prm.BusinessObject.GarvivexInsurancePlan>(accountInsurance.PersonInsurancePlan.InsurancePlanUid);
                        if (garvivexInsurancePlan != null )
                        {
                            // Required is cleared above for every period, so reusing the control for a
                            // non-flagged period leaves it optional.
                            if (garvivexInsurancePlan.SFCarrier)
                            {
                                findPayorPlanSetUid.Required = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the designer container is released here, and only when disposing managed resources.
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
        /// The label sits at y 144 and the picker at y 142, under Region. The picker is anchored
        /// left and right, so it stretches with the control's width.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPayorPlanSet = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.findPayorPlanSetUid = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            ((System.ComponentModel.ISupportInitialize)(this._findTextAccountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._findTextFundType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._findEligibilityFund)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._findRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetUid)).BeginInit();
            this.SuspendLayout();
            // 
            // _findTextAccountType
            // 
            this._findTextAccountType.Location = new System.Drawing.Point(98, 50);
            this._findTextAccountType.Margin = new System.Windows.Forms.Padding(2);
            this._findTextAccountType.Size = new System.Drawing.Size(159, 18);
            // 
            // labelAccountType
            // 
            this.labelAccountType.Location = new System.Drawing.Point(3, 53);
            this.labelAccountType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            // 
            // labelFundType
            // 
            this.labelFundType.Location = new System.Drawing.Point(3, 76);
            this.labelFundType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            // 
            // _findTextFundType
            // 
            this._findTextFundType.Location = new System.Drawing.Point(98, 74);
            this._findTextFundType.Margin = new System.Windows.Forms.Padding(2);
            this._findTextFundType.Size = new System.Drawing.Size(159, 18);
            // 
            // labelEligibilityFund
            // 
            this.labelEligibilityFund.Location = new System.Drawing.Point(3, 100);
            this.labelEligibilityFund.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            // 
            // _findEligibilityFund
            // 
            this._findEligibilityFund.Location = new System.Drawing.Point(98, 98);
            this._findEligibilityFund.Margin = new System.Windows.Forms.Padding(2);
            this._findEligibilityFund.Size = new System.Drawing.Size(159, 18);
            // 
            // labelRegion
            // 
            this.labelRegion.Location = new System.Drawing.Point(3, 124);
            this.labelRegion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            // 
            // _findRegion
            // 
            this._findRegion.Location = new System.Drawing.Point(98, 121);
            this._findRegion.Margin = new System.Windows.Forms.Padding(2);
            this._findRegion.Size = new System.Drawing.Size(159, 18);
            // 
            // _findDateEffective
            // 
            this._findDateEffective.Location = new System.Drawing.Point(98, 3);
            this._findDateEffective.Margin = new System.Windows.Forms.Padding(2);
            this._findDateEffective.Size = new System.Drawing.Size(159, 18);
            // 
            // _labelExpirationDate
            // 
            this._labelExpirationDate.Location = new System.Drawing.Point(3, 27);
            // 
            // _findDateExpiration
            // 
            this._findDateExpiration.Location = new System.Drawing.Point(98, 27);
            this._findDateExpiration.Margin = new System.Windows.Forms.Padding(2);
            this._findDateExpiration.Size = new System.Drawing.Size(159, 18);
            // 
            // labelPayorPlanSet
            // 
            this.labelPayorPlanSet.AutoSize = true;
            this.labelPayorPlanSet.Location = new System.Drawing.Point(4, 144);
            this.labelPayorPlanSet.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPayorPlanSet.Name = "labelPayorPlanSet";
            this.labelPayorPlanSet.Size = new System.Drawing.Size(77, 13);
            this.labelPayorPlanSet.TabIndex = 23;
            this.labelPayorPlanSet.Text = "Payor Plan Set";
            this.labelPayorPlanSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // findPayorPlanSetUid
            // 
            this.findPayorPlanSetUid.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findPayorPlanSetUid.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanSetUid.ColumnName = "PayorPlanSetUid";
            this.findPayorPlanSetUid.ControlContextKey = "PayorPlanSetUid";
            this.findPayorPlanSetUid.FindTableName = "GarvivexListPayorPlanSet";
            this.findPayorPlanSetUid.Label = this.labelPayorPlanSet;
            this.findPayorPlanSetUid.Location = new System.Drawing.Point(98, 142);
            this.findPayorPlanSetUid.Margin = new System.Windows.Forms.Padding(2);
            this.findPayorPlanSetUid.Name = "findPayorPlanSetUid";
            this.findPayorPlanSetUid.Size = new System.Drawing.Size(158, 19);
            this.findPayorPlanSetUid.TabIndex = 24;
            this.findPayorPlanSetUid.ToolTipText = "";
            // 
            // GarvivexControlAccountPeriod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.findPayorPlanSetUid);
            this.Controls.Add(this.labelPayorPlanSet);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "GarvivexControlAccountPeriod";
            this.Size = new System.Drawing.Size(259, 166);
            this.Controls.SetChildIndex(this._labelExpirationDate, 0);
            this.Controls.SetChildIndex(this._findDateEffective, 0);
            this.Controls.SetChildIndex(this._findDateExpiration, 0);
            this.Controls.SetChildIndex(this._findTextAccountType, 0);
            this.Controls.SetChildIndex(this.labelAccountType, 0);
            this.Controls.SetChildIndex(this._findTextFundType, 0);
            this.Controls.SetChildIndex(this.labelFundType, 0);
            this.Controls.SetChildIndex(this._findEligibilityFund, 0);
            this.Controls.SetChildIndex(this.labelEligibilityFund, 0);
            this.Controls.SetChildIndex(this._findRegion, 0);
            this.Controls.SetChildIndex(this.labelRegion, 0);
            this.Controls.SetChildIndex(this.labelPayorPlanSet, 0);
            this.Controls.SetChildIndex(this.findPayorPlanSetUid, 0);
            ((System.ComponentModel.ISupportInitialize)(this._findTextAccountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._findTextFundType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._findEligibilityFund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._findRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetUid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
