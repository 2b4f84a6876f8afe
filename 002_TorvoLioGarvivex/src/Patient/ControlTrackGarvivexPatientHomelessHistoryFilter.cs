/*
 * Shows one patient's homeless-history rows in a tracking grid, launched by the static helper as a
 * threaded "FormTracking" form that receives a title, this control's type and the patient uid.
 * LoadData looks up the patient to put a name in front of the form title, then calls Search. Fetch
 * takes the clause from the shared builder, appends a PatientUid filter and queries the
 * homeless-history view through its factory. OnLoad hooks GetProperty into the grid so the
 * Homeless column displays Yes or No.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using Neo.Core;
using Neo.Framework;
using iMedica.Prm.BusinessObject;
using Neo;
using iMedica.Prm.Client.UI.PrmGeneralControls.Misc;
using iMedica.Prm.Client.UtilityLibrary;

namespace TorvoLio.Garvivex.Patient
{
    public class ControlTrackGarvivexPatientHomelessHistoryFilter : ControlTrackingBase
    {
        private Guid _patientUid;
        private Person _patient;

        private IContainer components;

        public ControlTrackGarvivexPatientHomelessHistoryFilter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the uid that both LoadData and AppendFindQualifier use. The parameterless
        /// constructor leaves it as Guid.Empty.
        /// </summary>
        public ControlTrackGarvivexPatientHomelessHistoryFilter(Guid PatientUid)
        {
            this.InitializeComponent();
            _patientUid = PatientUid;
        }

        public static void TrackGarvivexPatientHomelessHistory(PrmForm owner, Guid PatientUid)
        {
            // The three array items are the title, the control type and the patient uid, passed in
            // that order to the threaded form.
            PrmForm.StartThreadedForm("FormTracking", new object[] { "Homeless History", typeof(ControlTrackGarvivexPatientHomelessHistoryFilter), PatientUid });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
           
            this.FindXmlTableName = "GarvivexViewPatientHomelessHistory";
            this.Name = "ControlTrackGarvivexPatientHomelessHistoryFilter";
            this.Size = new System.Drawing.Size(640, 19);

            this.ResumeLayout(false);
        }

        #endregion
         

        public override void InitDOControl(PrmDataObject dataObjectParm)
        {
            base.InitDOControl(dataObjectParm);

            this._neoSpread.OperationMode = FarPoint.Win.Spread.OperationMode.Normal;
            
        }

         
        public override void LoadData()
        {
            base.LoadData();

            PersonFactory personFactory = new PersonFactory(ParentDOForm.ObjectContext);
            _patient = personFactory.FindUnique("PersonUid = {0}", _patientUid);

            // If the patient is found, a name of "Smith" and a title of "Homeless History" give
            // "Smith - Homeless History". If no patient is found, the title becomes "N/A -
            // Homeless History".
            ParentForm.Text = (_patient != null) ? _patient.Name + " - " + ParentForm.Text : "N/A - " + ParentForm.Text;

            Search();
        }


        /// <summary>
        /// Adds the patient filter to a clause that may already hold conditions. The placeholder
        /// index is the current parameter count, so it points to the uid added right after it.
        /// </summary>
        public virtual void AppendFindQualifier(StringBuilder qualifier, System.Collections.ArrayList parameters)
        {
            if (parameters.Count > 0)
                qualifier.Append(" AND ");
            // Example: with two parameters already present, this appends " AND PatientUid = {2}"
            // and the uid becomes parameters[2].
            qualifier.Append("PatientUid = {").Append(parameters.Count).Append("}");
            parameters.Add(this._patientUid);

            return;
        }
      
        public override Neo.Core.IEntityObjectList Fetch()
        {
            ControlFetchClauseBuilder fetchClauseBuilder = new ControlFetchClauseBuilder();
            fetchClauseBuilder.Build(this);

            // Runs after Build so the patient filter is joined to whatever conditions the builder
            // produced.
            this.AppendFindQualifier(fetchClauseBuilder.FetchClauseSb, fetchClauseBuilder.FetchParametersAl);

            // An empty clause returns null and no query is run.
            if (Uty.IsStringEmpty(fetchClauseBuilder.FetchClause))
                return null;

            return new GarvivexViewPatientHomelessHistoryFactory(this.ParentDOForm.ObjectContext).Find(fetchClauseBuilder.FetchClause,
                fetchClauseBuilder.FetchParameters);
        }

        public override IEntityObjectList UpdateFetch(Neo.Core.IEntityObjectList eoList, Neo.Core.IEntityObject eo)
        {
            GarvivexViewPatientHomelessHistoryFactory factory = new GarvivexViewPatientHomelessHistoryFactory(ParentDOForm.ObjectContext);
            factory.Find("PatientUid = {0}", ((GarvivexViewPatientHomelessHistory)eo).PatientUid);
            // Returns the same list it was given.
            return eoList;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Set in OnLoad so the grid sends each cell lookup through GetProperty.
            this.NeoSpread.GetDataObjectValueMethod = new PrmSpreadSingleSheetData.GetDataObjectValueDelegate(this.GetProperty);
        }


        #region GetProperty

        /// <summary>
        /// Only "Homeless" sets handled to true. Any other name returns null and leaves handled as
        /// passed in.
        /// </summary>
        public object GetProperty(object o, string name, string datatype, ref bool handled)
        {
            switch (name)
            {

                case "Homeless":
                    {
                        handled = true;

                        bool _homeless = false;
                        // A DBNull value keeps the default false, so it displays as "No".
                        if (!((IEntityObject)o).IsDBNullValue(name))
                            _homeless = (bool)((IEntityObject)o).GetProperty(name);

                        if (!_homeless)
                            return "No";
                        else
                            return "Yes";

                    }

                default:
                    return null;
            }
        }

        #endregion
    }
}
