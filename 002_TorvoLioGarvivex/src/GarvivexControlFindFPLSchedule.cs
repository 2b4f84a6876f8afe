/*
 * Find-screen panel for schedule records that adds a region lookup and a four-digit schedule-year
 * box to the inherited find fields. The region lookup is bound to column FPLRegionUid and draws
 * its choices from table GarvivexListFPLRegion. When the search is built, the year box is hidden
 * while the base class fills the qualifier, then the year is appended separately as an integer
 * equality on ScheduleYear.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Neo.Core.Controls;
using Neo.Core.Qualifiers;

using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;


namespace TorvoLio.Garvivex
{
    /// <summary>
    /// This class overrides ControlFindGeneric which provides framework for Find Screen.
    /// This class provides  screen for finding specified records on certain criteria/filter.
    /// </summary>
    public class GarvivexControlFindFPLSchedule : ControlFindGeneric
    {
        private FindDBAccess findDBAccess;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public FindTextControl findFLPRegionName;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel lblFPLRegion;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel lblScheduleYear;
        private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textScheduleYear;

        public GarvivexControlFindFPLSchedule(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            // By the time this runs, the base constructor has already created the inherited
            // controls, so the designer code can reposition them.
            InitializeComponent();
            this.findDBAccess = findDBAccess;
        }

		/// <summary>
		/// The year box is hidden only for the base call and is shown again before its own
		/// condition is added.
		/// </summary>
		protected override void BuildFindQualifier(Control.ControlCollection controls, DynamicQualifier qualifier)
		{
            textScheduleYear.Visible = false;
            base.BuildFindQualifier(controls, qualifier);
            textScheduleYear.Visible = true;
            // A blank or whitespace-only year adds no condition. Convert.ToInt32 accepts
            // surrounding spaces (" 2014 " gives 2014) but throws FormatException on other
            // non-digits; the box takes at most four characters, so it cannot overflow.
            if (textScheduleYear.Text.Trim().Length > 0)
			{
                qualifier.AppendCondition("ScheduleYear",
					DynamicQualifier.ComparisonType.Equal, Convert.ToInt32(textScheduleYear.Text));
			}
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex(…, 0) moves each control to the front in turn, so the last one set
        /// (lblScheduleYear) ends up on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.findFLPRegionName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.lblFPLRegion = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.lblScheduleYear = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.textScheduleYear = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findFLPRegionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScheduleYear)).BeginInit();
            this.SuspendLayout();
            // 
            // labelExternalId
            // 
            this.labelExternalId.Location = new System.Drawing.Point(8, 3);
            // 
            // textExternalId
            // 
            this.textExternalId.Location = new System.Drawing.Point(94, 3);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 34);
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(94, 32);
            this.textName.Size = new System.Drawing.Size(287, 20);
            this.textName.TabIndex = 2;
            // 
            // checkIncludeInactive
            // 
            this.checkIncludeInactive.Location = new System.Drawing.Point(8, 127);
            this.checkIncludeInactive.TabIndex = 5;
            // 
            // checkIncludeHidden
            // 
            this.checkIncludeHidden.Location = new System.Drawing.Point(166, 127);
            this.checkIncludeHidden.TabIndex = 7;
            // 
            // checkOnlyUserDefined
            // 
            this.checkOnlyUserDefined.Location = new System.Drawing.Point(166, 147);
            this.checkOnlyUserDefined.TabIndex = 8;
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(8, 147);
            // 
            // findFLPRegionName
            // 
            this.findFLPRegionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.findFLPRegionName.BackColor = System.Drawing.SystemColors.Control;
            this.findFLPRegionName.ColumnName = "FPLRegionUid";
            this.findFLPRegionName.ControlContextKey = "FPLRegionUid";
            this.findFLPRegionName.FindTableName = "GarvivexListFPLRegion";
            this.findFLPRegionName.Label = this.lblFPLRegion;
            this.findFLPRegionName.Location = new System.Drawing.Point(94, 62);
            this.findFLPRegionName.Name = "findFLPRegionName";
            this.findFLPRegionName.RelationStoredProcedure = null;
            this.findFLPRegionName.RelationTable = null;
            this.findFLPRegionName.Size = new System.Drawing.Size(303, 24);
            this.findFLPRegionName.TabIndex = 3;
            // 
            // lblFPLRegion
            // 
            this.lblFPLRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFPLRegion.AutoSize = true;
            this.lblFPLRegion.Location = new System.Drawing.Point(8, 62);
            this.lblFPLRegion.Name = "lblFPLRegion";
            this.lblFPLRegion.Size = new System.Drawing.Size(41, 13);
            this.lblFPLRegion.TabIndex = 9;
            this.lblFPLRegion.Text = "Region";
            this.lblFPLRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblScheduleYear
            // 
            this.lblScheduleYear.AutoSize = true;
            this.lblScheduleYear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblScheduleYear.Location = new System.Drawing.Point(8, 93);
            this.lblScheduleYear.Name = "lblScheduleYear";
            this.lblScheduleYear.Size = new System.Drawing.Size(77, 13);
            this.lblScheduleYear.TabIndex = 12;
            this.lblScheduleYear.Text = "Schedule Year";
            this.lblScheduleYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textScheduleYear
            // 
            this.textScheduleYear.ColumnName = "ScheduleYear";
            this.textScheduleYear.ControlContextKey = "ScheduleYear";
            this.textScheduleYear.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.NumericOnly;
            this.textScheduleYear.Label = this.lblScheduleYear;
            this.textScheduleYear.Location = new System.Drawing.Point(94, 92);
            this.textScheduleYear.MaxLength = 4;
            this.textScheduleYear.Name = "textScheduleYear";
            this.textScheduleYear.Size = new System.Drawing.Size(65, 21);
            this.textScheduleYear.TabIndex = 4;
            // 
            // GarvivexControlFindFPLSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblScheduleYear);
            this.Controls.Add(this.textScheduleYear);
            this.Controls.Add(this.findFLPRegionName);
            this.Controls.Add(this.lblFPLRegion);
            this.Name = "GarvivexControlFindFPLSchedule";
            this.Size = new System.Drawing.Size(406, 173);
            this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
            this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
            this.Controls.SetChildIndex(this.labelExternalId, 0);
            this.Controls.SetChildIndex(this.textExternalId, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textName, 0);
            this.Controls.SetChildIndex(this.lblFPLRegion, 0);
            this.Controls.SetChildIndex(this.findFLPRegionName, 0);
            this.Controls.SetChildIndex(this.textScheduleYear, 0);
            this.Controls.SetChildIndex(this.lblScheduleYear, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findFLPRegionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScheduleYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
