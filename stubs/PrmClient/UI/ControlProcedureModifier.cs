// Stand-in for the host client's procedure modifier screens (iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlProcedureModifier
// and …Find.ControlFindProcedureModifier): the generic list screen with the modifier code and long description, and
// the generic find screen.
using System.ComponentModel;
using System.Drawing;
using iMedica.Prm.Client.UI.BaseControls;

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Edit
{
    public class ControlProcedureModifier : ControlGenericList
    {
        protected IContainer components;
        protected PrmLabel _labelModifier = new PrmLabel { Name = "_labelModifier", Text = "Modifier", Location = new Point(4, 34), AutoSize = true };
        protected PrmTextBox prmTextBox1 = new PrmTextBox { Name = "prmTextBox1", ColumnName = "Modifier", Location = new Point(104, 32), Size = new Size(60, 20) };
        protected PrmLabel _labelLongDescription = new PrmLabel { Name = "_labelLongDescription", Text = "Long Description", Location = new Point(4, 90), AutoSize = true };
        protected PrmTextBox _textboxLongDescription = new PrmTextBox { Name = "_textboxLongDescription", ColumnName = "LongDescription", Location = new Point(104, 88), Size = new Size(280, 20) };

        public ControlProcedureModifier()
        {
            prmTextBox1.Label = _labelModifier;
            _textboxLongDescription.Label = _labelLongDescription;
            _labelID.Location = new Point(4, 8);
            _textExternalID.Location = new Point(104, 4);
            _labelName.Location = new Point(4, 62);
            _textBoxName.Location = new Point(104, 60);
            _textBoxName.Size = new Size(280, 20);
            _textBoxNotes.Size = new Size(280, 80);
            Controls.AddRange(new System.Windows.Forms.Control[] { _labelModifier, prmTextBox1, _labelLongDescription, _textboxLongDescription });
        }
    }
}

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Find
{
    public class ControlFindProcedureModifier : ControlFindGeneric
    {
        /// <summary>A find screen with nothing to search yet: no context, no table.</summary>
        public ControlFindProcedureModifier() : base(new FindDBAccess(null, null)) { }

        public ControlFindProcedureModifier(FindDBAccess findDBAccess) : base(findDBAccess) { }
    }
}
