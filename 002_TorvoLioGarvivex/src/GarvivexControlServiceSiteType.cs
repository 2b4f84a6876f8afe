/*
 * Extends the ANSI list edit control with a Type Of Bill field that is bound through a related
 * record. InitDOControl runs the base setup and reads the service site type. If no related record
 * exists, it creates one through a factory in the same context. It then loads the related entity
 * list by the site type's uid, so the bound text box has a row to show and edit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using iMedica.Prm.Core;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI;
using iMedica.Prm.BusinessObject;
using Neo;
using Neo.ApplicationFramework.Interfaces;
using Neo.Database;

namespace TorvoLio.Garvivex
{
	/// <summary>
	/// Edit control for a service site type with its type of bill.
	/// </summary>
	public class GarvivexControlServiceSiteType : iMedica.Prm.Client.UI.PrmGeneralControls.Edit.ControlANSIList
	{
		///		<summary> 
		/// Required designer variable.
		///		</summary>
		private iMedica.Prm.Client.UI.BaseControls.PrmLabel lblTypeOfBill;
		/// <summary>
		/// Bound through the GarvivexListServiceSiteTypeServiceSiteType path, so it depends on the
		/// record InitDOControl ensures.
		/// </summary>
		private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textTypeOfBill;

		/// <summary>
		/// The base control's inherited fields are placed and the Type Of Bill label and box are
		/// added in InitializeComponent.
		/// </summary>
		public GarvivexControlServiceSiteType()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public override void InitDOControl(PrmDataObject dataObjectParm)
        {
            // The base setup runs first, and the EO is read only after it.
            base.InitDOControl(dataObjectParm);

            // The data object's EO must be a ListServiceSiteType or this cast throws.
            ListServiceSiteType listServiceSiteType = (ListServiceSiteType)dataObjectParm.EO;

            // Service site types without a bill type record get one created here, so the Type Of
            // Bill field, bound to GarvivexListServiceSiteTypeServiceSiteType.TypeOfBill, has a row to
            // edit.
            if (listServiceSiteType.GarvivexListServiceSiteTypeServiceSiteType == null)
            {
                GarvivexListServiceSiteTypeFactory factory = new GarvivexListServiceSiteTypeFactory(listServiceSiteType.Context);
                // The return value is not used, and the new record is created in the site type's
                // own Context.
                factory.CreateObject(listServiceSiteType.ServiceSiteTypeUid);
            }

            // This fetch runs every time, whether the related record already existed or was just
            // created, with the uid passed as @uid.
            listServiceSiteType.Context.FetchEntityList("LoadGarvivexListServiceSiteType", "@uid", listServiceSiteType.ServiceSiteTypeUid);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblTypeOfBill = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
            this.textTypeOfBill = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxANSI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTypeOfBill)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelANSI
            // 
            this._labelANSI.Location = new System.Drawing.Point(188, 4);
            // 
            // _textBoxANSI
            // 
            this._textBoxANSI.Location = new System.Drawing.Point(252, 4);
            // 
            // _textBoxName
            // 
            this._textBoxName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this._textBoxName.Location = new System.Drawing.Point(71, 32);
            this._textBoxName.Size = new System.Drawing.Size(319, 20);
            // 
            // _textExternalID
            // 
            this._textExternalID.Location = new System.Drawing.Point(71, 4);
            // 
            // _checkBoxInactive
            // 
            this._checkBoxInactive.Location = new System.Drawing.Point(4, 176);
            this._checkBoxInactive.TabIndex = 5;
            // 
            // _textBoxNotes
            // 
            this._textBoxNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this._textBoxNotes.Location = new System.Drawing.Point(70, 100);
            this._textBoxNotes.Size = new System.Drawing.Size(293, 67);
            this._textBoxNotes.TabIndex = 4;
            // 
            // _labelNotes
            // 
            this._labelNotes.Location = new System.Drawing.Point(4, 100);
            // 
            // checkUserDefined
            // 
            this.checkUserDefined.Location = new System.Drawing.Point(112, 176);
            this.checkUserDefined.TabIndex = 6;
            // 
            // lblTypeOfBill
            // 
            this.lblTypeOfBill.AutoSize = true;
            this.lblTypeOfBill.Location = new System.Drawing.Point(3, 66);
            this.lblTypeOfBill.Name = "lblTypeOfBill";
            this.lblTypeOfBill.Size = new System.Drawing.Size(61, 13);
            this.lblTypeOfBill.TabIndex = 16;
            this.lblTypeOfBill.Text = "Type Of Bill";
            this.lblTypeOfBill.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textTypeOfBill
            // 
            this.textTypeOfBill.ColumnName = "GarvivexListServiceSiteTypeServiceSiteType.TypeOfBill";
            this.textTypeOfBill.ControlContextKey = "GarvivexListServiceSiteTypeServiceSiteType.TypeOfBill";
            this.textTypeOfBill.Label = this.lblTypeOfBill;
            this.textTypeOfBill.Location = new System.Drawing.Point(70, 66);
            this.textTypeOfBill.Name = "textTypeOfBill";
            this.textTypeOfBill.Size = new System.Drawing.Size(77, 20);
            this.textTypeOfBill.TabIndex = 3;
            // 
            // GarvivexControlServiceSiteType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textTypeOfBill);
            this.Controls.Add(this.lblTypeOfBill);
            this.Name = "GarvivexControlServiceSiteType";
            this.Size = new System.Drawing.Size(408, 204);
            this.Controls.SetChildIndex(this._labelANSI, 0);
            this.Controls.SetChildIndex(this._textBoxANSI, 0);
            this.Controls.SetChildIndex(this.lblTypeOfBill, 0);
            this.Controls.SetChildIndex(this.textTypeOfBill, 0);
            this.Controls.SetChildIndex(this._labelNotes, 0);
            this.Controls.SetChildIndex(this._textBoxNotes, 0);
            this.Controls.SetChildIndex(this._labelID, 0);
            this.Controls.SetChildIndex(this._labelName, 0);
            this.Controls.SetChildIndex(this._textExternalID, 0);
            this.Controls.SetChildIndex(this._textBoxName, 0);
            this.Controls.SetChildIndex(this._checkBoxInactive, 0);
            this.Controls.SetChildIndex(this.checkUserDefined, 0);
            ((System.ComponentModel.ISupportInitialize)(this._textBoxANSI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textExternalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._textBoxNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTypeOfBill)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
