using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;

namespace TorvoLio.Garvivex
{
    public partial class GarvivexControlFindWithANSICode : ControlFindGeneric
    {
        /// <summary>
        /// Creator
        /// </summary>
        public GarvivexControlFindWithANSICode(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            InitializeComponent();
        }

        public override void LoadData()
        {
            // Base load runs first so checkUserDefined reflects the loaded record before the lock
            // below reads it.
            base.LoadData();

            // For user defined records, the name and ANSI code cannot be changed
            if (checkUserDefined.Checked)
            {
                // Fields are only disabled here, never re-enabled, so a later non-user-defined
                // load keeps them locked.
                this.textName.Enabled = false;
                this.textBoxANSICode.Enabled = false;
            }
        }
    }
}
