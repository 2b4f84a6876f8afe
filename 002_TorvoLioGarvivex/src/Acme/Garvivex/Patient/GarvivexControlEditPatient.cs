/*
 * Extends the base patient editor so its controls read and write the patient's related
 * GarvivexPatient record. LoadData makes sure that record exists, or reloads it, before the base
 * binds the controls. It then sets whether the homeless date and status are required, based on the
 * Homeless checkbox. SaveData queues a homeless history command in the patient's context when any
 * homeless property changed, and only then hands off to the base save.
 */
namespace Acme.Garvivex.Patient
{
    using System;
    using Neo;
    using Neo.Core;
    using Neo.UI;
    using Crownwood.DotNetMagic.Controls;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using iMedica.Prm.BusinessObject;
    using iMedica.Prm.Client.Data;
    using iMedica.Prm.Client.UI.BaseControls;
    using iMedica.Prm.Client.UI.Demographics;
    using Neo.Database;
    using Neo.Database.DataStoreCommand;
    using TorvoLio.Garvivex.Patient;

    /// <summary>
    /// Adds the GARVIVEX tab to the base patient editor. Each of its fields is bound through ColumnName
    /// to a property of the patient's related GarvivexPatient object.
    /// </summary>
    public class GarvivexControlEditPatient : ControlEditPatient
    {
        /// <summary>
        /// Holds the Homeless value as it stood right after base.LoadData bound the controls.
        /// </summary>
        private bool homelessstartstate;
        /// <summary>
        /// Owns the panel, group box and button that InitializeComponent builds with it, and is
        /// released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected Crownwood.DotNetMagic.Controls.TabPage pageGARVIVEX;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelAgricuturalWorkStatus;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findAgriculturalWorkStatus;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelReferralSource;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findReferralSource;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelVeteranStatus;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findVeteranStatus;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel lablelPriorMedical;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findPriorMedical;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelCitizenship;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findCitizenship;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findReferredByPerson;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelReferredByPerson;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxHomeless;
        protected iMedica.Prm.Client.UI.BaseControls.FindDateBox findHomelessEffectiveDate;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelHomelessEffectiveDate;
        protected iMedica.Prm.Client.UI.BaseControls.PrmGroupBox groupBoxHomeless;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelHomelessStatus;
        protected iMedica.Prm.Client.UI.BaseControls.FindTextControl findHomelessStatus;
        protected PrmButton buttonHomelessHistory;
        protected iMedica.Prm.Client.UI.BaseControls.PrmTextBox textBoxHomelessNote;
        protected iMedica.Prm.Client.UI.BaseControls.PrmLabel labelHomelessNote;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxTranslation;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkboxConfidentialVisit;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox prmCheckMailOK;
        private PrmPanel panelGARVIVEX;

        /// <summary>
        /// Each constructor runs the base constructor first, so InitializeComponent finds the
        /// base's tabControl and panels already built.
        /// </summary>
        public GarvivexControlEditPatient()
        {
            InitializeComponent();
        }

        public GarvivexControlEditPatient(Guid patientUid)
            : base(patientUid)
        {
            InitializeComponent();
        }

        public GarvivexControlEditPatient(string name)
            : base(name)
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            // A plain cast, so it throws if DataObject.EO holds anything other than a Patient.
            Patient patient = (Patient)DataObject.EO;

            // Every control on the tab binds to a "GarvivexPatientPatient.*" column, so the related
            // object must exist before base.LoadData binds the controls. A patient without one
            // gets a new object keyed by PersonUid.
            if (patient.GarvivexPatientPatient == null)
            {
                GarvivexPatientFactory f = new GarvivexPatientFactory(patient.Context);
                f.CreateObject(patient.PersonUid);
            }
            else
            {
                // An existing related object is fetched again through the LoadGarvivexPatient
                // query, keyed by the same PersonUid.
                patient.Context.FetchEntityList("LoadGarvivexPatient", "@uid", patient.PersonUid);
            }

            base.LoadData();

            // Read after base.LoadData, so for a new object this is its initial value.
            this.homelessstartstate = patient.GarvivexPatientPatient.Homeless;
            // homeless fields are required only when the homeless checkbox is checked
            checkBoxHomeless_CheckedChanged(null, EventArgs.Empty);
        }

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            GarvivexPatient garvivexPatient = patient.GarvivexPatientPatient;
            // Only these four properties queue a history command here; edits to citizenship,
            // referral source and the other tab fields do not.
            if (garvivexPatient.IsModifiedProperty("Homeless")
                || garvivexPatient.IsModifiedProperty("HomelessEffectiveDate")
                || garvivexPatient.IsModifiedProperty("HomelessStatusUid")
                || garvivexPatient.IsModifiedProperty("HomelessNote"))
            {
                Predicate predicate = new Predicate("GarvivexPatientHomelessHistoryUpdate");
                // The command is added only if no command already queued in the context matches
                // the predicate built from this command name.
                if (!patient.Context.DataStoreCommands.Exists(predicate.Match))
                {
                    DbObjectContextCommand insertCommand = new DbObjectContextCommand("GarvivexPatientHomelessHistoryUpdate");
                    insertCommand.AddParameter("@PatientUid", patient.PersonUid);

                    // These are the current, edited values, so the command carries the state being
                    // saved rather than the state that was loaded.
                    insertCommand.AddParameter("@Homeless", patient.GarvivexPatientPatient.Homeless);
                    insertCommand.AddParameter("@HomelessEffectiveDate", patient.GarvivexPatientPatient.HomelessEffectiveDate);
                    insertCommand.AddParameter("@HomelessStatusUid", patient.GarvivexPatientPatient.HomelessStatusUid);
                    insertCommand.AddParameter("@HomelessNote", patient.GarvivexPatientPatient.HomelessNote);

                    insertCommand.AddParameter("@LastModifiedByUid", PrmApplication.RuntimeContext.CurrentUserGuid);

                    patient.Context.DataStoreCommands.Add(insertCommand);
                }
            }

            // Runs after the command is queued, so the command is already in the context's list
            // when the base save proceeds.
            return base.SaveData(bBypassRequiredCheck);
        }

        /// <summary>
        /// Makes both homeless fields required only when the box is checked: checked sets Required
        /// to true on both, unchecked sets it to false on both. It reads only the checkbox, which
        /// is why LoadData can call it with a null sender.
        /// </summary>
        private void checkBoxHomeless_CheckedChanged(object sender, EventArgs e)
        {
            findHomelessEffectiveDate.Required = checkBoxHomeless.Checked;
            findHomelessStatus.Required = checkBoxHomeless.Checked;
        }

        private void buttonHomelessHistory_Click(object sender, EventArgs e)
        {
            // Opens a modal tracking form built from the history filter control type and this
            // patient's PersonUid, and disposes it once ShowDialog returns.
            using (FormTracking frmHistory = new FormTracking("Homeless History",typeof(ControlTrackGarvivexPatientHomelessHistoryFilter), patient.PersonUid ))
            {
                frmHistory.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and begins initialization on the base controls it touches, and resumes
        /// and ends them at the close. Each SetChildIndex call moves a page to index 0 in turn,
        /// which leaves Basic at 0, Additional at 1 and GARVIVEX at 2. On every bound control,
        /// ColumnName names a GarvivexPatientPatient property, and on each Find control
        /// FindTableName names the list it looks values up in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelGARVIVEX = new PrmPanel(components);
            this.findCitizenship = new FindTextControl();
            this.findReferredByPerson = new FindTextControl();
            this.findVeteranStatus = new FindTextControl();
            this.findPriorMedical = new FindTextControl();
            this.findReferralSource = new FindTextControl();
            this.findAgriculturalWorkStatus = new FindTextControl();
            this.checkBoxTranslation = new PrmCheckBox();
            this.labelReferralSource = new PrmLabel();
            this.textBoxHomelessNote = new PrmTextBox();
            this.checkboxConfidentialVisit = new PrmCheckBox();
            this.findHomelessStatus = new FindTextControl();
            this.groupBoxHomeless = new PrmGroupBox(components);
            this.labelHomelessNote = new PrmLabel();
            this.buttonHomelessHistory = new PrmButton(components);
            this.labelHomelessStatus = new PrmLabel();
            this.checkBoxHomeless = new PrmCheckBox();
            this.labelHomelessEffectiveDate = new PrmLabel();
            this.findHomelessEffectiveDate = new FindDateBox();
            this.labelVeteranStatus = new PrmLabel();
            this.labelReferredByPerson = new PrmLabel();
            this.labelCitizenship = new PrmLabel();
            this.lablelPriorMedical = new PrmLabel();
            this.prmCheckMailOK = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.labelAgricuturalWorkStatus = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.pageGARVIVEX = new Crownwood.DotNetMagic.Controls.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findPatientCondition)).BeginInit();
            this.groupBoxPatientAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findChartAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findDefaultVisitAccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPatientStatus)).BeginInit();
            this.panelPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePatientPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextControlRefSrc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prmTextBoxMotherMaidenName)).BeginInit();
            this.pageGARVIVEX.SuspendLayout();
            this.panelGARVIVEX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findAgriculturalWorkStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findReferralSource)).BeginInit();
            this.groupBoxHomeless.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHomelessNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findHomelessStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findVeteranStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findReferredByPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPriorMedical)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.pageGARVIVEX});
            this.tabControl.Controls.SetChildIndex(this.pageGARVIVEX, 0);
            this.tabControl.Controls.SetChildIndex(this.pageAdditional, 0);
            this.tabControl.Controls.SetChildIndex(this.pageBasic, 0);
            // 
            // pageBasic
            // 
            this.pageBasic.Location = new System.Drawing.Point(0, 23);
            this.pageBasic.Margin = new System.Windows.Forms.Padding(4);
            // 
            // pageAdditional
            // 
            this.pageAdditional.Location = new System.Drawing.Point(0, 23);
            // 
            // panelTop
            // 
            this.panelTop.Margin = new System.Windows.Forms.Padding(2);
            // 
            // groupBoxPatientAccess
            // 
            this.groupBoxPatientAccess.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxPatientAccess.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxPatientAccess.Size = new System.Drawing.Size(666, 109);
            // 
            // _checkBoxeRXHPatientConsent
            // 
            this._checkBoxeRXHPatientConsent.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this._checkBoxeRXHPatientConsent.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            // 
            // _checkboxPatientInactive
            // 
            this._checkboxPatientInactive.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this._checkboxPatientInactive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
            // 
            // prmTextBoxMotherMaidenName
            // 
            this.prmTextBoxMotherMaidenName.MaximumSize = new System.Drawing.Size(25600, 18);
            this.prmTextBoxMotherMaidenName.Padding = new System.Windows.Forms.Padding(3);
            this.prmTextBoxMotherMaidenName.Size = new System.Drawing.Size(164, 18);
            // 
            // pageGARVIVEX
            // 
            this.pageGARVIVEX.BackColor = System.Drawing.Color.White;
            this.pageGARVIVEX.Controls.Add(this.panelGARVIVEX);
            this.pageGARVIVEX.InactiveBackColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.InactiveTextColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.Location = new System.Drawing.Point(1, 24);
            this.pageGARVIVEX.Name = "pageGARVIVEX";
            this.pageGARVIVEX.SelectBackColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.Selected = false;
            this.pageGARVIVEX.SelectTextBackColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.SelectTextColor = System.Drawing.Color.Empty;
            this.pageGARVIVEX.Size = new System.Drawing.Size(891, 709);
            this.pageGARVIVEX.TabIndex = 6;
            this.pageGARVIVEX.Title = "GARVIVEX";
            this.pageGARVIVEX.ToolTip = "GARVIVEX";
            // 
            // panelGARVIVEX
            // 
            this.panelGARVIVEX.AutoScroll = true;
            this.panelGARVIVEX.Controls.Add(this.labelReferralSource);
            this.panelGARVIVEX.Controls.Add(this.prmCheckMailOK);
            this.panelGARVIVEX.Controls.Add(this.findAgriculturalWorkStatus);
            this.panelGARVIVEX.Controls.Add(this.checkboxConfidentialVisit);
            this.panelGARVIVEX.Controls.Add(this.labelAgricuturalWorkStatus);
            this.panelGARVIVEX.Controls.Add(this.checkBoxTranslation);
            this.panelGARVIVEX.Controls.Add(this.findReferralSource);
            this.panelGARVIVEX.Controls.Add(this.groupBoxHomeless);
            this.panelGARVIVEX.Controls.Add(this.findVeteranStatus);
            this.panelGARVIVEX.Controls.Add(this.findReferredByPerson);
            this.panelGARVIVEX.Controls.Add(this.labelVeteranStatus);
            this.panelGARVIVEX.Controls.Add(this.labelReferredByPerson);
            this.panelGARVIVEX.Controls.Add(this.findCitizenship);
            this.panelGARVIVEX.Controls.Add(this.lablelPriorMedical);
            this.panelGARVIVEX.Controls.Add(this.labelCitizenship);
            this.panelGARVIVEX.Controls.Add(this.findPriorMedical);
            this.panelGARVIVEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGARVIVEX.Location = new System.Drawing.Point(0, 0);
            this.panelGARVIVEX.Name = "panelGARVIVEX";
            this.panelGARVIVEX.Size = new System.Drawing.Size(891, 709);
            this.panelGARVIVEX.TabIndex = 49;
            // 
            // findCitizenship
            // 
            this.findCitizenship.BackColor = System.Drawing.Color.White;
            this.findCitizenship.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findCitizenship.ColumnName = "GarvivexPatientPatient.CitizenshipUid";
            this.findCitizenship.ControlContextKey = "GarvivexPatientPatient.CitizenshipUid";
            this.findCitizenship.FindTableName = "GarvivexListCitizenship";
            this.findCitizenship.Label = this.labelCitizenship;
            this.findCitizenship.Location = new System.Drawing.Point(158, 88);
            this.findCitizenship.Name = "findCitizenship";
            this.findCitizenship.Size = new System.Drawing.Size(149, 22);
            this.findCitizenship.TabIndex = 4;
            this.findCitizenship.ToolTipText = "";
            // 
            // findReferredByPerson
            // 
            this.findReferredByPerson.BackColor = System.Drawing.Color.White;
            this.findReferredByPerson.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findReferredByPerson.ColumnName = "GarvivexPatientPatient.ReferredByPersonUid";
            this.findReferredByPerson.ControlContextKey = "GarvivexPatientPatient.ReferredByPersonUid";
            this.findReferredByPerson.FindTableName = "ViewFindPerson";
            this.findReferredByPerson.Label = this.labelReferredByPerson;
            this.findReferredByPerson.Location = new System.Drawing.Point(158, 33);
            this.findReferredByPerson.Name = "findReferredByPerson";
            this.findReferredByPerson.Size = new System.Drawing.Size(149, 23);
            this.findReferredByPerson.TabIndex = 2;
            this.findReferredByPerson.ToolTipText = "";
            // 
            // findVeteranStatus
            // 
            this.findVeteranStatus.BackColor = System.Drawing.Color.White;
            this.findVeteranStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findVeteranStatus.ColumnName = "GarvivexPatientPatient.VeteranStatusUid";
            this.findVeteranStatus.ControlContextKey = "GarvivexPatientPatient.VeteranStatusUid";
            this.findVeteranStatus.FindTableName = "GarvivexListVeteranStatus";
            this.findVeteranStatus.Label = this.labelVeteranStatus;
            this.findVeteranStatus.Location = new System.Drawing.Point(158, 61);
            this.findVeteranStatus.Name = "findVeteranStatus";
            this.findVeteranStatus.Size = new System.Drawing.Size(149, 22);
            this.findVeteranStatus.TabIndex = 3;
            this.findVeteranStatus.ToolTipText = "";
            // 
            // findPriorMedical
            // 
            this.findPriorMedical.BackColor = System.Drawing.Color.White;
            this.findPriorMedical.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findPriorMedical.ColumnName = "GarvivexPatientPatient.PriorMedicalUid";
            this.findPriorMedical.ControlContextKey = "GarvivexPatientPatient.PriorMedicalUid";
            this.findPriorMedical.FindTableName = "GarvivexListPriorMedical";
            this.findPriorMedical.Label = this.lablelPriorMedical;
            this.findPriorMedical.Location = new System.Drawing.Point(158, 115);
            this.findPriorMedical.Name = "findPriorMedical";
            this.findPriorMedical.Size = new System.Drawing.Size(149, 22);
            this.findPriorMedical.TabIndex = 5;
            this.findPriorMedical.ToolTipText = "";
            // 
            // findReferralSource
            // 
            this.findReferralSource.BackColor = System.Drawing.Color.White;
            this.findReferralSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findReferralSource.ColumnName = "GarvivexPatientPatient.ReferralSourceUid";
            this.findReferralSource.ControlContextKey = "GarvivexPatientPatient.ReferralSourceUid";
            this.findReferralSource.FindTableName = "GarvivexListReferralSource";
            this.findReferralSource.Label = this.labelReferralSource;
            this.findReferralSource.Location = new System.Drawing.Point(158, 5);
            this.findReferralSource.Name = "findReferralSource";
            this.findReferralSource.Size = new System.Drawing.Size(149, 23);
            this.findReferralSource.TabIndex = 0;
            this.findReferralSource.ToolTipText = "";
            // 
            // findAgriculturalWorkStatus
            // 
            this.findAgriculturalWorkStatus.BackColor = System.Drawing.Color.White;
            this.findAgriculturalWorkStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findAgriculturalWorkStatus.ColumnName = "GarvivexPatientPatient.AgriculturalWorkStatusUid";
            this.findAgriculturalWorkStatus.ControlContextKey = "GarvivexPatientPatient.AgriculturalWorkStatusUid";
            this.findAgriculturalWorkStatus.FindTableName = "GarvivexListAgriculturalWorkStatus";
            this.findAgriculturalWorkStatus.Label = this.labelAgricuturalWorkStatus;
            this.findAgriculturalWorkStatus.Location = new System.Drawing.Point(158, 145);
            this.findAgriculturalWorkStatus.Name = "findAgriculturalWorkStatus";
            this.findAgriculturalWorkStatus.Size = new System.Drawing.Size(149, 23);
            this.findAgriculturalWorkStatus.TabIndex = 6;
            this.findAgriculturalWorkStatus.ToolTipText = "";
            // 
            // checkBoxTranslation
            // 
            this.checkBoxTranslation.Actions = null;
            this.checkBoxTranslation.AutoSize = true;
            this.checkBoxTranslation.ColumnName = "GarvivexPatientPatient.Translation";
            this.checkBoxTranslation.ControlContextKey = "GarvivexPatientPatient.Translation";
            this.checkBoxTranslation.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkBoxTranslation.Location = new System.Drawing.Point(412, 7);
            this.checkBoxTranslation.Name = "checkBoxTranslation";
            this.checkBoxTranslation.Size = new System.Drawing.Size(118, 17);
            this.checkBoxTranslation.TabIndex = 7;
            this.checkBoxTranslation.Text = "Requires Translator";
            this.checkBoxTranslation.UseVisualStyleBackColor = true;
            // 
            // labelReferralSource
            // 
            this.labelReferralSource.AutoSize = true;
            this.labelReferralSource.Location = new System.Drawing.Point(13, 9);
            this.labelReferralSource.Name = "labelReferralSource";
            this.labelReferralSource.Size = new System.Drawing.Size(81, 13);
            this.labelReferralSource.TabIndex = 1;
            this.labelReferralSource.Text = "Referral Source";
            this.labelReferralSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHomelessNote
            // 
            this.textBoxHomelessNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHomelessNote.ColumnName = "GarvivexPatientPatient.HomelessNote";
            this.textBoxHomelessNote.ControlContextKey = "GarvivexPatientPatient.HomelessNote";
            this.textBoxHomelessNote.Label = this.labelHomelessNote;
            this.textBoxHomelessNote.Location = new System.Drawing.Point(151, 101);
            this.textBoxHomelessNote.Mask = null;
            this.textBoxHomelessNote.MaximumSize = new System.Drawing.Size(32000, 32000);
            this.textBoxHomelessNote.Multiline = true;
            this.textBoxHomelessNote.Name = "textBoxHomelessNote";
            this.textBoxHomelessNote.OnEnterValue = null;
            this.textBoxHomelessNote.Padding = new System.Windows.Forms.Padding(4);
            this.textBoxHomelessNote.SaveWhenModified = true;
            this.textBoxHomelessNote.Size = new System.Drawing.Size(676, 51);
            this.textBoxHomelessNote.TabIndex = 12;
            // 
            // checkboxConfidentialVisit
            // 
            this.checkboxConfidentialVisit.Actions = null;
            this.checkboxConfidentialVisit.AutoSize = true;
            this.checkboxConfidentialVisit.ColumnName = "GarvivexPatientPatient.ConfidentialVisit";
            this.checkboxConfidentialVisit.ControlContextKey = "GarvivexPatientPatient.ConfidentialVisit";
            this.checkboxConfidentialVisit.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkboxConfidentialVisit.Location = new System.Drawing.Point(412, 35);
            this.checkboxConfidentialVisit.Name = "checkboxConfidentialVisit";
            this.checkboxConfidentialVisit.Size = new System.Drawing.Size(136, 17);
            this.checkboxConfidentialVisit.TabIndex = 8;
            this.checkboxConfidentialVisit.Text = "Keep Visits Confidential";
            this.checkboxConfidentialVisit.UseVisualStyleBackColor = true;
            // 
            // findHomelessStatus
            // 
            this.findHomelessStatus.BackColor = System.Drawing.Color.White;
            this.findHomelessStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findHomelessStatus.ColumnName = "GarvivexPatientPatient.HomelessStatusUid";
            this.findHomelessStatus.ControlContextKey = "GarvivexPatientPatient.HomelessStatusUid";
            this.findHomelessStatus.FindTableName = "GarvivexListHomelessStatus";
            this.findHomelessStatus.Label = this.labelHomelessStatus;
            this.findHomelessStatus.Location = new System.Drawing.Point(151, 72);
            this.findHomelessStatus.Name = "findHomelessStatus";
            this.findHomelessStatus.SaveWhenModified = true;
            this.findHomelessStatus.Size = new System.Drawing.Size(151, 22);
            this.findHomelessStatus.TabIndex = 11;
            this.findHomelessStatus.ToolTipText = "";
            // 
            // groupBoxHomeless
            // 
            this.groupBoxHomeless.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxHomeless.Controls.Add(this.textBoxHomelessNote);
            this.groupBoxHomeless.Controls.Add(this.labelHomelessNote);
            this.groupBoxHomeless.Controls.Add(this.buttonHomelessHistory);
            this.groupBoxHomeless.Controls.Add(this.labelHomelessStatus);
            this.groupBoxHomeless.Controls.Add(this.findHomelessStatus);
            this.groupBoxHomeless.Controls.Add(this.checkBoxHomeless);
            this.groupBoxHomeless.Controls.Add(this.labelHomelessEffectiveDate);
            this.groupBoxHomeless.Controls.Add(this.findHomelessEffectiveDate);
            this.groupBoxHomeless.Location = new System.Drawing.Point(7, 188);
            this.groupBoxHomeless.Name = "groupBoxHomeless";
            this.groupBoxHomeless.Size = new System.Drawing.Size(836, 160);
            this.groupBoxHomeless.TabIndex = 47;
            this.groupBoxHomeless.TabStop = false;
            this.groupBoxHomeless.Text = " Homeless Information";
            // 
            // labelHomelessNote
            // 
            this.labelHomelessNote.AutoSize = true;
            this.labelHomelessNote.Location = new System.Drawing.Point(11, 98);
            this.labelHomelessNote.Name = "labelHomelessNote";
            this.labelHomelessNote.Size = new System.Drawing.Size(35, 13);
            this.labelHomelessNote.TabIndex = 16;
            this.labelHomelessNote.Text = "Notes";
            this.labelHomelessNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonHomelessHistory
            // 
            this.buttonHomelessHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonHomelessHistory.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonHomelessHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHomelessHistory.Image = null;
            this.buttonHomelessHistory.Location = new System.Drawing.Point(320, 70);
            this.buttonHomelessHistory.Name = "buttonHomelessHistory";
            this.buttonHomelessHistory.Size = new System.Drawing.Size(60, 22);
            this.buttonHomelessHistory.TabIndex = 12;
            this.buttonHomelessHistory.Text = "History";
            this.buttonHomelessHistory.UseVisualStyleBackColor = true;
            this.buttonHomelessHistory.Click += new System.EventHandler(this.buttonHomelessHistory_Click);
            // 
            // labelHomelessStatus
            // 
            this.labelHomelessStatus.AutoSize = true;
            this.labelHomelessStatus.Location = new System.Drawing.Point(11, 77);
            this.labelHomelessStatus.Name = "labelHomelessStatus";
            this.labelHomelessStatus.Size = new System.Drawing.Size(86, 13);
            this.labelHomelessStatus.TabIndex = 14;
            this.labelHomelessStatus.Text = "Homeless Status";
            this.labelHomelessStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxHomeless
            // 
            this.checkBoxHomeless.Actions = null;
            this.checkBoxHomeless.AutoSize = true;
            this.checkBoxHomeless.ColumnName = "GarvivexPatientPatient.Homeless";
            this.checkBoxHomeless.ControlContextKey = "GarvivexPatientPatient.Homeless";
            this.checkBoxHomeless.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkBoxHomeless.Location = new System.Drawing.Point(16, 22);
            this.checkBoxHomeless.Name = "checkBoxHomeless";
            this.checkBoxHomeless.SaveWhenModified = true;
            this.checkBoxHomeless.Size = new System.Drawing.Size(72, 17);
            this.checkBoxHomeless.TabIndex = 9;
            this.checkBoxHomeless.Text = "Homeless";
            this.checkBoxHomeless.UseVisualStyleBackColor = true;
            this.checkBoxHomeless.CheckedChanged += new System.EventHandler(this.checkBoxHomeless_CheckedChanged);
            // 
            // labelHomelessEffectiveDate
            // 
            this.labelHomelessEffectiveDate.AutoSize = true;
            this.labelHomelessEffectiveDate.Location = new System.Drawing.Point(11, 52);
            this.labelHomelessEffectiveDate.Name = "labelHomelessEffectiveDate";
            this.labelHomelessEffectiveDate.Size = new System.Drawing.Size(75, 13);
            this.labelHomelessEffectiveDate.TabIndex = 12;
            this.labelHomelessEffectiveDate.Text = "Effective Date";
            this.labelHomelessEffectiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // findHomelessEffectiveDate
            // 
            this.findHomelessEffectiveDate.BackColor = System.Drawing.Color.White;
            this.findHomelessEffectiveDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.findHomelessEffectiveDate.ColumnName = "GarvivexPatientPatient.HomelessEffectiveDate";
            this.findHomelessEffectiveDate.ControlContextKey = "GarvivexPatientPatient.HomelessEffectiveDate";
            this.findHomelessEffectiveDate.Label = this.labelHomelessEffectiveDate;
            this.findHomelessEffectiveDate.Location = new System.Drawing.Point(151, 45);
            this.findHomelessEffectiveDate.Margin = new System.Windows.Forms.Padding(8);
            this.findHomelessEffectiveDate.Name = "findHomelessEffectiveDate";
            this.findHomelessEffectiveDate.SaveWhenModified = true;
            this.findHomelessEffectiveDate.Size = new System.Drawing.Size(108, 22);
            this.findHomelessEffectiveDate.TabIndex = 10;
            // 
            // labelVeteranStatus
            // 
            this.labelVeteranStatus.AutoSize = true;
            this.labelVeteranStatus.Location = new System.Drawing.Point(13, 65);
            this.labelVeteranStatus.Name = "labelVeteranStatus";
            this.labelVeteranStatus.Size = new System.Drawing.Size(77, 13);
            this.labelVeteranStatus.TabIndex = 3;
            this.labelVeteranStatus.Text = "Veteran Status";
            this.labelVeteranStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReferredByPerson
            // 
            this.labelReferredByPerson.AutoSize = true;
            this.labelReferredByPerson.Location = new System.Drawing.Point(13, 39);
            this.labelReferredByPerson.Name = "labelReferredByPerson";
            this.labelReferredByPerson.Size = new System.Drawing.Size(63, 13);
            this.labelReferredByPerson.TabIndex = 39;
            this.labelReferredByPerson.Text = "Referred By";
            this.labelReferredByPerson.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCitizenship
            // 
            this.labelCitizenship.AutoSize = true;
            this.labelCitizenship.Location = new System.Drawing.Point(13, 95);
            this.labelCitizenship.Name = "labelCitizenship";
            this.labelCitizenship.Size = new System.Drawing.Size(57, 13);
            this.labelCitizenship.TabIndex = 5;
            this.labelCitizenship.Text = "Citizenship";
            this.labelCitizenship.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lablelPriorMedical
            // 
            this.lablelPriorMedical.AutoSize = true;
            this.lablelPriorMedical.Location = new System.Drawing.Point(13, 121);
            this.lablelPriorMedical.Name = "lablelPriorMedical";
            this.lablelPriorMedical.Size = new System.Drawing.Size(68, 13);
            this.lablelPriorMedical.TabIndex = 7;
            this.lablelPriorMedical.Text = "Prior Medical";
            this.lablelPriorMedical.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prmCheckMailOK
            // 
            this.prmCheckMailOK.Actions = null;
            this.prmCheckMailOK.AutoSize = true;
            this.prmCheckMailOK.ColumnName = "GarvivexPatientPatient.MailOK";
            this.prmCheckMailOK.ControlContextKey = "GarvivexPatientPatient.MailOK";
            this.prmCheckMailOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.prmCheckMailOK.Location = new System.Drawing.Point(412, 61);
            this.prmCheckMailOK.Name = "prmCheckMailOK";
            this.prmCheckMailOK.Size = new System.Drawing.Size(122, 17);
            this.prmCheckMailOK.TabIndex = 48;
            this.prmCheckMailOK.Text = "Ok To Send Mail To";
            this.prmCheckMailOK.UseVisualStyleBackColor = true;
            // 
            // labelAgricuturalWorkStatus
            // 
            this.labelAgricuturalWorkStatus.AutoSize = true;
            this.labelAgricuturalWorkStatus.Location = new System.Drawing.Point(13, 149);
            this.labelAgricuturalWorkStatus.Name = "labelAgricuturalWorkStatus";
            this.labelAgricuturalWorkStatus.Size = new System.Drawing.Size(121, 13);
            this.labelAgricuturalWorkStatus.TabIndex = 9;
            this.labelAgricuturalWorkStatus.Text = "Agricultural Work Status";
            this.labelAgricuturalWorkStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GarvivexControlEditPatient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "GarvivexControlEditPatient";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.findPatientCondition)).EndInit();
            this.groupBoxPatientAccess.ResumeLayout(false);
            this.groupBoxPatientAccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findChartAccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findDefaultVisitAccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPatientStatus)).EndInit();
            this.panelPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picturePatientPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextControlRefSrc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTextControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prmTextBoxMotherMaidenName)).EndInit();
            this.pageGARVIVEX.ResumeLayout(false);
            this.panelGARVIVEX.ResumeLayout(false);
            this.panelGARVIVEX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.findAgriculturalWorkStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findReferralSource)).EndInit();
            this.groupBoxHomeless.ResumeLayout(false);
            this.groupBoxHomeless.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHomelessNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findHomelessStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findVeteranStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findReferredByPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPriorMedical)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
