using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;
using iMedica.Prm.Client.Data;

namespace TorvoLio.Garvivex.Patient
{
	partial class GarvivexControlAccountResponsibleParty
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.pageGarvivexSettings = new iMedica.Prm.Client.UI.BaseControls.PrmTabPage();
			this.groupBoxSF = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
			this.prmGroupBoxIncome = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
			this.checkBoxNoIncome = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
			this.prmGroupBoxPayPeriod = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
			this.prmPayPeriodAnnually = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.prmPayPeriodMonthly = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.prmPayPeriodTwiceAMonth = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.prmPayPeriodEveryTwoWeeks = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.prmPayPeriodWeekly = new iMedica.Prm.Client.UI.BaseControls.PrmRadioButton();
			this.textBoxPayPeriodIncome = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.labelSFEffectiveDate = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.labelMonthlyIncome = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.textBoxAnnualIncome = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.labelAnnualIncome = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.textSFPctPov = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.lblSFPctPov = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.textBoxSFNote = new iMedica.Prm.Client.UI.BaseControls.PrmTextBox();
			this.labelSFNote = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findsfSchedule = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelSFSchedule = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.buttonSFHistory = new iMedica.Prm.Client.UI.BaseControls.PrmButton(this.components);
			this.findSlidingFeeCarrier = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelSlidingFeeCarrier = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findSFScheduleDetail = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelSFScheduleDetail = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.findDateSFEffectiveDate = new iMedica.Prm.Client.UI.BaseControls.FindDateBox();
			this.findSFFormOfDeclaration = new iMedica.Prm.Client.UI.BaseControls.FindTextControl();
			this.labelSFFormOfDeclaration = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.numFamilySize = new iMedica.Prm.Client.UI.BaseControls.PrmNumericUpDown();
			this.labelFamilySize = new iMedica.Prm.Client.UI.BaseControls.PrmLabel();
			this.checkBoxUseSFClass = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
			this.checkBoxRefusedFSMI = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
			this.checkBoxNotFedSFQual = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.textExternalID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._tabControl)).BeginInit();
			this._tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pageGarvivexSettings)).BeginInit();
			this.pageGarvivexSettings.SuspendLayout();
			this.groupBoxSF.SuspendLayout();
			this.prmGroupBoxIncome.SuspendLayout();
			this.prmGroupBoxPayPeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxPayPeriodIncome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAnnualIncome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textSFPctPov)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSFNote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findsfSchedule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findSlidingFeeCarrier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findSFScheduleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.findSFFormOfDeclaration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFamilySize)).BeginInit();
			this.SuspendLayout();
			// 
			// textExternalID
			// 
			this.textExternalID.MaximumSize = new System.Drawing.Size(32000, 22);
			this.textExternalID.Size = new System.Drawing.Size(178, 22);
			// 
			// _checkBoxInactive
			// 
			this._checkBoxInactive.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this._checkBoxInactive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightCyan;
			// 
			// _tabControl
			// 
			this._tabControl.Size = new System.Drawing.Size(791, 774);
			this._tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.pageGarvivexSettings});
			this._tabControl.Controls.SetChildIndex(this.pageGarvivexSettings, 0);
			// 
			// pageGarvivexSettings
			// 
			this.pageGarvivexSettings.BackColor = System.Drawing.Color.White;
			this.pageGarvivexSettings.Controls.Add(this.groupBoxSF);
			this.pageGarvivexSettings.InactiveBackColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.InactiveTextColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.Location = new System.Drawing.Point(1, 24);
			this.pageGarvivexSettings.Name = "pageGarvivexSettings";
			this.pageGarvivexSettings.SelectBackColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.Selected = false;
			this.pageGarvivexSettings.SelectTextBackColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.SelectTextColor = System.Drawing.Color.Empty;
			this.pageGarvivexSettings.Size = new System.Drawing.Size(785, 745);
			this.pageGarvivexSettings.TabIndex = 6;
			this.pageGarvivexSettings.Text = "GARVIVEX";
			this.pageGarvivexSettings.Title = "GARVIVEX";
			this.pageGarvivexSettings.ToolTip = "GARVIVEX";
			this.pageGarvivexSettings.UseVisualStyleBackColor = false;
			// 
			// groupBoxSF
			// 
			this.groupBoxSF.BackColor = System.Drawing.Color.White;
			this.groupBoxSF.Controls.Add(this.prmGroupBoxIncome);
			this.groupBoxSF.Controls.Add(this.textSFPctPov);
			this.groupBoxSF.Controls.Add(this.lblSFPctPov);
			this.groupBoxSF.Controls.Add(this.textBoxSFNote);
			this.groupBoxSF.Controls.Add(this.labelSFNote);
			this.groupBoxSF.Controls.Add(this.findsfSchedule);
			this.groupBoxSF.Controls.Add(this.buttonSFHistory);
			this.groupBoxSF.Controls.Add(this.findSlidingFeeCarrier);
			this.groupBoxSF.Controls.Add(this.findSFScheduleDetail);
			this.groupBoxSF.Controls.Add(this.labelSFScheduleDetail);
			this.groupBoxSF.Controls.Add(this.labelSFSchedule);
			this.groupBoxSF.Controls.Add(this.findDateSFEffectiveDate);
			this.groupBoxSF.Controls.Add(this.labelSFEffectiveDate);
			this.groupBoxSF.Controls.Add(this.findSFFormOfDeclaration);
			this.groupBoxSF.Controls.Add(this.labelSFFormOfDeclaration);
			this.groupBoxSF.Controls.Add(this.labelSlidingFeeCarrier);
			this.groupBoxSF.Controls.Add(this.numFamilySize);
			this.groupBoxSF.Controls.Add(this.checkBoxUseSFClass);
			this.groupBoxSF.Controls.Add(this.labelFamilySize);
			this.groupBoxSF.Controls.Add(this.checkBoxRefusedFSMI);
			this.groupBoxSF.Controls.Add(this.checkBoxNotFedSFQual);
			this.groupBoxSF.Location = new System.Drawing.Point(6, 8);
			this.groupBoxSF.Name = "groupBoxSF";
			this.groupBoxSF.Size = new System.Drawing.Size(578, 426);
			this.groupBoxSF.TabIndex = 0;
			this.groupBoxSF.TabStop = false;
			this.groupBoxSF.Text = " Sliding Fee Information";
			// 
			// prmGroupBoxIncome
			// 
			this.prmGroupBoxIncome.Controls.Add(this.checkBoxNoIncome);
			this.prmGroupBoxIncome.Controls.Add(this.prmGroupBoxPayPeriod);
			this.prmGroupBoxIncome.Controls.Add(this.textBoxPayPeriodIncome);
			this.prmGroupBoxIncome.Controls.Add(this.labelMonthlyIncome);
			this.prmGroupBoxIncome.Controls.Add(this.textBoxAnnualIncome);
			this.prmGroupBoxIncome.Controls.Add(this.labelAnnualIncome);
			this.prmGroupBoxIncome.Location = new System.Drawing.Point(10, 96);
			this.prmGroupBoxIncome.Name = "prmGroupBoxIncome";
			this.prmGroupBoxIncome.Size = new System.Drawing.Size(381, 134);
			this.prmGroupBoxIncome.TabIndex = 52;
			this.prmGroupBoxIncome.TabStop = false;
			this.prmGroupBoxIncome.Text = "Income";
			// 
			// checkBoxNoIncome
			// 
			this.checkBoxNoIncome.Actions = null;
			this.checkBoxNoIncome.AutoSize = true;
			this.checkBoxNoIncome.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.NoIncome";
			this.checkBoxNoIncome.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.NoIncome";
			this.checkBoxNoIncome.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.checkBoxNoIncome.Location = new System.Drawing.Point(6, 19);
			this.checkBoxNoIncome.Name = "checkBoxNoIncome";
			this.checkBoxNoIncome.Size = new System.Drawing.Size(52, 17);
			this.checkBoxNoIncome.TabIndex = 16;
			this.checkBoxNoIncome.Text = "None";
			this.checkBoxNoIncome.ToolTipText = "No Income";
			this.checkBoxNoIncome.UseVisualStyleBackColor = true;
			this.checkBoxNoIncome.CheckedChanged += new System.EventHandler(this.checkBoxNoIncome_CheckedChanged);
			// 
			// prmGroupBoxPayPeriod
			// 
			this.prmGroupBoxPayPeriod.Controls.Add(this.prmPayPeriodAnnually);
			this.prmGroupBoxPayPeriod.Controls.Add(this.prmPayPeriodMonthly);
			this.prmGroupBoxPayPeriod.Controls.Add(this.prmPayPeriodTwiceAMonth);
			this.prmGroupBoxPayPeriod.Controls.Add(this.prmPayPeriodEveryTwoWeeks);
			this.prmGroupBoxPayPeriod.Controls.Add(this.prmPayPeriodWeekly);
			this.prmGroupBoxPayPeriod.Location = new System.Drawing.Point(176, 19);
			this.prmGroupBoxPayPeriod.Name = "prmGroupBoxPayPeriod";
			this.prmGroupBoxPayPeriod.Size = new System.Drawing.Size(197, 112);
			this.prmGroupBoxPayPeriod.TabIndex = 51;
			this.prmGroupBoxPayPeriod.TabStop = false;
			this.prmGroupBoxPayPeriod.Text = "Pay Period";
			// 
			// prmPayPeriodAnnually
			// 
			this.prmPayPeriodAnnually.Actions = null;
			this.prmPayPeriodAnnually.AutoSize = true;
			this.prmPayPeriodAnnually.AutoUseParentDataObject = false;
			this.prmPayPeriodAnnually.Location = new System.Drawing.Point(10, 70);
			this.prmPayPeriodAnnually.Name = "prmPayPeriodAnnually";
			this.prmPayPeriodAnnually.Size = new System.Drawing.Size(71, 18);
			this.prmPayPeriodAnnually.TabIndex = 4;
			this.prmPayPeriodAnnually.TabStop = true;
			this.prmPayPeriodAnnually.Text = "Annually";
			this.prmPayPeriodAnnually.ToolTipText = "Annually";
			this.prmPayPeriodAnnually.UseVisualStyleBackColor = true;
			this.prmPayPeriodAnnually.CheckedChanged += new System.EventHandler(this.prmPayPeriodAnnually_CheckedChanged);
			// 
			// prmPayPeriodMonthly
			// 
			this.prmPayPeriodMonthly.Actions = null;
			this.prmPayPeriodMonthly.AutoSize = true;
			this.prmPayPeriodMonthly.AutoUseParentDataObject = false;
			this.prmPayPeriodMonthly.Location = new System.Drawing.Point(10, 45);
			this.prmPayPeriodMonthly.Name = "prmPayPeriodMonthly";
			this.prmPayPeriodMonthly.Size = new System.Drawing.Size(68, 18);
			this.prmPayPeriodMonthly.TabIndex = 3;
			this.prmPayPeriodMonthly.TabStop = true;
			this.prmPayPeriodMonthly.Text = "Monthly";
			this.prmPayPeriodMonthly.ToolTipText = "Monthly";
			this.prmPayPeriodMonthly.UseVisualStyleBackColor = true;
			this.prmPayPeriodMonthly.CheckedChanged += new System.EventHandler(this.prmPayPeriodMonthly_CheckedChanged);
			// 
			// prmPayPeriodTwiceAMonth
			// 
			this.prmPayPeriodTwiceAMonth.Actions = null;
			this.prmPayPeriodTwiceAMonth.AutoSize = true;
			this.prmPayPeriodTwiceAMonth.AutoUseParentDataObject = false;
			this.prmPayPeriodTwiceAMonth.Location = new System.Drawing.Point(79, 45);
			this.prmPayPeriodTwiceAMonth.Name = "prmPayPeriodTwiceAMonth";
			this.prmPayPeriodTwiceAMonth.Size = new System.Drawing.Size(104, 18);
			this.prmPayPeriodTwiceAMonth.TabIndex = 2;
			this.prmPayPeriodTwiceAMonth.TabStop = true;
			this.prmPayPeriodTwiceAMonth.Text = "Twice a month ";
			this.prmPayPeriodTwiceAMonth.ToolTipText = "Twice a month (e.g., 1st and 16th)";
			this.prmPayPeriodTwiceAMonth.UseVisualStyleBackColor = true;
			this.prmPayPeriodTwiceAMonth.CheckedChanged += new System.EventHandler(this.prmPayPeriodTwiceAMonth_CheckedChanged);
			// 
			// prmPayPeriodEveryTwoWeeks
			// 
			this.prmPayPeriodEveryTwoWeeks.Actions = null;
			this.prmPayPeriodEveryTwoWeeks.AutoSize = true;
			this.prmPayPeriodEveryTwoWeeks.AutoUseParentDataObject = false;
			this.prmPayPeriodEveryTwoWeeks.Location = new System.Drawing.Point(79, 20);
			this.prmPayPeriodEveryTwoWeeks.Name = "prmPayPeriodEveryTwoWeeks";
			this.prmPayPeriodEveryTwoWeeks.Size = new System.Drawing.Size(112, 18);
			this.prmPayPeriodEveryTwoWeeks.TabIndex = 1;
			this.prmPayPeriodEveryTwoWeeks.TabStop = true;
			this.prmPayPeriodEveryTwoWeeks.Text = "Every two weeks";
			this.prmPayPeriodEveryTwoWeeks.ToolTipText = "Every two weeks";
			this.prmPayPeriodEveryTwoWeeks.UseVisualStyleBackColor = true;
			this.prmPayPeriodEveryTwoWeeks.CheckedChanged += new System.EventHandler(this.prmPayPeriodEveryTwoWeeks_CheckedChanged);
			// 
			// prmPayPeriodWeekly
			// 
			this.prmPayPeriodWeekly.Actions = null;
			this.prmPayPeriodWeekly.AutoSize = true;
			this.prmPayPeriodWeekly.AutoUseParentDataObject = false;
			this.prmPayPeriodWeekly.Location = new System.Drawing.Point(10, 20);
			this.prmPayPeriodWeekly.Name = "prmPayPeriodWeekly";
			this.prmPayPeriodWeekly.Size = new System.Drawing.Size(67, 18);
			this.prmPayPeriodWeekly.TabIndex = 0;
			this.prmPayPeriodWeekly.TabStop = true;
			this.prmPayPeriodWeekly.Text = "Weekly";
			this.prmPayPeriodWeekly.ToolTipText = "Weekly";
			this.prmPayPeriodWeekly.UseVisualStyleBackColor = true;
			this.prmPayPeriodWeekly.CheckedChanged += new System.EventHandler(this.prmPayPeriodWeekly_CheckedChanged);
			// 
			// textBoxPayPeriodIncome
			// 
			this.textBoxPayPeriodIncome.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.textBoxPayPeriodIncome.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Money;
			this.textBoxPayPeriodIncome.Label = this.labelMonthlyIncome;
			this.textBoxPayPeriodIncome.Location = new System.Drawing.Point(102, 45);
			this.textBoxPayPeriodIncome.Mask = null;
			this.textBoxPayPeriodIncome.Name = "textBoxPayPeriodIncome";
			this.textBoxPayPeriodIncome.OnEnterValue = null;
			this.textBoxPayPeriodIncome.Padding = new System.Windows.Forms.Padding(4);
			this.textBoxPayPeriodIncome.Required = true;
			this.textBoxPayPeriodIncome.Size = new System.Drawing.Size(68, 20);
			this.textBoxPayPeriodIncome.TabIndex = 15;
			this.textBoxPayPeriodIncome.Leave += new System.EventHandler(this.textBoxPayPeriodIncome_Leave);
			// 
			// labelSFEffectiveDate
			// 
			this.labelSFEffectiveDate.Location = new System.Drawing.Point(9, 393);
			this.labelSFEffectiveDate.Name = "labelSFEffectiveDate";
			this.labelSFEffectiveDate.Size = new System.Drawing.Size(80, 20);
			this.labelSFEffectiveDate.TabIndex = 39;
			this.labelSFEffectiveDate.Text = "Effective Date";
			this.labelSFEffectiveDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMonthlyIncome
			// 
			this.labelMonthlyIncome.AutoSize = true;
			this.labelMonthlyIncome.Location = new System.Drawing.Point(6, 45);
			this.labelMonthlyIncome.Name = "labelMonthlyIncome";
			this.labelMonthlyIncome.Size = new System.Drawing.Size(93, 13);
			this.labelMonthlyIncome.TabIndex = 30;
			this.labelMonthlyIncome.Text = "Amount per period";
			this.labelMonthlyIncome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxAnnualIncome
			// 
			this.textBoxAnnualIncome.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Money;
			this.textBoxAnnualIncome.Label = this.labelAnnualIncome;
			this.textBoxAnnualIncome.Location = new System.Drawing.Point(102, 72);
			this.textBoxAnnualIncome.Mask = null;
			this.textBoxAnnualIncome.Name = "textBoxAnnualIncome";
			this.textBoxAnnualIncome.OnEnterValue = null;
			this.textBoxAnnualIncome.Padding = new System.Windows.Forms.Padding(4);
			this.textBoxAnnualIncome.ReadOnly = true;
			this.textBoxAnnualIncome.Size = new System.Drawing.Size(68, 20);
			this.textBoxAnnualIncome.TabIndex = 17;
			this.textBoxAnnualIncome.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelAnnualIncome
			// 
			this.labelAnnualIncome.AutoSize = true;
			this.labelAnnualIncome.Location = new System.Drawing.Point(6, 72);
			this.labelAnnualIncome.Name = "labelAnnualIncome";
			this.labelAnnualIncome.Size = new System.Drawing.Size(67, 13);
			this.labelAnnualIncome.TabIndex = 33;
			this.labelAnnualIncome.Text = "Total Annual";
			this.labelAnnualIncome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textSFPctPov
			// 
			this.textSFPctPov.Enabled = false;
			this.textSFPctPov.InputDataFormatting = iMedica.Prm.Client.UI.BaseControls.InputDataFormattingType.Int32;
			this.textSFPctPov.Label = this.lblSFPctPov;
			this.textSFPctPov.Location = new System.Drawing.Point(312, 393);
			this.textSFPctPov.Mask = null;
			this.textSFPctPov.Name = "textSFPctPov";
			this.textSFPctPov.OnEnterValue = null;
			this.textSFPctPov.Padding = new System.Windows.Forms.Padding(4);
			this.textSFPctPov.Size = new System.Drawing.Size(63, 20);
			this.textSFPctPov.TabIndex = 49;
			this.textSFPctPov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSFPctPov
			// 
			this.lblSFPctPov.AutoSize = true;
			this.lblSFPctPov.Location = new System.Drawing.Point(241, 393);
			this.lblSFPctPov.Name = "lblSFPctPov";
			this.lblSFPctPov.Size = new System.Drawing.Size(66, 13);
			this.lblSFPctPov.TabIndex = 50;
			this.lblSFPctPov.Text = "% of Poverty";
			this.lblSFPctPov.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxSFNote
			// 
			this.textBoxSFNote.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFNote";
			this.textBoxSFNote.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFNote";
			this.textBoxSFNote.Label = this.labelSFNote;
			this.textBoxSFNote.Location = new System.Drawing.Point(386, 287);
			this.textBoxSFNote.Mask = null;
			this.textBoxSFNote.MaximumSize = new System.Drawing.Size(32000, 32000);
			this.textBoxSFNote.Multiline = true;
			this.textBoxSFNote.Name = "textBoxSFNote";
			this.textBoxSFNote.OnEnterValue = null;
			this.textBoxSFNote.Padding = new System.Windows.Forms.Padding(4);
			this.textBoxSFNote.Size = new System.Drawing.Size(186, 62);
			this.textBoxSFNote.TabIndex = 23;
			// 
			// labelSFNote
			// 
			this.labelSFNote.AutoSize = true;
			this.labelSFNote.Location = new System.Drawing.Point(383, 268);
			this.labelSFNote.Name = "labelSFNote";
			this.labelSFNote.Size = new System.Drawing.Size(35, 13);
			this.labelSFNote.TabIndex = 48;
			this.labelSFNote.Text = "Notes";
			this.labelSFNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findsfSchedule
			// 
			this.findsfSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.findsfSchedule.BackColor = System.Drawing.SystemColors.Control;
			this.findsfSchedule.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findsfSchedule.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetail.SFScheduleUid";
			this.findsfSchedule.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetail.SFScheduleUid";
			this.findsfSchedule.DisplayOrderColumn = null;
			this.findsfSchedule.FindTableName = "GarvivexListSFSchedule";
			this.findsfSchedule.Label = this.labelSFSchedule;
			this.findsfSchedule.Location = new System.Drawing.Point(120, 300);
			this.findsfSchedule.Name = "findsfSchedule";
			this.findsfSchedule.Required = true;
			this.findsfSchedule.Size = new System.Drawing.Size(255, 24);
			this.findsfSchedule.TabIndex = 19;
			this.findsfSchedule.ToolTipText = "";
			this.findsfSchedule.SelectionChanged += new System.EventHandler(this.findsfSchedule_SelectionChanged);
			// 
			// labelSFSchedule
			// 
			this.labelSFSchedule.AutoSize = true;
			this.labelSFSchedule.Location = new System.Drawing.Point(9, 300);
			this.labelSFSchedule.Name = "labelSFSchedule";
			this.labelSFSchedule.Size = new System.Drawing.Size(107, 13);
			this.labelSFSchedule.TabIndex = 41;
			this.labelSFSchedule.Text = "Sliding Fee Schedule";
			this.labelSFSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonSFHistory
			// 
			this.buttonSFHistory.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSFHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSFHistory.Image = null;
			this.buttonSFHistory.Location = new System.Drawing.Point(385, 54);
			this.buttonSFHistory.Name = "buttonSFHistory";
			this.buttonSFHistory.Size = new System.Drawing.Size(60, 22);
			this.buttonSFHistory.TabIndex = 24;
			this.buttonSFHistory.Text = "History";
			this.buttonSFHistory.UseVisualStyleBackColor = true;
			this.buttonSFHistory.Click += new System.EventHandler(this.buttonSFHistory_Click);
			// 
			// findSlidingFeeCarrier
			// 
			this.findSlidingFeeCarrier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.findSlidingFeeCarrier.BackColor = System.Drawing.SystemColors.Control;
			this.findSlidingFeeCarrier.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findSlidingFeeCarrier.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFCorporationUid";
			this.findSlidingFeeCarrier.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFCorporationUid";
			this.findSlidingFeeCarrier.DisplayOrderColumn = null;
			this.findSlidingFeeCarrier.FindTableName = "GarvivexViewSFInsuranceCarrier";
			this.findSlidingFeeCarrier.Label = this.labelSlidingFeeCarrier;
			this.findSlidingFeeCarrier.Location = new System.Drawing.Point(120, 269);
			this.findSlidingFeeCarrier.Name = "findSlidingFeeCarrier";
			this.findSlidingFeeCarrier.Required = true;
			this.findSlidingFeeCarrier.Size = new System.Drawing.Size(255, 24);
			this.findSlidingFeeCarrier.TabIndex = 18;
			this.findSlidingFeeCarrier.ToolTipText = "";
			// 
			// labelSlidingFeeCarrier
			// 
			this.labelSlidingFeeCarrier.AutoSize = true;
			this.labelSlidingFeeCarrier.Location = new System.Drawing.Point(9, 269);
			this.labelSlidingFeeCarrier.Name = "labelSlidingFeeCarrier";
			this.labelSlidingFeeCarrier.Size = new System.Drawing.Size(92, 13);
			this.labelSlidingFeeCarrier.TabIndex = 35;
			this.labelSlidingFeeCarrier.Text = "Sliding Fee Carrier";
			this.labelSlidingFeeCarrier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findSFScheduleDetail
			// 
			this.findSFScheduleDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.findSFScheduleDetail.BackColor = System.Drawing.SystemColors.Control;
			this.findSFScheduleDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findSFScheduleDetail.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetailUid";
			this.findSFScheduleDetail.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetailUid";
			this.findSFScheduleDetail.DisplayOrderColumn = null;
			this.findSFScheduleDetail.FindTableName = "GarvivexViewFindSFScheduleDetail";
			this.findSFScheduleDetail.Label = this.labelSFScheduleDetail;
			this.findSFScheduleDetail.Location = new System.Drawing.Point(120, 331);
			this.findSFScheduleDetail.Name = "findSFScheduleDetail";
			this.findSFScheduleDetail.Required = true;
			this.findSFScheduleDetail.Size = new System.Drawing.Size(255, 24);
			this.findSFScheduleDetail.TabIndex = 20;
			this.findSFScheduleDetail.ToolTipText = "";
			// 
			// labelSFScheduleDetail
			// 
			this.labelSFScheduleDetail.AutoSize = true;
			this.labelSFScheduleDetail.Location = new System.Drawing.Point(9, 331);
			this.labelSFScheduleDetail.Name = "labelSFScheduleDetail";
			this.labelSFScheduleDetail.Size = new System.Drawing.Size(87, 13);
			this.labelSFScheduleDetail.TabIndex = 43;
			this.labelSFScheduleDetail.Text = "Sliding Fee Class";
			this.labelSFScheduleDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// findDateSFEffectiveDate
			// 
			this.findDateSFEffectiveDate.BackColor = System.Drawing.SystemColors.Control;
			this.findDateSFEffectiveDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findDateSFEffectiveDate.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFEffectiveDate";
			this.findDateSFEffectiveDate.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFEffectiveDate";
			this.findDateSFEffectiveDate.Label = this.labelSFEffectiveDate;
			this.findDateSFEffectiveDate.Location = new System.Drawing.Point(120, 393);
			this.findDateSFEffectiveDate.Name = "findDateSFEffectiveDate";
			this.findDateSFEffectiveDate.Required = true;
			this.findDateSFEffectiveDate.Size = new System.Drawing.Size(112, 22);
			this.findDateSFEffectiveDate.TabIndex = 22;
			this.findDateSFEffectiveDate.SelectionChanged += new System.EventHandler(this.findDateSFEffectiveDate_SelectionChanged);
			// 
			// findSFFormOfDeclaration
			// 
			this.findSFFormOfDeclaration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.findSFFormOfDeclaration.BackColor = System.Drawing.SystemColors.Control;
			this.findSFFormOfDeclaration.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.findSFFormOfDeclaration.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFFormOfDeclarationUid";
			this.findSFFormOfDeclaration.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.SFFormOfDeclarationUid";
			this.findSFFormOfDeclaration.DisplayOrderColumn = null;
			this.findSFFormOfDeclaration.FindTableName = "GarvivexListSFFormOfDeclaration";
			this.findSFFormOfDeclaration.Label = this.labelSFFormOfDeclaration;
			this.findSFFormOfDeclaration.Location = new System.Drawing.Point(120, 362);
			this.findSFFormOfDeclaration.Name = "findSFFormOfDeclaration";
			this.findSFFormOfDeclaration.Required = true;
			this.findSFFormOfDeclaration.Size = new System.Drawing.Size(255, 24);
			this.findSFFormOfDeclaration.TabIndex = 21;
			this.findSFFormOfDeclaration.ToolTipText = "";
			// 
			// labelSFFormOfDeclaration
			// 
			this.labelSFFormOfDeclaration.AutoSize = true;
			this.labelSFFormOfDeclaration.Location = new System.Drawing.Point(9, 362);
			this.labelSFFormOfDeclaration.Name = "labelSFFormOfDeclaration";
			this.labelSFFormOfDeclaration.Size = new System.Drawing.Size(99, 13);
			this.labelSFFormOfDeclaration.TabIndex = 37;
			this.labelSFFormOfDeclaration.Text = "Form of Declaration";
			this.labelSFFormOfDeclaration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFamilySize
			// 
			this.numFamilySize.AllowRollOver = true;
			this.numFamilySize.BackColor = System.Drawing.SystemColors.InactiveCaption;
			this.numFamilySize.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.FamilySize";
			this.numFamilySize.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.FamilySize";
			this.numFamilySize.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.numFamilySize.IsZeroValidValue = false;
			this.numFamilySize.Label = this.labelFamilySize;
			this.numFamilySize.Location = new System.Drawing.Point(72, 70);
			this.numFamilySize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numFamilySize.Name = "numFamilySize";
			this.numFamilySize.Required = true;
			this.numFamilySize.SaveWhenModified = true;
			this.numFamilySize.Size = new System.Drawing.Size(46, 20);
			this.numFamilySize.TabIndex = 14;
			this.numFamilySize.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numFamilySize.ValueChanged += new System.EventHandler(this.numFamilySize_ValueChanged);
			// 
			// labelFamilySize
			// 
			this.labelFamilySize.AutoSize = true;
			this.labelFamilySize.Location = new System.Drawing.Point(7, 70);
			this.labelFamilySize.Name = "labelFamilySize";
			this.labelFamilySize.Size = new System.Drawing.Size(59, 13);
			this.labelFamilySize.TabIndex = 15;
			this.labelFamilySize.Text = "Family Size";
			this.labelFamilySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxUseSFClass
			// 
			this.checkBoxUseSFClass.Actions = null;
			this.checkBoxUseSFClass.AutoSize = true;
			this.checkBoxUseSFClass.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.UseSFClass";
			this.checkBoxUseSFClass.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.UseSFClass";
			this.checkBoxUseSFClass.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.checkBoxUseSFClass.Location = new System.Drawing.Point(198, 33);
			this.checkBoxUseSFClass.Name = "checkBoxUseSFClass";
			this.checkBoxUseSFClass.Size = new System.Drawing.Size(100, 17);
			this.checkBoxUseSFClass.TabIndex = 13;
			this.checkBoxUseSFClass.Text = "Use SF Classes";
			this.checkBoxUseSFClass.ToolTipText = "Use SF Classes";
			this.checkBoxUseSFClass.UseVisualStyleBackColor = true;
			this.checkBoxUseSFClass.CheckedChanged += new System.EventHandler(this.checkBoxRefusedFSMI_CheckedChanged);
			// 
			// checkBoxRefusedFSMI
			// 
			this.checkBoxRefusedFSMI.Actions = null;
			this.checkBoxRefusedFSMI.AutoSize = true;
			this.checkBoxRefusedFSMI.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.RefusedFSMI";
			this.checkBoxRefusedFSMI.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.RefusedFSMI";
			this.checkBoxRefusedFSMI.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.checkBoxRefusedFSMI.Location = new System.Drawing.Point(6, 43);
			this.checkBoxRefusedFSMI.Name = "checkBoxRefusedFSMI";
			this.checkBoxRefusedFSMI.Size = new System.Drawing.Size(141, 17);
			this.checkBoxRefusedFSMI.TabIndex = 12;
			this.checkBoxRefusedFSMI.Text = "Refused to Provide Info ";
			this.checkBoxRefusedFSMI.ToolTipText = "Refused to Provide Info ";
			this.checkBoxRefusedFSMI.UseVisualStyleBackColor = true;
			this.checkBoxRefusedFSMI.CheckedChanged += new System.EventHandler(this.checkBoxRefusedFSMI_CheckedChanged);
			// 
			// checkBoxNotFedSFQual
			// 
			this.checkBoxNotFedSFQual.Actions = null;
			this.checkBoxNotFedSFQual.AutoSize = true;
			this.checkBoxNotFedSFQual.ColumnName = "GarvivexAccountResponsiblePartyAccountResponsibleParty.NotFedSFQual";
			this.checkBoxNotFedSFQual.ControlContextKey = "GarvivexAccountResponsiblePartyAccountResponsibleParty.NotFedSFQual";
			this.checkBoxNotFedSFQual.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.checkBoxNotFedSFQual.Location = new System.Drawing.Point(6, 19);
			this.checkBoxNotFedSFQual.Name = "checkBoxNotFedSFQual";
			this.checkBoxNotFedSFQual.Size = new System.Drawing.Size(180, 17);
			this.checkBoxNotFedSFQual.TabIndex = 11;
			this.checkBoxNotFedSFQual.Text = "Not Federal Sliding Fee Qualified";
			this.checkBoxNotFedSFQual.ToolTipText = "Not Federal Sliding Fee Qualified";
			this.checkBoxNotFedSFQual.UseVisualStyleBackColor = true;
			this.checkBoxNotFedSFQual.CheckedChanged += new System.EventHandler(this.checkBoxNotFedSFQual_CheckedChanged);
			// 
			// GarvivexControlAccountResponsibleParty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "GarvivexControlAccountResponsibleParty";
			this.Size = new System.Drawing.Size(791, 838);
			((System.ComponentModel.ISupportInitialize)(this.textExternalID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._tabControl)).EndInit();
			this._tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pageGarvivexSettings)).EndInit();
			this.pageGarvivexSettings.ResumeLayout(false);
			this.groupBoxSF.ResumeLayout(false);
			this.groupBoxSF.PerformLayout();
			this.prmGroupBoxIncome.ResumeLayout(false);
			this.prmGroupBoxIncome.PerformLayout();
			this.prmGroupBoxPayPeriod.ResumeLayout(false);
			this.prmGroupBoxPayPeriod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBoxPayPeriodIncome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAnnualIncome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSFPctPov)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxSFNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findsfSchedule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findSlidingFeeCarrier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findSFScheduleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findSFFormOfDeclaration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFamilySize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
        protected iMedica.Prm.Client.UI.BaseControls.PrmTabPage pageGarvivexSettings;
        private System.ComponentModel.IContainer components;
        private iMedica.Prm.Client.UI.BaseControls.PrmGroupBox groupBoxSF;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxNotFedSFQual;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxRefusedFSMI;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelFamilySize;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxUseSFClass;
        private iMedica.Prm.Client.UI.BaseControls.PrmNumericUpDown numFamilySize;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelMonthlyIncome;
        private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textBoxPayPeriodIncome;
        protected iMedica.Prm.Client.UI.BaseControls.PrmCheckBox checkBoxNoIncome;
        private iMedica.Prm.Client.UI.BaseControls.PrmTextBox textBoxAnnualIncome;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelAnnualIncome;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSlidingFeeCarrier;
        public iMedica.Prm.Client.UI.BaseControls.FindTextControl findSFFormOfDeclaration;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFFormOfDeclaration;
        private iMedica.Prm.Client.UI.BaseControls.FindDateBox findDateSFEffectiveDate;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFEffectiveDate;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFSchedule;
        private iMedica.Prm.Client.UI.BaseControls.PrmLabel labelSFScheduleDetail;
        public iMedica.Prm.Client.UI.BaseControls.FindTextControl findSFScheduleDetail;
        public iMedica.Prm.Client.UI.BaseControls.FindTextControl findSlidingFeeCarrier;
        private PrmButton buttonSFHistory;
        public FindTextControl findsfSchedule;
		private PrmTextBox textBoxSFNote;
		private PrmLabel labelSFNote;
		private PrmTextBox textSFPctPov;
		private PrmLabel lblSFPctPov;
        private PrmGroupBox prmGroupBoxIncome;
        private PrmGroupBox prmGroupBoxPayPeriod;
        private PrmRadioButton prmPayPeriodTwiceAMonth;
        private PrmRadioButton prmPayPeriodEveryTwoWeeks;
        private PrmRadioButton prmPayPeriodWeekly;
        private PrmRadioButton prmPayPeriodAnnually;
        private PrmRadioButton prmPayPeriodMonthly;
	}
}
