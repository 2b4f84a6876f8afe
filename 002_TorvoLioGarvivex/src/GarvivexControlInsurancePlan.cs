/*
 * Adds a GARVIVEX tab to the base insurance plan editor, with checkboxes and find controls bound
 * to columns of the plan's GarvivexInsurancePlanInsurancePlan record. InitDOControl loads or
 * creates that record before base binding, so the controls have a row to read and write. LoadData
 * and the CheckedChanged handlers enforce two rules on screen. File Claims can be used only while
 * Sliding Fee Carrier is checked, and it is cleared otherwise. Checking Medicare Advantage forces
 * Insured Always Same As Patient on.
 */
namespace TorvoLio.Garvivex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Crownwood.DotNetMagic.Controls;
    using iMedica.Prm.BusinessObject;
    using iMedica.Prm.Client.Data;
    using iMedica.Prm.Client.UI.BaseControls;
    using iMedica.Prm.Client.UI.PrmControl;
    using Neo;
    using Neo.Core;
    using Neo.Core.Proxy;

    /// <summary>
    /// Insurance plan control with the GARVIVEX settings tab.
    /// </summary>
    public class GarvivexControlInsurancePlan : ControlInsurancePlan
    {
        #region IPRMControlables Members

        /// <summary>
        /// Some initial Dataobject things are done here.
        /// </summary>
        /// <param name="dataObjectParm"></param>
        public override void InitDOControl(PrmDataObject dataObjectParm)
        {
            // The cast throws if the data object's EO is not an InsurancePlan, so this control
            // only handles plan objects.
            var eo = (InsurancePlan)dataObjectParm.EO;

            // Reloads the GARVIVEX record by plan uid before base binding, so the checkboxes bound to
            // GarvivexInsurancePlanInsurancePlan columns read stored values.
            eo.Context.FetchEntityList("LoadGarvivexInsurancePlan", new object[] { "@InsurancePlanUid", eo.InsurancePlanUid });

            // Creates the GARVIVEX settings record only when the plan has none, so every plan has a row
            // for the GARVIVEX tab's bound columns before the base control binds.
            if (eo.GarvivexInsurancePlanInsurancePlan == null)
            {
                new GarvivexInsurancePlanFactory(eo.Context).CreateObject(eo.InsurancePlanUid);
            }

            // Base initialization runs last, after the GARVIVEX record exists and is loaded.
            base.InitDOControl(dataObjectParm);
        }

        public override void LoadData()
        {
            // The base load fills the bound controls first, so the rules below act on stored
            // values. For example, a saved plan with Sliding Fee Carrier off but File Claims on
            // shows File Claims disabled and cleared.
            base.LoadData();

            if (checkBoxSFCarrier.Checked)
            {
                checkBoxSFFileClaims.Enabled = true;
            }
            else
            {
                checkBoxSFFileClaims.Enabled = false;
                // Checked is set only when the box is on, so an already clear box is not touched.
                if (checkBoxSFFileClaims.Checked)
                {
                    checkBoxSFFileClaims.Checked = false;
                }
            }

            // If MBAdvantage is checked, then Patient is always insured.
            if (checkBoxMBAdvantageInsCarrier.Checked && !checkBoxInsuredAlwaysSameAsPatient.Checked) { checkBoxInsuredAlwaysSameAsPatient.Checked = true; }
        }



        protected PrmCheckBox checkBoxSecondary_BypassPrimaryFiling;
        protected PrmLabel lblSecondary;
        protected PrmCheckBox checkBoxMBAdvantageInsCarrier;
        protected PrmCheckBox checkBoxMngCareInsCarrier;
        protected PrmCheckBox checkBoxCPSPInsCarrier;
        protected FindTextControl findApprovalSetting;
        protected PrmLabel lblApprovalSettings;
        protected PrmCheckBox checkBoxOMAPInsCarrier;
        protected PrmCheckBox checkBoxInsuredAlwaysSameAsPatient;
        protected PrmCheckBox checkBoxAutoAdjustVisits;
        protected PrmCheckBox checkBoxFQHCCarrier;
        protected PrmCheckBox checkBoxSFFileClaims;
        protected PrmCheckBox checkBoxSFCarrier;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageGarvivexSettings;
        protected PrmLabel lblForLater;
        protected FindTextControl findBenefitSet;
        protected PrmLabel lblBenefitSet;



        #endregion

        /// <summary>
        /// The base constructor runs before this body, so prmTabControl1 and _textExternalID
        /// already exist when InitializeComponent adds the GARVIVEX page to them.
        /// </summary>
        public GarvivexControlInsurancePlan()
        {
            InitializeComponent();
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.tabPageGarvivexSettings = new Crownwood.DotNetMagic.Controls.TabPage();
            this.lblForLater = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.findBenefitSet = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.lblBenefitSet = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.checkBoxSecondary_BypassPrimaryFiling = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.lblSecondary = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.checkBoxMBAdvantageInsCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxMngCareInsCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxCPSPInsCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.findApprovalSetting = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.lblApprovalSettings = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.checkBoxOMAPInsCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxInsuredAlwaysSameAsPatient = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxAutoAdjustVisits = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxFQHCCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxSFFileClaims = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkBoxSFCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.prmTabControl1)).BeginInit();
            this.prmTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            this.tabPageGarvivexSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findBenefitSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findApprovalSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // prmTabControl1
            // 
            this.prmTabControl1.SelectedIndex = 0;
            this.prmTabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPageGarvivexSettings});
            this.prmTabControl1.Controls.SetChildIndex(this.tabPageGarvivexSettings, 0);
            // 
            // tabPageGarvivexSettings
            // 
            this.tabPageGarvivexSettings.Controls.Add(this.lblForLater);
            this.tabPageGarvivexSettings.Controls.Add(this.findBenefitSet);
            this.tabPageGarvivexSettings.Controls.Add(this.lblBenefitSet);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxSecondary_BypassPrimaryFiling);
            this.tabPageGarvivexSettings.Controls.Add(this.lblSecondary);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxMBAdvantageInsCarrier);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxMngCareInsCarrier);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxCPSPInsCarrier);
            this.tabPageGarvivexSettings.Controls.Add(this.findApprovalSetting);
            this.tabPageGarvivexSettings.Controls.Add(this.lblApprovalSettings);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxOMAPInsCarrier);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxInsuredAlwaysSameAsPatient);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxAutoAdjustVisits);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxFQHCCarrier);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxSFFileClaims);
            this.tabPageGarvivexSettings.Controls.Add(this.checkBoxSFCarrier);
            this.tabPageGarvivexSettings.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.Location = new System.Drawing.Point(1, 24);
            this.tabPageGarvivexSettings.Name = "tabPageGarvivexSettings";
            this.tabPageGarvivexSettings.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageGarvivexSettings.Size = new System.Drawing.Size(548, 556);
            this.tabPageGarvivexSettings.TabIndex = 7;
            this.tabPageGarvivexSettings.Title = "GARVIVEX";
            this.tabPageGarvivexSettings.ToolTip = "";
            // 
            // lblForLater
            // 
            this.lblForLater.Enabled = false;
            this.lblForLater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblForLater.Location = new System.Drawing.Point(55, 325);
            this.lblForLater.Name = "lblForLater";
            this.lblForLater.Size = new System.Drawing.Size(101, 20);
            this.lblForLater.TabIndex = 40;
            this.lblForLater.Text = "For Later";
            this.lblForLater.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblForLater.Visible = false;
            // 
            // findBenefitSet
            // 
            this.findBenefitSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findBenefitSet.BackColor = System.Drawing.SystemColors.Control;
            this.findBenefitSet.ColumnName = "GarvivexInsurancePlanInsurancePlan.BenefitSetUid";
            this.findBenefitSet.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.BenefitSetUid";
            this.findBenefitSet.DisplayOrderColumn = null;
            this.findBenefitSet.Enabled = false;
            this.findBenefitSet.FindTableName = "GarvivexListBenefitSet";
            this.findBenefitSet.Label = this.lblBenefitSet;
            this.findBenefitSet.Location = new System.Drawing.Point(158, 349);
            this.findBenefitSet.Name = "findBenefitSet";
            this.findBenefitSet.NameColumnName = "GarvivexInsuranceCarrierCorporation.BenefitSet.Name";
            this.findBenefitSet.Size = new System.Drawing.Size(471, 24);
            this.findBenefitSet.TabIndex = 38;
            this.findBenefitSet.Visible = false;
            // 
            // lblBenefitSet
            // 
            this.lblBenefitSet.Enabled = false;
            this.lblBenefitSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBenefitSet.Location = new System.Drawing.Point(42, 349);
            this.lblBenefitSet.Name = "lblBenefitSet";
            this.lblBenefitSet.Size = new System.Drawing.Size(114, 20);
            this.lblBenefitSet.TabIndex = 39;
            this.lblBenefitSet.Text = "Benefit Set for Claims";
            this.lblBenefitSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBenefitSet.Visible = false;
            // 
            // checkBoxSecondary_BypassPrimaryFiling
            // 
            this.checkBoxSecondary_BypassPrimaryFiling.AutoSize = true;
            this.checkBoxSecondary_BypassPrimaryFiling.ColumnName = "GarvivexInsurancePlanInsurancePlan.Secondary_BypassPrimaryFiling";
            this.checkBoxSecondary_BypassPrimaryFiling.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.Secondary_BypassPrimaryFiling";
            this.checkBoxSecondary_BypassPrimaryFiling.Location = new System.Drawing.Point(13, 231);
            this.checkBoxSecondary_BypassPrimaryFiling.Name = "checkBoxSecondary_BypassPrimaryFiling";
            this.checkBoxSecondary_BypassPrimaryFiling.Size = new System.Drawing.Size(213, 18);
            this.checkBoxSecondary_BypassPrimaryFiling.TabIndex = 36;
            this.checkBoxSecondary_BypassPrimaryFiling.Text = "Bypass Primary Filing on Medicare etc.";
            this.checkBoxSecondary_BypassPrimaryFiling.UseVisualStyleBackColor = true;
            // 
            // lblSecondary
            // 
            this.lblSecondary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondary.Location = new System.Drawing.Point(13, 197);
            this.lblSecondary.Name = "lblSecondary";
            this.lblSecondary.Size = new System.Drawing.Size(66, 20);
            this.lblSecondary.TabIndex = 37;
            this.lblSecondary.Text = "Secondary";
            this.lblSecondary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxMBAdvantageInsCarrier
            // 
            this.checkBoxMBAdvantageInsCarrier.AutoSize = true;
            this.checkBoxMBAdvantageInsCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.MBAdvantageInsCarrier";
            this.checkBoxMBAdvantageInsCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.MBAdvantageInsCarrier";
            this.checkBoxMBAdvantageInsCarrier.Location = new System.Drawing.Point(13, 126);
            this.checkBoxMBAdvantageInsCarrier.Name = "checkBoxMBAdvantageInsCarrier";
            this.checkBoxMBAdvantageInsCarrier.Size = new System.Drawing.Size(241, 18);
            this.checkBoxMBAdvantageInsCarrier.TabIndex = 33;
            this.checkBoxMBAdvantageInsCarrier.Text = "Medicare Advantage Carrier (File As Primary)";
            this.checkBoxMBAdvantageInsCarrier.UseVisualStyleBackColor = true;
            this.checkBoxMBAdvantageInsCarrier.CheckedChanged += new System.EventHandler(this.checkBoxMBAdvantageInsCarrier_CheckedChanged);
            // 
            // checkBoxMngCareInsCarrier
            // 
            this.checkBoxMngCareInsCarrier.AutoSize = true;
            this.checkBoxMngCareInsCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.MngCareInsCarrier";
            this.checkBoxMngCareInsCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.MngCareInsCarrier";
            this.checkBoxMngCareInsCarrier.Enabled = false;
            this.checkBoxMngCareInsCarrier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMngCareInsCarrier.Location = new System.Drawing.Point(302, 76);
            this.checkBoxMngCareInsCarrier.Name = "checkBoxMngCareInsCarrier";
            this.checkBoxMngCareInsCarrier.Size = new System.Drawing.Size(227, 18);
            this.checkBoxMngCareInsCarrier.TabIndex = 32;
            this.checkBoxMngCareInsCarrier.Text = "Managed Care Primary Carrier Processing";
            this.checkBoxMngCareInsCarrier.UseVisualStyleBackColor = true;
            this.checkBoxMngCareInsCarrier.Visible = false;
            this.checkBoxMngCareInsCarrier.CheckedChanged += new System.EventHandler(this.checkBoxMngCareInsCarrier_CheckedChanged);
            // 
            // checkBoxCPSPInsCarrier
            // 
            this.checkBoxCPSPInsCarrier.AutoSize = true;
            this.checkBoxCPSPInsCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.CPSPInsCarrier";
            this.checkBoxCPSPInsCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.CPSPInsCarrier";
            this.checkBoxCPSPInsCarrier.Enabled = false;
            this.checkBoxCPSPInsCarrier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCPSPInsCarrier.Location = new System.Drawing.Point(302, 52);
            this.checkBoxCPSPInsCarrier.Name = "checkBoxCPSPInsCarrier";
            this.checkBoxCPSPInsCarrier.Size = new System.Drawing.Size(93, 18);
            this.checkBoxCPSPInsCarrier.TabIndex = 31;
            this.checkBoxCPSPInsCarrier.Text = "CPSP Carrier";
            this.checkBoxCPSPInsCarrier.UseVisualStyleBackColor = true;
            this.checkBoxCPSPInsCarrier.Visible = false;
            this.checkBoxCPSPInsCarrier.CheckedChanged += new System.EventHandler(this.checkBoxCPSPInsCarrier_CheckedChanged);
            // 
            // findApprovalSetting
            // 
            this.findApprovalSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findApprovalSetting.BackColor = System.Drawing.SystemColors.Control;
            this.findApprovalSetting.ColumnName = "GarvivexInsurancePlanInsurancePlan.ApprovalSettingUid";
            this.findApprovalSetting.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.ApprovalSettingUid";
            this.findApprovalSetting.DisplayOrderColumn = null;
            this.findApprovalSetting.FindTableName = "GarvivexListApprovalSetting";
            this.findApprovalSetting.Label = this.lblApprovalSettings;
            this.findApprovalSetting.Location = new System.Drawing.Point(88, 150);
            this.findApprovalSetting.Name = "findApprovalSetting";
            this.findApprovalSetting.NameColumnName = "GarvivexInsurancePlanInsurancePlan.ApprovalSetting.Name";
            this.findApprovalSetting.Size = new System.Drawing.Size(471, 24);
            this.findApprovalSetting.TabIndex = 34;
            // 
            // lblApprovalSettings
            // 
            this.lblApprovalSettings.Location = new System.Drawing.Point(11, 150);
            this.lblApprovalSettings.Name = "lblApprovalSettings";
            this.lblApprovalSettings.Size = new System.Drawing.Size(75, 20);
            this.lblApprovalSettings.TabIndex = 35;
            this.lblApprovalSettings.Text = "GARVIVEX Settings";
            this.lblApprovalSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxOMAPInsCarrier
            // 
            this.checkBoxOMAPInsCarrier.AutoSize = true;
            this.checkBoxOMAPInsCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.OMAPInsCarrier";
            this.checkBoxOMAPInsCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.OMAPInsCarrier";
            this.checkBoxOMAPInsCarrier.Enabled = false;
            this.checkBoxOMAPInsCarrier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxOMAPInsCarrier.Location = new System.Drawing.Point(302, 26);
            this.checkBoxOMAPInsCarrier.Name = "checkBoxOMAPInsCarrier";
            this.checkBoxOMAPInsCarrier.Size = new System.Drawing.Size(227, 18);
            this.checkBoxOMAPInsCarrier.TabIndex = 30;
            this.checkBoxOMAPInsCarrier.Text = "Multiple Same Day Encounter Processing";
            this.checkBoxOMAPInsCarrier.UseVisualStyleBackColor = true;
            this.checkBoxOMAPInsCarrier.Visible = false;
            // 
            // checkBoxInsuredAlwaysSameAsPatient
            // 
            this.checkBoxInsuredAlwaysSameAsPatient.AutoSize = true;
            this.checkBoxInsuredAlwaysSameAsPatient.ColumnName = "GarvivexInsurancePlanInsurancePlan.InsuredAlwaysSameAsPatient";
            this.checkBoxInsuredAlwaysSameAsPatient.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.InsuredAlwaysSameAsPatient";
            this.checkBoxInsuredAlwaysSameAsPatient.Location = new System.Drawing.Point(13, 101);
            this.checkBoxInsuredAlwaysSameAsPatient.Name = "checkBoxInsuredAlwaysSameAsPatient";
            this.checkBoxInsuredAlwaysSameAsPatient.Size = new System.Drawing.Size(184, 18);
            this.checkBoxInsuredAlwaysSameAsPatient.TabIndex = 29;
            this.checkBoxInsuredAlwaysSameAsPatient.Text = "Insured Always Same As Patient";
            this.checkBoxInsuredAlwaysSameAsPatient.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoAdjustVisits
            // 
            this.checkBoxAutoAdjustVisits.AutoSize = true;
            this.checkBoxAutoAdjustVisits.ColumnName = "GarvivexInsurancePlanInsurancePlan.AutoAdjustVisits";
            this.checkBoxAutoAdjustVisits.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.AutoAdjustVisits";
            this.checkBoxAutoAdjustVisits.Location = new System.Drawing.Point(13, 76);
            this.checkBoxAutoAdjustVisits.Name = "checkBoxAutoAdjustVisits";
            this.checkBoxAutoAdjustVisits.Size = new System.Drawing.Size(113, 18);
            this.checkBoxAutoAdjustVisits.TabIndex = 28;
            this.checkBoxAutoAdjustVisits.Text = "Auto Adjust Visits";
            this.checkBoxAutoAdjustVisits.UseVisualStyleBackColor = true;
            // 
            // checkBoxFQHCCarrier
            // 
            this.checkBoxFQHCCarrier.AutoSize = true;
            this.checkBoxFQHCCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.FQHCCarrier";
            this.checkBoxFQHCCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.FQHCCarrier";
            this.checkBoxFQHCCarrier.Location = new System.Drawing.Point(13, 26);
            this.checkBoxFQHCCarrier.Name = "checkBoxFQHCCarrier";
            this.checkBoxFQHCCarrier.Size = new System.Drawing.Size(186, 18);
            this.checkBoxFQHCCarrier.TabIndex = 25;
            this.checkBoxFQHCCarrier.Text = "Federally Qualified Health Center";
            this.checkBoxFQHCCarrier.UseVisualStyleBackColor = true;
            // 
            // checkBoxSFFileClaims
            // 
            this.checkBoxSFFileClaims.AutoSize = true;
            this.checkBoxSFFileClaims.ColumnName = "GarvivexInsurancePlanInsurancePlan.SFFileClaims";
            this.checkBoxSFFileClaims.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.SFFileClaims";
            this.checkBoxSFFileClaims.Location = new System.Drawing.Point(154, 51);
            this.checkBoxSFFileClaims.Name = "checkBoxSFFileClaims";
            this.checkBoxSFFileClaims.Size = new System.Drawing.Size(81, 18);
            this.checkBoxSFFileClaims.TabIndex = 27;
            this.checkBoxSFFileClaims.Text = "File Claims";
            this.checkBoxSFFileClaims.UseVisualStyleBackColor = true;
            // 
            // checkBoxSFCarrier
            // 
            this.checkBoxSFCarrier.AutoSize = true;
            this.checkBoxSFCarrier.ColumnName = "GarvivexInsurancePlanInsurancePlan.SFCarrier";
            this.checkBoxSFCarrier.ControlContextKey = "GarvivexInsurancePlanInsurancePlan.SFCarrier";
            this.checkBoxSFCarrier.Location = new System.Drawing.Point(13, 51);
            this.checkBoxSFCarrier.Name = "checkBoxSFCarrier";
            this.checkBoxSFCarrier.Size = new System.Drawing.Size(117, 18);
            this.checkBoxSFCarrier.TabIndex = 26;
            this.checkBoxSFCarrier.Text = "Sliding Fee Carrier";
            this.checkBoxSFCarrier.UseVisualStyleBackColor = true;
            this.checkBoxSFCarrier.CheckedChanged += new System.EventHandler(this.checkBoxSFCarrier_CheckedChanged);
            // 
            // GarvivexControlInsurancePlan
            // 
            this.Name = "GarvivexControlInsurancePlan";
            ((System.ComponentModel.ISupportInitialize)(this.prmTabControl1)).EndInit();
            this.prmTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            this.tabPageGarvivexSettings.ResumeLayout(false);
            this.tabPageGarvivexSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findBenefitSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findApprovalSetting)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Applies the same sliding-fee rule as LoadData while the user edits. The early return
        /// means enabling File Claims leaves its checked state as it was.
        /// </summary>
        private void checkBoxSFCarrier_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxSFCarrier.Checked)
            {
                checkBoxSFFileClaims.Enabled = true;
                return;
            }

            checkBoxSFFileClaims.Enabled = false;
            if (checkBoxSFFileClaims.Checked)
            {
                checkBoxSFFileClaims.Checked = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Select the first tab so this will always be able to focus on the find (not the tab that may have been last focused when saved).
            this.prmTabControl1.SelectedIndex = 0;
            // The index is set before the base load runs, so anything handling Load sees the first
            // tab selected.
            base.OnLoad(e);
        }

        private void checkBoxMngCareInsCarrier_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxCPSPInsCarrier_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This only turns the box on. Unchecking Medicare Advantage leaves Insured Always Same As
        /// Patient as it is.
        /// </summary>
        private void checkBoxMBAdvantageInsCarrier_CheckedChanged(object sender, EventArgs e)
        {
            // If MBAdvantage is checked, then Patient is always insured.
            if (checkBoxMBAdvantageInsCarrier.Checked && !checkBoxInsuredAlwaysSameAsPatient.Checked) { checkBoxInsuredAlwaysSameAsPatient.Checked = true; }
        }
    }
}
