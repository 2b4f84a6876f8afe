/*
 * Extends the generic list editor with two check boxes bound by ColumnName to the AutoAdjust and
 * ChargeAllowed columns, and places them between the name fields and the notes box. SaveData casts
 * the bound entity to GarvivexListPayorPlanSet before handing the save to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI.BaseControls;

namespace TorvoLio.Garvivex
{
    public class GarvivexControlPayorPlanSet : iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlGenericList
    {          
        /// <summary>
        /// Both check boxes are bound in InitializeComponent, AutoAdjust at (44, 68) and
        /// ChargeAllowed at (162, 68).
        /// </summary>
        PrmCheckBox _checkBoxAutoAdjust;
        PrmCheckBox _checkBoxChargeAllowed;
   
        private System.ComponentModel.IContainer components;

        public GarvivexControlPayorPlanSet() : base()
 		{
			// The base constructor runs first, so the inherited controls exist before
			// InitializeComponent moves them and wires their events.
			InitializeComponent();
  		}

        #region Cleanup and disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Generated control code

        private void InitializeComponent()
        {
            this._checkBoxAutoAdjust = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this._checkBoxChargeAllowed = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // _textBoxName
            // 
            this._textBoxName.TextBoxChanged += new System.EventHandler(this._textBoxName_TextBoxChanged);
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(6, 222);
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Location = new System.Drawing.Point(44, 104);
            this._textBoxNotes.Size = new System.Drawing.Size(284, 112);
            this._textBoxNotes.Load += new System.EventHandler(this._textBoxNotes_Load);
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(3, 104);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(114, 222);
            // 
            // _checkBoxAutoAdjust
            // 
            this._checkBoxAutoAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._checkBoxAutoAdjust.AutoSize = true;
            this._checkBoxAutoAdjust.ColumnName = "AutoAdjust";
            this._checkBoxAutoAdjust.ControlContextKey = "AutoAdjust";
            this._checkBoxAutoAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._checkBoxAutoAdjust.Location = new System.Drawing.Point(44, 68);
            this._checkBoxAutoAdjust.Name = "_checkBoxAutoAdjust";
            this._checkBoxAutoAdjust.Size = new System.Drawing.Size(80, 17);
            this._checkBoxAutoAdjust.TabIndex = 14;
            this._checkBoxAutoAdjust.Text = "Auto Adjust";
            this._checkBoxAutoAdjust.UseVisualStyleBackColor = true;
            // 
            // _checkBoxChargeAllowed
            // 
            this._checkBoxChargeAllowed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._checkBoxChargeAllowed.AutoSize = true;
            this._checkBoxChargeAllowed.ColumnName = "ChargeAllowed";
            this._checkBoxChargeAllowed.ControlContextKey = "ChargeAllowed";
            this._checkBoxChargeAllowed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._checkBoxChargeAllowed.Location = new System.Drawing.Point(162, 68);
            this._checkBoxChargeAllowed.Name = "_checkBoxChargeAllowed";
            this._checkBoxChargeAllowed.Size = new System.Drawing.Size(100, 17);
            this._checkBoxChargeAllowed.TabIndex = 15;
            this._checkBoxChargeAllowed.Text = "Charge Allowed";
            this._checkBoxChargeAllowed.UseVisualStyleBackColor = true;
            // 
            // GarvivexControlPayorPlanSet
            // 
            this.Controls.Add(this._checkBoxAutoAdjust);
            this.Controls.Add(this._checkBoxChargeAllowed);
            this.Name = "GarvivexControlPayorPlanSet";
            this.Size = new System.Drawing.Size(332, 260);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            this.Controls.SetChildIndex(this._checkBoxChargeAllowed, 0);
            this.Controls.SetChildIndex(this._checkBoxAutoAdjust, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            // The cast throws if the bound entity is not a GarvivexListPayorPlanSet, and then the save
            // never runs.
            GarvivexListPayorPlanSet planSet = (GarvivexListPayorPlanSet)this.DataObject.EO;            
            return base.SaveData(bBypassRequiredCheck);
        }

        private void _textBoxName_TextBoxChanged(object sender, EventArgs e)
        {

        }

        private void _textBoxNotes_Load(object sender, EventArgs e)
        {

        }
    }
}
