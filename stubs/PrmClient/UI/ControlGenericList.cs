// Stand-in for the host client's generic list screen (iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlGenericList):
// ID, Name, Notes, Inactive and User Defined of a list entry, bound to ExternalID, Name, Notes, Inactive and UserDefined.
using System.Drawing;
using iMedica.Prm.Client.UI.BaseControls;

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Edit
{
    public class ControlGenericList : PrmDOUserControl
    {
        protected PrmLabel _labelID = new PrmLabel { Name = "_labelID", Text = "ID", Location = new Point(3, 8), AutoSize = true };
        protected PrmTextBox _textExternalID = new PrmTextBox { Name = "_textExternalID", ColumnName = "ExternalID", Location = new Point(44, 6), Size = new Size(120, 20) };
        protected PrmLabel _labelName = new PrmLabel { Name = "_labelName", Text = "Name", Location = new Point(3, 38), AutoSize = true };
        protected PrmTextBox _textBoxName = new PrmTextBox { Name = "_textBoxName", ColumnName = "Name", Required = true, Location = new Point(44, 36), Size = new Size(284, 20) };
        protected PrmLabel _labelNotes = new PrmLabel { Name = "_labelNotes", Text = "Notes", Location = new Point(3, 104), AutoSize = true };
        protected PrmNote _textBoxNotes = new PrmNote { Name = "_textBoxNotes", ColumnName = "Notes", Label = "Notes", Location = new Point(44, 104), Size = new Size(284, 100) };
        protected PrmCheckBox _checkBoxInactive = new PrmCheckBox { Name = "_checkBoxInactive", ColumnName = "Inactive", Text = "Inactive", Location = new Point(6, 222), AutoSize = true };
        protected PrmCheckBox checkUserDefined = new PrmCheckBox { Name = "checkUserDefined", ColumnName = "UserDefined", Text = "User Defined", Location = new Point(114, 222), AutoSize = true, Enabled = false };

        public ControlGenericList()
        {
            _textBoxName.Label = _labelName;
            Controls.AddRange(new System.Windows.Forms.Control[] { _labelID, _textExternalID, _labelName, _textBoxName, _labelNotes, _textBoxNotes, _checkBoxInactive, checkUserDefined });
            Size = new Size(332, 260);
        }
    }
}
