/*
 * Adds a schedule lookup and a plan set lookup to the generic find panel, and changes how the
 * results grid shows the UseAsDefault column. The lookups are bound to the SFScheduleUid and
 * PayorPlanSetUid columns and draw their choices from GarvivexListSFSchedule and
 * GarvivexListPayorPlanSet. When the control loads, GetProperty is registered as the grid's
 * cell-value callback. After a successful modify, OnSearch runs again.
 */
using System;
using Neo.Core;
using System.Windows.Forms;
using System.Drawing;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.BusinessObject;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlFindSFScheduleDetail : iMedica.Prm.Client.UI.PrmGeneralControls.Find.ControlFindGeneric
    {
        #region members
        private FindDBAccess findDBAccess;
        System.ComponentModel.IContainer components;
        public iMedica.Prm.Client.UI.BaseControls.FindTextControl FindSFScheduleName;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFScheduleName;
        public iMedica.Prm.Client.UI.BaseControls.FindTextControl FindPayorPlanSetName;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelPayorPlanSetName;
        #endregion
        #region constructors

        public GarvivexControlFindSFScheduleDetail(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            InitializeComponent();
            this.findDBAccess = findDBAccess;
        }

        #endregion

        #region methods

        #region overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This is set after base.OnLoad, so from then on the grid asks GetProperty for each
            // cell value it shows.
            Spread.GetDataObjectValueMethod = GetProperty;
        }
        #endregion
        #endregion

        #region event handlers
        #region overloads

        /// <summary>
        /// Only the UseAsDefault column is handled: handled is set to true, and the method returns
        /// "Yes" when the stored value is true and a single space when it is false or DB null. For
        /// any other name it returns null and leaves handled as it was passed in.
        /// </summary>
        public object GetProperty(object o, string name, string datatype, ref bool handled)
        {
            const string TRUE_VALUE = "Yes";
            const string FALSE_VALUE = " ";
            if (name == "UseAsDefault")
            {
                handled = true;
                var useAsDefault = false;
                // The cast throws InvalidCastException if o is not an IEntityObject.
                var eo = (IEntityObject)o;
                if (!eo.IsDBNullValue("UseAsDefault"))
                {
                    useAsDefault = (bool)eo.GetProperty("UseAsDefault");
                }
                if (!useAsDefault) return FALSE_VALUE; // space so that user doesn't see ascending descending indicator
                return TRUE_VALUE;
            }
            return null;
        }

        public override bool OnModify(Guid selectedGuid)
        {
            // The search reruns only when the base modify returns true, so the list is reloaded
            // after a change; a false result skips the reload.
            bool returnValue = base.OnModify(selectedGuid);
            if (returnValue)
            {
                OnSearch();
            }
            return returnValue;
        }

        #endregion
        #endregion
         #region VisualStudio
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.FindSFScheduleName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelSFScheduleName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.FindPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindSFScheduleName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FindPayorPlanSetName)).BeginInit();
			this.SuspendLayout();
			// 
			// textExternalId
			// 
			this.textExternalId.Location = new System.Drawing.Point(89, 4);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 36);
			// 
			// textName
			// 
			this.textName.Location = new System.Drawing.Point(89, 34);
			this.textName.Size = new System.Drawing.Size(287, 20);
			// 
			// checkIncludeInactive
			// 
			this.checkIncludeInactive.Location = new System.Drawing.Point(11, 129);
			// 
			// checkIncludeHidden
			// 
			this.checkIncludeHidden.Location = new System.Drawing.Point(166, 129);
			// 
			// checkOnlyUserDefined
			// 
			this.checkOnlyUserDefined.Location = new System.Drawing.Point(166, 149);
			// 
			// checkUserDefined
			// 
			this.checkUserDefined.Location = new System.Drawing.Point(10, 149);
			// 
			// FindSFScheduleName
			// 
			this.FindSFScheduleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindSFScheduleName.BackColor = System.Drawing.SystemColors.Control;
			this.FindSFScheduleName.ColumnName = "SFScheduleUid";
			this.FindSFScheduleName.ControlContextKey = "SFScheduleUid";
			this.FindSFScheduleName.FindTableName = "GarvivexListSFSchedule";
			this.FindSFScheduleName.Label = this.labelSFScheduleName;
			this.FindSFScheduleName.Location = new System.Drawing.Point(89, 64);
			this.FindSFScheduleName.Name = "FindSFScheduleName";
			this.FindSFScheduleName.RelationStoredProcedure = null;
			this.FindSFScheduleName.RelationTable = null;
			this.FindSFScheduleName.Size = new System.Drawing.Size(287, 24);
			this.FindSFScheduleName.TabIndex = 8;
			// 
			// labelSFScheduleName
			// 
			this.labelSFScheduleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSFScheduleName.Location = new System.Drawing.Point(8, 64);
			this.labelSFScheduleName.Name = "labelSFScheduleName";
			this.labelSFScheduleName.Size = new System.Drawing.Size(79, 16);
			this.labelSFScheduleName.TabIndex = 7;
			this.labelSFScheduleName.Text = "SF Schedule";
			this.labelSFScheduleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FindPayorPlanSetName
			// 
			this.FindPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.FindPayorPlanSetName.BackColor = System.Drawing.SystemColors.Control;
			this.FindPayorPlanSetName.ColumnName = "PayorPlanSetUid";
			this.FindPayorPlanSetName.ControlContextKey = "PayorPlanSetUid";
			this.FindPayorPlanSetName.FindTableName = "GarvivexListPayorPlanSet";
			this.FindPayorPlanSetName.Label = this.labelPayorPlanSetName;
			this.FindPayorPlanSetName.Location = new System.Drawing.Point(89, 95);
			this.FindPayorPlanSetName.Name = "FindPayorPlanSetName";
			this.FindPayorPlanSetName.RelationStoredProcedure = null;
			this.FindPayorPlanSetName.RelationTable = null;
			this.FindPayorPlanSetName.Size = new System.Drawing.Size(287, 24);
			this.FindPayorPlanSetName.TabIndex = 10;
			// 
			// labelPayorPlanSetName
			// 
			this.labelPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPayorPlanSetName.Location = new System.Drawing.Point(8, 95);
			this.labelPayorPlanSetName.Name = "labelPayorPlanSetName";
			this.labelPayorPlanSetName.Size = new System.Drawing.Size(75, 16);
			this.labelPayorPlanSetName.TabIndex = 9;
			this.labelPayorPlanSetName.Text = "Plan Set";
			this.labelPayorPlanSetName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GarvivexControlFindSFScheduleDetail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FindPayorPlanSetName);
			this.Controls.Add(this.labelPayorPlanSetName);
			this.Controls.Add(this.FindSFScheduleName);
			this.Controls.Add(this.labelSFScheduleName);
			this.Name = "GarvivexControlFindSFScheduleDetail";
			this.Size = new System.Drawing.Size(390, 174);
			this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
			this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
			this.Controls.SetChildIndex(this.checkUserDefined, 0);
			this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
			this.Controls.SetChildIndex(this.labelExternalId, 0);
			this.Controls.SetChildIndex(this.textExternalId, 0);
			this.Controls.SetChildIndex(this.labelName, 0);
			this.Controls.SetChildIndex(this.textName, 0);
			this.Controls.SetChildIndex(this.labelSFScheduleName, 0);
			this.Controls.SetChildIndex(this.FindSFScheduleName, 0);
			this.Controls.SetChildIndex(this.labelPayorPlanSetName, 0);
			this.Controls.SetChildIndex(this.FindPayorPlanSetName, 0);
			((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindSFScheduleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FindPayorPlanSetName)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion

       #endregion VisualStudio
    }
}
