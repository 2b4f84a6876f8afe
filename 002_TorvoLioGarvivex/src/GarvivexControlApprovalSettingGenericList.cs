using System.Windows.Forms;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;

namespace TorvoLio.Garvivex
{
    /// <summary>
    /// The list fields (ID, Name, Notes, Inactive, User Defined) of an approval-setting category, laid out
    /// to fit the top of the category screen. It has no data object of its own: the category screen binds
    /// its fields and calls ValidateFields before it saves.
    /// </summary>
    public class GarvivexControlApprovalSettingGenericList : ControlGenericList
    {
        private bool _isFormResizable;

        public GarvivexControlApprovalSettingGenericList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the form can be resized, the Name and Notes boxes widen with the screen.
        /// </summary>
        public bool IsFormResizable
        {
            get { return _isFormResizable; }
            set
            {
                _isFormResizable = value;
                AnchorStyles anchor = value ? AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right : AnchorStyles.Top | AnchorStyles.Left;
                _textBoxName.Anchor = anchor;
                _textBoxNotes.Anchor = anchor;
            }
        }

        /// <summary>
        /// Whether a translation of the name is offered; the category screen turns it off.
        /// </summary>
        public bool ShowTranslate { get; set; }

        /// <summary>
        /// Checks the required list fields (the Name) and shows which one is missing.
        /// </summary>
        public bool ValidateFields()
        {
            return ValidateRequired();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _textBoxName
            // 
            this._textBoxName.Size = new System.Drawing.Size(400, 20);
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(3, 68);
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Location = new System.Drawing.Point(44, 66);
            this._textBoxNotes.Size = new System.Drawing.Size(400, 60);
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(6, 132);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(114, 132);
            // 
            // GarvivexControlApprovalSettingGenericList
            // 
            this.Name = "GarvivexControlApprovalSettingGenericList";
            this.Size = new System.Drawing.Size(663, 158);
            this.ResumeLayout(false);
        }
    }
}
