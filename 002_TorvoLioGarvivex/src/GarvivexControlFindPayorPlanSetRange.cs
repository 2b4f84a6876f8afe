/*
 * Adds two lookup fields to the generic find panel, so a search can also filter by payor plan name
 * and by plan type. The plan-name lookup reads GarvivexListPayorPlanSet through PayorPlanSetUid.
 * The plan-type lookup reads GarvivexListPayorPlanType through PayorPlanTypeUid and allows several
 * selections. The designer code also moves and re-tabs the inherited fields. On load, the grid's
 * value lookup is routed through GetProperty, which shows the Inactive flag as "Yes" or a blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using Neo.Core;
using iMedica.Prm.BusinessObject;
using Neo.ApplicationFramework.Interfaces;
using Neo.ApplicationFramework.Common;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.Framework;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;



namespace TorvoLio.Garvivex
{
    public class GarvivexControlFindPayorPlanSetRange : ControlFindGeneric
    {
        /// <summary>
        /// Holds the same access object that is handed to the base constructor. It is assigned only
        /// after InitializeComponent, so it is still null while designer code runs.
        /// </summary>
        private FindDBAccess findDBAccess;
        protected PrmLabel labelPayorPlanType;
        private PrmLabel labelPayorPlanSetName;
        public FindTextControl findPayorPlanSetName;
        public FindTextControl findPayorPlanType;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Base construction runs first, which creates the inherited text boxes and check boxes
        /// that InitializeComponent then moves.
        /// </summary>
        public GarvivexControlFindPayorPlanSetRange(FindDBAccess findDBAccess)
            : base(findDBAccess)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.findDBAccess = findDBAccess;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.labelPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.findPayorPlanSetName = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            this.findPayorPlanType = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanType)).BeginInit();
            this.SuspendLayout();
            // 
            // labelExternalId
            // 
            this.labelExternalId.Location = new System.Drawing.Point(6, 4);
            // 
            // textExternalId
            // 
            this.textExternalId.Location = new System.Drawing.Point(69, 4);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(6, 30);
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(69, 30);
            this.textName.Size = new System.Drawing.Size(271, 20);
            // 
            // checkIncludeInactive
            // 
            this.checkIncludeInactive.Location = new System.Drawing.Point(4, 139);
            this.checkIncludeInactive.TabIndex = 10;
            // 
            // checkIncludeHidden
            // 
            this.checkIncludeHidden.Location = new System.Drawing.Point(159, 139);
            this.checkIncludeHidden.TabIndex = 12;
            // 
            // checkOnlyUserDefined
            // 
            this.checkOnlyUserDefined.Location = new System.Drawing.Point(159, 159);
            this.checkOnlyUserDefined.TabIndex = 13;
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(3, 159);
            this.checkUserDefined.TabIndex = 11;
            // 
            // labelPayorPlanType
            // 
            this.labelPayorPlanType.Location = new System.Drawing.Point(3, 89);
            this.labelPayorPlanType.Name = "labelPayorPlanType";
            this.labelPayorPlanType.Size = new System.Drawing.Size(64, 20);
            this.labelPayorPlanType.TabIndex = 6;
            this.labelPayorPlanType.Text = "Plan Type";
            this.labelPayorPlanType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPayorPlanSetName
            // 
            this.labelPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPayorPlanSetName.Location = new System.Drawing.Point(4, 59);
            this.labelPayorPlanSetName.Name = "labelPayorPlanSetName";
            this.labelPayorPlanSetName.Size = new System.Drawing.Size(64, 16);
            this.labelPayorPlanSetName.TabIndex = 4;
            this.labelPayorPlanSetName.Text = "Plan Name";
            this.labelPayorPlanSetName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // findPayorPlanSetName
            // 
            this.findPayorPlanSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.findPayorPlanSetName.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanSetName.ColumnName = "PayorPlanSetUid";
            this.findPayorPlanSetName.ControlContextKey = "PayorPlanSetUid";
            this.findPayorPlanSetName.DisplayOrderColumn = null;
            this.findPayorPlanSetName.FindTableName = "GarvivexListPayorPlanSet";
            this.findPayorPlanSetName.Label = this.labelPayorPlanSetName;
            this.findPayorPlanSetName.Location = new System.Drawing.Point(69, 59);
            this.findPayorPlanSetName.Name = "findPayorPlanSetName";
            this.findPayorPlanSetName.Size = new System.Drawing.Size(271, 24);
            this.findPayorPlanSetName.TabIndex = 5;
            this.findPayorPlanSetName.ToolTipText = "";
            // 
            // findPayorPlanType
            // 
            this.findPayorPlanType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.findPayorPlanType.BackColor = System.Drawing.SystemColors.Control;
            this.findPayorPlanType.ColumnName = "PayorPlanTypeUid";
            this.findPayorPlanType.ControlContextKey = "PayorPlanTypeUid";
            this.findPayorPlanType.DisplayOrderColumn = null;
            this.findPayorPlanType.FindTableName = "GarvivexListPayorPlanType";
            this.findPayorPlanType.Label = this.labelPayorPlanType;
            this.findPayorPlanType.Location = new System.Drawing.Point(69, 89);
            this.findPayorPlanType.MultiSelect = true;
            this.findPayorPlanType.Name = "findPayorPlanType";
            this.findPayorPlanType.Size = new System.Drawing.Size(271, 24);
            this.findPayorPlanType.TabIndex = 15;
            this.findPayorPlanType.ToolTipText = "";
            // 
            // GarvivexControlFindPayorPlanSetRange
            // 
            this.Controls.Add(this.findPayorPlanType);
            this.Controls.Add(this.findPayorPlanSetName);
            this.Controls.Add(this.labelPayorPlanSetName);
            this.Controls.Add(this.labelPayorPlanType);
            this.Name = "GarvivexControlFindPayorPlanSetRange";
            this.Size = new System.Drawing.Size(353, 192);
            this.Load += new System.EventHandler(this.GarvivexControlFindPayorPlanSetRange_Load);
            this.Controls.SetChildIndex(this.labelPayorPlanType, 0);
            this.Controls.SetChildIndex(this.checkIncludeInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this.checkOnlyUserDefined, 0);
            this.Controls.SetChildIndex(this.checkIncludeHidden, 0);
            this.Controls.SetChildIndex(this.labelPayorPlanSetName, 0);
            this.Controls.SetChildIndex(this.findPayorPlanSetName, 0);
            this.Controls.SetChildIndex(this.textName, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.labelExternalId, 0);
            this.Controls.SetChildIndex(this.textExternalId, 0);
            this.Controls.SetChildIndex(this.findPayorPlanType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.textExternalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanSetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findPayorPlanType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Replaces any value lookup already set on the grid, so only Inactive gets special
            // text in this panel.
            this.Spread.GetDataObjectValueMethod = this.GetProperty;
        }

        public override void OnSearch()
        {
           
            base.OnSearch();
        }

        /// <summary>
        /// Only the "Inactive" column is handled here. Any other name returns null and leaves
        /// handled unchanged.
        /// </summary>
        public object GetProperty(object o, string name, string datatype, ref bool handled)
        {
            IEntityObject pdo = (IEntityObject)o;

            if (name == "Inactive")
            {
                handled = true;
                bool val = false;

                // A null Inactive counts as active. For example, a null value leaves val false, so
                // the cell shows " ".
                if (!pdo.IsDBNullValue("Inactive"))
                {
                    val = (bool)pdo.GetProperty("Inactive");
                }

                if (!val)
                {
                    return " ";
                }
                else
                {
                    return "Yes";
                }
            }
            return null;
        }

        private void GarvivexControlFindPayorPlanSetRange_Load(object sender, EventArgs e)
        {

        }
    }
}
