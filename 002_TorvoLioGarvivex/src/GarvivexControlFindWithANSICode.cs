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
                // Fields are disabled here and enabled again on the next load of a record that is
                // not user defined.
                this.textName.Enabled = false;
                this.textBoxANSICode.Enabled = false;
            }
            else
            {
                this.textName.Enabled = true;
                this.textBoxANSICode.Enabled = true;
            }
        }
    }
}
