/*
 * Edits one sliding fee schedule detail record. The designer binds each field to a record column
 * by its ColumnName. LoadData takes the record from DataObject.EO, fills in UserDefined when it is
 * null, shows that flag read-only, and stores the loaded UseAsDefault value. SaveData runs the
 * base save first. It then runs an extra database command only when Use As Default has just been
 * turned on. LoadData must run before SaveData, because SaveData reads the record field and the
 * stored flag that LoadData sets.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseForms;
using iMedica.Prm.Client.UI;
using Neo.Database;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Edit control for a sliding fee schedule detail.
	/// </summary>
	public class GarvivexControlSFScheduleDetail : iMedica.Prm.Client.UI.BaseControls.PrmDOUserControl
	{
		private iMedica.Prm.BusinessObject.GarvivexListSFScheduleDetail garvivexListSFScheduleDetail;
		private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textName;
		public iMedica.Prm.Client.UI.BaseControls.FindTextControl findPayorPlanSetName;
		private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelPayorPlanSetName;
		private iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxUserDefined;
		private iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkboxInactive;
		private System.Windows.Forms.Label labelNotes;
		private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textNotes;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelID;
		private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textExternalID;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public iMedica.Prm.Client.UI.BaseControls.FindTextControl findSFScheduleName;
		private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFScheduleName;
		private System.Windows.Forms.Label lblPovertyPercent;
		private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textPovertyPercent;
		private iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxUseAsDefault;
		/// <summary>
		/// UseAsDefault as it was when loaded, so SaveData can spot a change from false to true.
		/// </summary>
		private bool priorUseAsDefault;

		/// <summary>
		/// Constructor
		/// </summary>
		public GarvivexControlSFScheduleDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// LoadData
		/// </summary>
		public override void LoadData()
		{			
			base.LoadData();

			// The data object's EO must be a GarvivexListSFScheduleDetail or this cast throws;
			// SaveData depends on this field being set.
			this.garvivexListSFScheduleDetail = (iMedica.Prm.BusinessObject.GarvivexListSFScheduleDetail)DataObject.EO;

			if ( this.garvivexListSFScheduleDetail.IsDBNullValue("UserDefined") )
			{
				// A null UserDefined counts as user-defined, and the value is written into the
				// record itself, not only shown on screen.
				this.garvivexListSFScheduleDetail.UserDefined = 1;
			}
	
			this.checkBoxUserDefined.Checked = ((garvivexListSFScheduleDetail.UserDefined == 1)? true: false);
			// The flag is shown but cannot be changed here.
			this.checkBoxUserDefined.Enabled = false;

            // Read after base.LoadData, so it holds the stored value before the user makes any
            // edits.
            priorUseAsDefault = this.garvivexListSFScheduleDetail.UseAsDefault;
		}

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            bool success = base.SaveData(bBypassRequiredCheck);

            // If the record loaded with false, the box is checked and the save succeeds, the
            // command runs. If it loaded with true and is still checked, nothing runs. Unchecking
            // the box never runs it.
            if ((success) && (checkBoxUseAsDefault.Checked) && (!priorUseAsDefault))
            {
                DbObjectContextCommand command = new DbObjectContextCommand("GarvivexListSFScheduleDetailUseAsDefaultUpdate");
                command.AddParameter("@SFScheduleDetailUid", garvivexListSFScheduleDetail.SFScheduleDetailUid);
                // The schedule uid comes from the find control's current selection.
                command.AddParameter("@SFScheduleUid", findSFScheduleName.SelectedGuid);

                // The scalar result is ignored, and this runs only after the base save has
                // succeeded.
                garvivexListSFScheduleDetail.Context.ExecuteScalar(command);
            }

            // Only the base save's result is returned, so the extra command does not change it.
            return success;
        }  

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textName = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.findPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.labelPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.checkBoxUserDefined = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.checkboxInactive = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this.labelNotes = new System.Windows.Forms.Label();
            this.textNotes = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelID = new System.Windows.Forms.Label();
            this.textExternalID = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.findSFScheduleName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.labelSFScheduleName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.lblPovertyPercent = new System.Windows.Forms.Label();
            this.textPovertyPercent = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            this.checkBoxUseAsDefault = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSFScheduleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPovertyPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // textName
            // 
            this.textName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textName.ColumnName = "Name";
            this.textName.ControlContextKey = "Name";
            this.textName.Location = new System.Drawing.Point(133, 47);
            this.textName.Name = "textName";
            this.textName.Required = true;
            this.textName.Size = new System.Drawing.Size(492, 24);
            this.textName.TabIndex = 4;
            // 
            // findPayorPlanSetName
            // 
            this.findPayorPlanSetName.Actions = null;
            this.findPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findPayorPlanSetName.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanSetName.ColumnName = "PayorPlanSetUid";
            this.findPayorPlanSetName.ControlContextKey = "PayorPlanSetUid";
            this.findPayorPlanSetName.FindTableName = "GarvivexListPayorPlanSet";
            this.findPayorPlanSetName.Label = this.labelPayorPlanSetName;
            this.findPayorPlanSetName.Location = new System.Drawing.Point(133, 141);
            this.findPayorPlanSetName.Name = "findPayorPlanSetName";
            this.findPayorPlanSetName.Required = true;
            this.findPayorPlanSetName.Size = new System.Drawing.Size(492, 24);
            this.findPayorPlanSetName.TabIndex = 5;
            this.findPayorPlanSetName.ToolTipText = "";
            // 
            // labelPayorPlanSetName
            // 
            this.labelPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPayorPlanSetName.Location = new System.Drawing.Point(13, 141);
            this.labelPayorPlanSetName.Name = "labelPayorPlanSetName";
            this.labelPayorPlanSetName.Size = new System.Drawing.Size(89, 16);
            this.labelPayorPlanSetName.TabIndex = 8;
            this.labelPayorPlanSetName.Text = "Plan Set Name";
            this.labelPayorPlanSetName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxUserDefined
            // 
            this.checkBoxUserDefined.Actions = null;
            this.checkBoxUserDefined.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkBoxUserDefined.Location = new System.Drawing.Point(16, 282);
            this.checkBoxUserDefined.Name = "checkBoxUserDefined";
            this.checkBoxUserDefined.Size = new System.Drawing.Size(168, 16);
            this.checkBoxUserDefined.TabIndex = 9;
            this.checkBoxUserDefined.Text = "User Defined Control";
            // 
            // checkboxInactive
            // 
            this.checkboxInactive.Actions = null;
            this.checkboxInactive.ColumnName = "Inactive";
            this.checkboxInactive.ControlContextKey = "Inactive";
            this.checkboxInactive.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkboxInactive.Location = new System.Drawing.Point(16, 260);
            this.checkboxInactive.Name = "checkboxInactive";
            this.checkboxInactive.Size = new System.Drawing.Size(128, 16);
            this.checkboxInactive.TabIndex = 8;
            this.checkboxInactive.Text = "Inactive";
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(13, 207);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(53, 16);
            this.labelNotes.TabIndex = 10;
            this.labelNotes.Text = "Notes";
            this.labelNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textNotes
            // 
            this.textNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textNotes.ColumnName = "Notes";
            this.textNotes.ControlContextKey = "Notes";
            this.textNotes.Location = new System.Drawing.Point(133, 207);
            this.textNotes.Multiline = true;
            this.textNotes.Name = "textNotes";
            this.textNotes.OnEnterValue = null;
            this.textNotes.Size = new System.Drawing.Size(492, 40);
            this.textNotes.TabIndex = 7;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(13, 47);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(72, 16);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "Name";
            // 
            // labelID
            // 
            this.labelID.Location = new System.Drawing.Point(13, 19);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(72, 16);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "ID";
            this.labelID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textExternalID
            // 
            this.textExternalID.ColumnName = "ExternalID";
            this.textExternalID.ControlContextKey = "ExternalID";
            this.textExternalID.Location = new System.Drawing.Point(133, 19);
            this.textExternalID.Name = "textExternalID";
            this.textExternalID.Size = new System.Drawing.Size(88, 24);
            this.textExternalID.TabIndex = 1;
            // 
            // findSFScheduleName
            // 
            this.findSFScheduleName.Actions = null;
            this.findSFScheduleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findSFScheduleName.BackColor = System.Drawing.SystemColors.Control;
            this.findSFScheduleName.ColumnName = "SFScheduleUid";
            this.findSFScheduleName.ControlContextKey = "SFScheduleUid";
            this.findSFScheduleName.FindTableName = "GarvivexListSFSchedule";
            this.findSFScheduleName.Label = this.labelSFScheduleName;
            this.findSFScheduleName.Location = new System.Drawing.Point(133, 79);
            this.findSFScheduleName.Name = "findSFScheduleName";
            this.findSFScheduleName.Required = true;
            this.findSFScheduleName.Size = new System.Drawing.Size(492, 24);
            this.findSFScheduleName.TabIndex = 2;
            this.findSFScheduleName.ToolTipText = "";
            // 
            // labelSFScheduleName
            // 
            this.labelSFScheduleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSFScheduleName.Location = new System.Drawing.Point(13, 78);
            this.labelSFScheduleName.Name = "labelSFScheduleName";
            this.labelSFScheduleName.Size = new System.Drawing.Size(126, 16);
            this.labelSFScheduleName.TabIndex = 2;
            this.labelSFScheduleName.Text = "Sliding Fee Schedule";
            this.labelSFScheduleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPovertyPercent
            // 
            this.lblPovertyPercent.Location = new System.Drawing.Point(13, 109);
            this.lblPovertyPercent.Name = "lblPovertyPercent";
            this.lblPovertyPercent.Size = new System.Drawing.Size(89, 16);
            this.lblPovertyPercent.TabIndex = 4;
            this.lblPovertyPercent.Text = "Poverty Percent";
            this.lblPovertyPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textPovertyPercent
            // 
            this.textPovertyPercent.ColumnName = "PovertyPercent";
            this.textPovertyPercent.ControlContextKey = "PovertyPercent";
            this.textPovertyPercent.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Numeric;
            this.textPovertyPercent.Location = new System.Drawing.Point(133, 109);
            this.textPovertyPercent.Name = "textPovertyPercent";
            this.textPovertyPercent.Required = true;
            this.textPovertyPercent.Size = new System.Drawing.Size(63, 24);
            this.textPovertyPercent.TabIndex = 3;
            // 
            // checkBoxUseAsDefault
            // 
            this.checkBoxUseAsDefault.Actions = null;
            this.checkBoxUseAsDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxUseAsDefault.ColumnName = "UseAsDefault";
            this.checkBoxUseAsDefault.ControlContextKey = "UseAsDefault";
            this.checkBoxUseAsDefault.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.checkBoxUseAsDefault.Location = new System.Drawing.Point(13, 173);
            this.checkBoxUseAsDefault.Name = "checkBoxUseAsDefault";
            this.checkBoxUseAsDefault.Size = new System.Drawing.Size(135, 19);
            this.checkBoxUseAsDefault.TabIndex = 6;
            this.checkBoxUseAsDefault.Text = "Use As Default";
            this.checkBoxUseAsDefault.UseVisualStyleBackColor = true;
            // 
            // GarvivexControlSFScheduleDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxUseAsDefault);
            this.Controls.Add(this.lblPovertyPercent);
            this.Controls.Add(this.textPovertyPercent);
            this.Controls.Add(this.findSFScheduleName);
            this.Controls.Add(this.labelSFScheduleName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.findPayorPlanSetName);
            this.Controls.Add(this.labelPayorPlanSetName);
            this.Controls.Add(this.checkBoxUserDefined);
            this.Controls.Add(this.checkboxInactive);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.textNotes);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textExternalID);
            this.Name = "GarvivexControlSFScheduleDetail";
            this.Size = new System.Drawing.Size(647, 320);
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findSFScheduleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPovertyPercent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
