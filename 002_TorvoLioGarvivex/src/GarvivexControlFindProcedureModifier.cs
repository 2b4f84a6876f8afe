/*
 * Extends the procedure modifier find control with a multi-select modifier type lookup and moved
 * checkboxes, both set up by InitializeComponent in each constructor.
 */
using System.Windows.Forms;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;

namespace TorvoLio.Garvivex
{
    public partial class GarvivexControlFindProcedureModifier : ControlFindProcedureModifier
    {
        public GarvivexControlFindProcedureModifier()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor receives findDBAccess and runs before InitializeComponent, which
        /// then repositions inherited checkboxes.
        /// </summary>
        public GarvivexControlFindProcedureModifier(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            InitializeComponent();
        }
    }
}
