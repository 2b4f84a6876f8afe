// Stand-in for the host client's responsible party, patient and account period editors, with the controls that the
// add-in's screens lay out again or add tabs beside, under the host's names. Their own fields are not bound here.
using System;
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using DnmTabControl = Crownwood.DotNetMagic.Controls.TabControl;
using DnmTabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Edit
{
    public class ControlAccountResponsibleParty : PrmDOUserControl
    {
        protected AccountResponsibleParty _accountResponsibleParty;
        protected DnmTabControl _tabControl = new DnmTabControl { Name = "_tabControl", Dock = DockStyle.Fill };
        protected PrmTextBox textExternalID = new PrmTextBox { Name = "textExternalID", Location = new Point(100, 8) };
        protected PrmCheckBox _checkBoxInactive = new PrmCheckBox { Name = "_checkBoxInactive", Text = "Inactive", Location = new Point(8, 36) };

        public ControlAccountResponsibleParty()
        {
            DnmTabPage general = new DnmTabPage { Title = "General" };
            general.Controls.Add(new PrmLabel { Text = "ID", Location = new Point(8, 10), AutoSize = true });
            general.Controls.Add(textExternalID);
            general.Controls.Add(_checkBoxInactive);
            _tabControl.TabPages.Add(general);
            Controls.Add(_tabControl);
        }

        public override void InitDOControl(PrmDataObject dataObject)
        {
            base.InitDOControl(dataObject);
            _accountResponsibleParty = (AccountResponsibleParty)dataObject.EO;
        }
    }
}

namespace iMedica.Prm.Client.UI.Demographics
{
    public class ControlEditPatient : PrmDOUserControl
    {
        protected Patient patient;
        protected DnmTabControl tabControl = new DnmTabControl { Name = "tabControl", Dock = DockStyle.Fill };
        protected DnmTabPage pageBasic = new DnmTabPage { Name = "pageBasic", Title = "Basic" };
        protected DnmTabPage pageAdditional = new DnmTabPage { Name = "pageAdditional", Title = "Additional" };
        protected PrmPanel panelTop = new PrmPanel { Name = "panelTop", Dock = DockStyle.Top, Height = 120 };
        protected PrmGroupBox groupBoxPatientAccess = new PrmGroupBox { Name = "groupBoxPatientAccess", Text = "Patient Access", Location = new Point(4, 4) };
        protected FindTextControl findPatientCondition = new FindTextControl { Name = "findPatientCondition", Location = new Point(8, 20) };
        protected FindTextControl findChartAccess = new FindTextControl { Name = "findChartAccess", Location = new Point(8, 48) };
        protected FindTextControl findDefaultVisitAccess = new FindTextControl { Name = "findDefaultVisitAccess", Location = new Point(8, 76) };
        protected FindTextControl findPatientStatus = new FindTextControl { Name = "findPatientStatus", Location = new Point(240, 20) };
        protected PrmCheckBox _checkBoxeRXHPatientConsent = new PrmCheckBox { Name = "_checkBoxeRXHPatientConsent", Text = "eRx History Consent", Location = new Point(240, 48), AutoSize = true };
        protected PrmCheckBox _checkboxPatientInactive = new PrmCheckBox { Name = "_checkboxPatientInactive", Text = "Inactive", Location = new Point(240, 76), AutoSize = true };
        protected PrmPanel panelPhoto = new PrmPanel { Name = "panelPhoto", Dock = DockStyle.Right, Width = 110 };
        protected PictureBox picturePatientPhoto = new PictureBox { Name = "picturePatientPhoto", Dock = DockStyle.Fill };
        protected FindTextControl findTextControlRefSrc = new FindTextControl { Name = "findTextControlRefSrc", Location = new Point(8, 8) };
        protected FindTextControl findTextControl1 = new FindTextControl { Name = "findTextControl1", Location = new Point(8, 36) };
        protected PrmTextBox prmTextBoxMotherMaidenName = new PrmTextBox { Name = "prmTextBoxMotherMaidenName", Location = new Point(8, 64) };

        public ControlEditPatient()
        {
            groupBoxPatientAccess.Controls.AddRange(new Control[] { findPatientCondition, findChartAccess, findDefaultVisitAccess, findPatientStatus, _checkBoxeRXHPatientConsent, _checkboxPatientInactive });
            panelPhoto.Controls.Add(picturePatientPhoto);
            panelTop.Controls.AddRange(new Control[] { groupBoxPatientAccess, panelPhoto });
            pageBasic.Controls.AddRange(new Control[] { findTextControlRefSrc, findTextControl1, prmTextBoxMotherMaidenName });
            tabControl.TabPages.AddRange(new[] { pageBasic, pageAdditional });
            Controls.Add(tabControl);
            Controls.Add(panelTop);
            Size = new Size(900, 600);
        }

        /// <summary>The host's editor opened on a patient; here the data object given to InitDOControl names the patient.</summary>
        public ControlEditPatient(Guid patientUid) : this() { }

        public ControlEditPatient(string name) : this() { Name = name; }

        public override void InitDOControl(PrmDataObject dataObject)
        {
            base.InitDOControl(dataObject);
            patient = (Patient)dataObject.EO;
        }
    }
}

namespace iMedica.Prm.Client.UI.Account
{
    public class ControlAccountPeriod : PrmDOUserControl
    {
        protected FindDateBox _findDateEffective = new FindDateBox { Name = "_findDateEffective" };
        protected PrmLabel _labelExpirationDate = new PrmLabel { Name = "_labelExpirationDate", Text = "Expiration Date", AutoSize = true };
        protected FindDateBox _findDateExpiration = new FindDateBox { Name = "_findDateExpiration" };
        protected PrmLabel labelAccountType = new PrmLabel { Name = "labelAccountType", Text = "Account Type", AutoSize = true };
        protected FindTextControl _findTextAccountType = new FindTextControl { Name = "_findTextAccountType" };
        protected PrmLabel labelFundType = new PrmLabel { Name = "labelFundType", Text = "Fund Type", AutoSize = true };
        protected FindTextControl _findTextFundType = new FindTextControl { Name = "_findTextFundType" };
        protected PrmLabel labelEligibilityFund = new PrmLabel { Name = "labelEligibilityFund", Text = "Eligibility Fund", AutoSize = true };
        protected FindTextControl _findEligibilityFund = new FindTextControl { Name = "_findEligibilityFund" };
        protected PrmLabel labelRegion = new PrmLabel { Name = "labelRegion", Text = "Region", AutoSize = true };
        protected FindTextControl _findRegion = new FindTextControl { Name = "_findRegion" };

        public ControlAccountPeriod()
        {
            Controls.AddRange(new Control[] { new PrmLabel { Text = "Effective Date", Location = new Point(3, 5), AutoSize = true }, _findDateEffective, _labelExpirationDate,
                _findDateExpiration, labelAccountType, _findTextAccountType, labelFundType, _findTextFundType, labelEligibilityFund, _findEligibilityFund, labelRegion, _findRegion });
        }

        public override void InitDOControl(PrmDataObject dataObject) => InitDOControl(dataObject, true);

        public virtual void InitDOControl(PrmDataObject dataObject, bool bRecurse) => base.InitDOControl(dataObject);
    }
}
