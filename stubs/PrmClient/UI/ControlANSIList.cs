// Stand-in for the host client's ANSI-code list screens (iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlANSIList
// and …Find.ControlFindANSI): the generic list screen with the entry's ANSI code, and the generic find screen.
using System.Drawing;
using iMedica.Prm.Client.UI.BaseControls;

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Edit
{
    public class ControlANSIList : ControlGenericList
    {
        protected PrmLabel _labelANSI = new PrmLabel { Name = "_labelANSI", Text = "ANSI", Location = new Point(170, 8), AutoSize = true };
        protected PrmTextBox _textBoxANSI = new PrmTextBox { Name = "_textBoxANSI", ColumnName = "ANSICode", Location = new Point(210, 6), Size = new Size(60, 20) };

        public ControlANSIList()
        {
            _textBoxANSI.Label = _labelANSI;
            _textExternalID.Size = new Size(100, 20);
            Controls.AddRange(new System.Windows.Forms.Control[] { _labelANSI, _textBoxANSI });
        }
    }
}

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Find
{
    public class ControlFindANSI : ControlFindGeneric
    {
        /// <summary>A find screen with nothing to search yet: no context, no table.</summary>
        public ControlFindANSI() : base(new FindDBAccess(null, null)) { }

        public ControlFindANSI(FindDBAccess findDBAccess) : base(findDBAccess) { }
    }
}
