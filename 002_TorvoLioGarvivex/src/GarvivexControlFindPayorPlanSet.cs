/*
 * Shows a find list of payor plan sets where two boolean columns are rendered as text. When the
 * control loads, it routes the grid's value lookup through its own GetProperty. That method
 * answers only for AutoAdjust and ChargeAllowed, showing "Yes" for true and a single space for
 * false or database null. Every other column falls back to the default lookup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using Neo.Core;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlFindPayorPlanSet : ControlFindGeneric
    {
        public GarvivexControlFindPayorPlanSet(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            this.SuspendLayout();
            this.Name = "ControlFindPayorPlanSet";
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The hook is set only after the base load has run, so values are not routed through
            // GetProperty before the control loads.
            this.Spread.GetDataObjectValueMethod =  this.GetProperty;

        }

        /// <summary>
        /// The cast throws if the row object is not an IEntityObject. For names other than the two
        /// flags, handled keeps its incoming value and null is returned.
        /// </summary>
        public object GetProperty(object o, string name, string datatype, ref bool handled) 
        {
            IEntityObject pdo = (IEntityObject) o;

            if (name == "AutoAdjust")
            {
                handled = true;
                bool val = false;

                // A database-null flag keeps val false, so a row with no AutoAdjust value shows "
                // ", the same as false.
                if (!pdo.IsDBNullValue("AutoAdjust")) 
                {
                    val = (bool) pdo.GetProperty("AutoAdjust");
                }
							
                if (!val) 
                {
                    return " ";
                }
                else 
                {
                    return "Yes";
                }
            }

            if (name == "ChargeAllowed")
            {
                handled = true;
                bool val = false;

                if (!pdo.IsDBNullValue("ChargeAllowed")) 
                {
                    val = (bool) pdo.GetProperty("ChargeAllowed");
                }
							
                // A true ChargeAllowed gives "Yes" and a false one gives " ", which leaves the
                // cell looking blank.
                if (!val) 
                {
                    return " ";
                }
                else 
                {
                    return "Yes";
                }
            }

            return null;
        }

    }
}
