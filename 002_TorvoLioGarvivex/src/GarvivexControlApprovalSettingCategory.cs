/*
 * A WinForms user control for editing an approval-setting category. A grid lists the category's
 * related approval-setting rows, and buttons add rows through a dialog, move the selected row, and
 * show or hide inactive rows. InitDOControl sets up the grid, then LoadData fills it through
 * PopulateSpread. Each add, delete or move re-runs PopulateSpread and calls
 * _spread_DataObjectSaved to enable the parent form's accept button. SaveData blocks saving a
 * category that has no related rows. The setting and period Guids given to the constructor stay
 * fixed and scope every query.
 */
namespace TorvoLio.Garvivex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using FarPoint.Win.Spread;
    using FarPoint.Win.Spread.CellType;
    using FarPoint.Win.Spread.Model;

    using iMedica.Prm.BusinessObject;
    using iMedica.Prm.Client.Data;
    using iMedica.Prm.Client.UI.BaseControls;
    using iMedica.Prm.Client.UI.ChargeTicket;

    using Neo.Core;
    using Neo.Framework;

    public class GarvivexControlApprovalSettingCategory : PrmDOUserControl
    {
        #region INITIALIZE

        private PrmCheckBox _checkBoxShowInactive;
        private PrmSpreadSingleSheetNeo _spread;
        private System.ComponentModel.IContainer components;
        private string _approvalSettingUidColumnName;
        private PrmButton _buttonAdd;
        private PrmButton _buttonMoveDown;
        private PrmButton _buttonMoveUp;
        private PrmGroupBox _groupBoxDisplayOrder;
        protected GarvivexControlApprovalSettingGenericList _controlGenericList;

        /// <summary>
        /// Nothing in this class reassigns this field, so the panel members below always take their
        /// non-DX branch.
        /// </summary>
        private ChargeTicketType _chargeTicketType = ChargeTicketType.SO;
        private Guid _approvalSettingUid;
        private Guid _approvalPeriodUid;

        /// <summary>
        /// PopulateSpread uses both Guids to filter rows, and the Add dialog receives them through
        /// GarvivexControlCopyFrom.
        /// </summary>
        public GarvivexControlApprovalSettingCategory(Guid approvalSettingUid, Guid approvalPeriodUid)
        {
            this.InitializeComponent();

            _approvalSettingUidColumnName = "ApprovalSettingUid";
            _approvalSettingUid = approvalSettingUid;
            _approvalPeriodUid = approvalPeriodUid;
        }

        /// <summary>
        /// Provides logic to dispose of custom objects associated with the control when the control is
        /// disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: components are disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The move buttons start disabled and are first enabled when a grid row is clicked (see
        /// SetupDisplayOrderButtons).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._checkBoxShowInactive = new iMedica.Prm.Client.UI.BaseControls.PrmCheckBox();
            this._spread = new iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheetNeo();
            this._buttonAdd = new iMedica.Prm.Client.UI.BaseControls.PrmButton(this.components);
            this._groupBoxDisplayOrder = new iMedica.Prm.Client.UI.BaseControls.PrmGroupBox(this.components);
            this._buttonMoveDown = new iMedica.Prm.Client.UI.BaseControls.PrmButton(this.components);
            this._buttonMoveUp = new iMedica.Prm.Client.UI.BaseControls.PrmButton(this.components);
            this._controlGenericList = new GarvivexControlApprovalSettingGenericList();
            ((System.ComponentModel.ISupportInitialize)(this._spread)).BeginInit();
            this._groupBoxDisplayOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // _checkBoxShowInactive
            // 
            this._checkBoxShowInactive.Actions = null;
            this._checkBoxShowInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._checkBoxShowInactive.ColumnName = null;
            this._checkBoxShowInactive.ControlContextKey = null;
            this._checkBoxShowInactive.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this._checkBoxShowInactive.Location = new System.Drawing.Point(4, 505);
            this._checkBoxShowInactive.Name = "_checkBoxShowInactive";
            this._checkBoxShowInactive.Size = new System.Drawing.Size(192, 20);
            this._checkBoxShowInactive.TabIndex = 3;
            this._checkBoxShowInactive.Text = "Show Inactive";
            this._checkBoxShowInactive.Click += new System.EventHandler(this._checkBoxShowInactive_Click);
            // 
            // _spread
            // 
            this._spread.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._spread.AutoUseParentDataObject = false;
            this._spread.BackColor = System.Drawing.Color.White;
            this._spread.ColumnDefinitionName = null;
            this._spread.EditModePermanent = false;
            this._spread.Location = new System.Drawing.Point(4, 173);
            this._spread.Name = "_spread";
            this._spread.RowCount = 10;
            this._spread.SaveWhenModified = true;
            this._spread.Size = new System.Drawing.Size(749, 321);
            this._spread.TabIndex = 2;
            this._spread.TextTipPolicy = FarPoint.Win.Spread.TextTipPolicy.Fixed;
            this._spread.DataObjectClick += new iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheetDataTemplate<Neo.Core.IEntityObject>.DataObjectClickEventHandler(this._spread_NeoEntityHighlighted);
            this._spread.DataObjectUpdated += new iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheetDataTemplate<Neo.Core.IEntityObject>.DataObjectEventHandler(this._spread_DataObjectSaved);
            // 
            // _buttonAdd
            // 
            this._buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonAdd.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this._buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._buttonAdd.Image = null;
            this._buttonAdd.Location = new System.Drawing.Point(681, 505);
            this._buttonAdd.Name = "_buttonAdd";
            this._buttonAdd.Size = new System.Drawing.Size(72, 22);
            this._buttonAdd.TabIndex = 4;
            this._buttonAdd.Text = "&Add Item";
            this._buttonAdd.Click += new System.EventHandler(this._buttonAdd_Click);
            // 
            // _groupBoxDisplayOrder
            // 
            this._groupBoxDisplayOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxDisplayOrder.Controls.Add(this._buttonMoveDown);
            this._groupBoxDisplayOrder.Controls.Add(this._buttonMoveUp);
            this._groupBoxDisplayOrder.Location = new System.Drawing.Point(669, 101);
            this._groupBoxDisplayOrder.Name = "_groupBoxDisplayOrder";
            this._groupBoxDisplayOrder.Size = new System.Drawing.Size(84, 56);
            this._groupBoxDisplayOrder.TabIndex = 5;
            this._groupBoxDisplayOrder.TabStop = false;
            this._groupBoxDisplayOrder.Text = "Display Order";
            // 
            // _buttonMoveDown
            // 
            this._buttonMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonMoveDown.Enabled = false;
            this._buttonMoveDown.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this._buttonMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._buttonMoveDown.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold);
            this._buttonMoveDown.Image = null;
            this._buttonMoveDown.Location = new System.Drawing.Point(48, 24);
            this._buttonMoveDown.Name = "_buttonMoveDown";
            this._buttonMoveDown.Size = new System.Drawing.Size(22, 22);
            this._buttonMoveDown.TabIndex = 4;
            this._buttonMoveDown.Text = "6";
            this._buttonMoveDown.ToolTipText = "Click to move this item down";
            this._buttonMoveDown.Click += new System.EventHandler(this._buttonMoveDown_Click);
            // 
            // _buttonMoveUp
            // 
            this._buttonMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonMoveUp.Enabled = false;
            this._buttonMoveUp.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this._buttonMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._buttonMoveUp.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Bold);
            this._buttonMoveUp.Image = null;
            this._buttonMoveUp.Location = new System.Drawing.Point(16, 24);
            this._buttonMoveUp.Name = "_buttonMoveUp";
            this._buttonMoveUp.Size = new System.Drawing.Size(22, 22);
            this._buttonMoveUp.TabIndex = 3;
            this._buttonMoveUp.Text = "5";
            this._buttonMoveUp.ToolTipText = "Click to move this item up";
            this._buttonMoveUp.Click += new System.EventHandler(this._buttonMoveUp_Click);
            // 
            // _controlGenericList
            // 
            this._controlGenericList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._controlGenericList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._controlGenericList.BackColor = System.Drawing.Color.White;
            this._controlGenericList.IsFormResizable = true;
            this._controlGenericList.Location = new System.Drawing.Point(0, 1);
            this._controlGenericList.Margin = new System.Windows.Forms.Padding(2);
            this._controlGenericList.Name = "_controlGenericList";
            this._controlGenericList.ShowTranslate = false;
            this._controlGenericList.Size = new System.Drawing.Size(663, 158);
            this._controlGenericList.TabIndex = 6;
            this._controlGenericList.Load += new System.EventHandler(this._controlGenericList_Load);
            // 
            // GarvivexControlApprovalSettingCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._controlGenericList);
            this.Controls.Add(this._groupBoxDisplayOrder);
            this.Controls.Add(this._buttonAdd);
            this.Controls.Add(this._spread);
            this.Controls.Add(this._checkBoxShowInactive);
            this.Name = "GarvivexControlApprovalSettingCategory";
            this.Size = new System.Drawing.Size(757, 529);
            ((System.ComponentModel.ISupportInitialize)(this._spread)).EndInit();
            this._groupBoxDisplayOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Signed Method Implementation

        /// <summary>
        /// Must run before LoadData so the grid has its column definition before PopulateSpread
        /// assigns rows. The cast on the last line throws if the parent form is not a FormEdit.
        /// </summary>
        public override void InitDOControl(PrmDataObject dataObjectParm)
        {
            base.InitDOControl(dataObjectParm);

            this.MarkRelTableAsLoaded = true;

            _spread.ColumnDefinitionName = "GarvivexRelApprovalSetting";
            _checkBoxShowInactive.Text = "Show Inactive Procedure";
            // Holds two column names separated by a semicolon, so both the row's own inactive flag
            // and its procedure's flag are named.
            _spread.InactiveColumnName = "Inactive;Procedure.Inactive";
            _spread.ResizeActiveSheet(false);
            // Together these three settings allow selecting only one whole row at a time, which
            // the move buttons rely on through ActiveRowIndex.
            _spread.Sheet.OperationMode = OperationMode.ExtendedSelect;
            _spread.Sheet.SelectionPolicy = SelectionPolicy.Single;
            _spread.Sheet.SelectionUnit = SelectionUnit.Row;
            ((FormEdit)ParentDOForm).IsResizable = true;
        }

        public override void LoadData()
        {
            base.LoadData();
            PopulateSpread();
        }

        public override bool SaveData(bool bBypassRequiredCheck)
        {
            // The cast assumes the data object's entity is a GarvivexListApprovalSettingCategory.
            // Zero related rows shows a warning and returns false before any field validation.
            if (((GarvivexListApprovalSettingCategory)this.DataObject.EO).
                GarvivexRelApprovalSettingApprovalSettingCategory.Count == 0)
            {
                this.ShowRequirementDialog();
                return false;
            }

            // base.SaveData runs only after both the row-count check and the generic list's field
            // validation pass.
            if (!_controlGenericList.ValidateFields())
                return false;

            return base.SaveData(bBypassRequiredCheck);
        }

        #endregion

        #region Private

        private void ShowRequirementDialog()
        {
            MessageBox.Show(this, "A Category cannot be created without codes.  Please add at least one code to continue.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Marks the panel type as loaded and ListProcedure as not loaded in the data object's
        /// context before querying.
        /// </summary>
        private void PopulateSpread()
        {
            this.MarkPanelTableAsLoaded = true;
            this.MarkCodeTableAsLoaded = false;

            // Matches rows by approval setting and by this data object's category. The period
            // clause compares ApprovalPeriodUid against null and against the current period.
            Neo.Core.IEntityObjectList<iMedica.Prm.BusinessObject.GarvivexRelApprovalSetting>
                garvivexRelApprovalSettings = new GarvivexRelApprovalSettingFactory(this.DataObject.Context).Find(
                     this._approvalSettingUidColumnName + " = {0} AND " + this.CategoryUidColumnName + " = {1} AND " +
                     "(ApprovalPeriodUid = {2} OR ApprovalPeriodUid = {3})",
                     this._approvalSettingUid,
                     this.DataObject.GetGuid(this.CategoryUidColumnName),
                     null,
                     this._approvalPeriodUid);

            // When unchecked, only rows whose CategoryCodePanelInactive equals false are kept. The
            // filter reuses the checkbox value, which is false in this branch.
            if (!_checkBoxShowInactive.Checked)
            {
                Neo.Core.IEntityObjectList<iMedica.Prm.BusinessObject.GarvivexRelApprovalSetting>
                    filteredList = ObjectContext.EntityMapFactory.
                        CreateEntityList<iMedica.Prm.BusinessObject.GarvivexRelApprovalSetting>();

                garvivexRelApprovalSettings.Find(filteredList, "CategoryCodePanelInactive = {0}", _checkBoxShowInactive.Checked);
                garvivexRelApprovalSettings = filteredList;
            }

            // Sorting by DisplayOrder makes the row index follow display order. The move handlers
            // depend on this, since they re-query and then shift the active row by one.
            garvivexRelApprovalSettings.Sort("DisplayOrder", Neo.Core.SortDirection.Asc);
            _spread.EntityList = (System.Collections.IList)garvivexRelApprovalSettings;
        }

        /// <summary>
        /// ListProcedure is unmarked in the child context before the category is found there for
        /// the Add dialog.
        /// </summary>
        private PrmDataObject PullListCatergoryObjectIntoContext(ObjectContext objectContext)
        {
            objectContext.UnMarkAsLoaded(typeof(ListProcedure));
            return new PrmDataObject(new iMedica.Prm.BusinessObject.GarvivexListApprovalSettingCategoryFactory(objectContext).FindObject(this.CategoryUid));
        }

        private PrmDataObject PullRelApprovalSettingObjectIntoContext(Guid relApprovalSettingUid, ObjectContext objectContext)
        {
            return new PrmDataObject(new GarvivexRelApprovalSettingFactory(objectContext).FindObject(relApprovalSettingUid));
        }

        private PrmDataObject PullListPanelObjectIntoContext(Guid panelUid, ObjectContext objectContext)
        {
            MessageBox.Show(this, "DEVELOPER - Panels not implemented...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        /// <summary>
        /// Example with 4 rows: row 0 enables only Down, row 3 enables only Up, rows 1 and 2 enable
        /// both. A single-row grid disables both.
        /// </summary>
        private void SetupDisplayOrderButtons(int SelectedRow)
        {
            if (_spread.RowCount == 1)
            {
                _buttonMoveDown.Enabled = false;
                _buttonMoveUp.Enabled = false;
                return;
            }

            if (SelectedRow == 0)
            {
                _buttonMoveDown.Enabled = true;
                _buttonMoveUp.Enabled = false;
                return;
            }

            if (SelectedRow == _spread.RowCount - 1)
            {
                _buttonMoveDown.Enabled = false;
                _buttonMoveUp.Enabled = true;
                return;
            }

            _buttonMoveDown.Enabled = true;
            _buttonMoveUp.Enabled = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Updates the move buttons for the clicked row. Clicking a button cell whose text is "X"
        /// deletes that row's object, enables Accept and re-queries so the row disappears.
        /// </summary>
        private void _spread_NeoEntityHighlighted(object sender, PrmSpreadSingleSheetNeo.DataObjectClickEventArgs e)
        {
            this.SetupDisplayOrderButtons(e.Row);

            FarPoint.Win.Spread.Cell activatedCell = _spread.Cells[e.Row, e.Column];
            if (activatedCell.CellType is ButtonCellType && ((ButtonCellType)activatedCell.CellType).Text == "X")
            {
                e.DataObject.Delete();
                this._spread_DataObjectSaved(this, null);
                PopulateSpread();
            }
        }

        /// <summary>
        /// Ignores its arguments, so other handlers call it with null. It assumes the parent form's
        /// AcceptButton is a PrmButton.
        /// </summary>
        private void _spread_DataObjectSaved(object sender, PrmSpreadSingleSheetNeo.DataObjectEventArgs e)
        {
            ((PrmButton)ParentDOForm.AcceptButton).Enabled = true;
        }

        /// <summary>
        /// Opens the add dialog on a child context. Changes are saved only when the dialog returns
        /// OK, and the grid then reloads. The child context is detached from the parent form in
        /// both cases before the using block disposes it.
        /// </summary>
        private void _buttonAdd_Click(object sender, System.EventArgs e)
        {
            using (ObjectContext childContext = ParentDOForm.GetChildObjectContext())
            {
                // A DBNull Name is filled with "temporary" before the dialog opens.
                if (this.DataObject.EO.IsDBNullValue("Name"))
                    this.DataObject.EO.SetProperty("Name", "temporary");

                using (FormEdit edit = new FormEdit("Add " + CategoryType + " Items", this.PullListCatergoryObjectIntoContext(childContext), new GarvivexControlCopyFrom(this._approvalSettingUidColumnName, this._approvalSettingUid, this._approvalPeriodUid)))
                {
                    if (edit.ShowDialog(this) == DialogResult.OK)
                    {
                        childContext.SaveChanges(true, 30, null, null);
                        this._spread_DataObjectSaved(sender, null);
                        PopulateSpread();
                    }
                }
                ParentDOForm.DetachChildContext(childContext);
            }
        }

        /// <summary>
        /// Lowers the active row's DisplayOrder, re-queries, then selects the row above it. The
        /// button is only enabled when a row above exists.
        /// </summary>
        private void _buttonMoveUp_Click(object sender, EventArgs e)
        {
            int topRow = _spread.TopRow;

            int currentRow = _spread.ActiveRowIndex;
            ((GarvivexRelApprovalSetting)_spread.GetDataObjectForRow(currentRow)).DecrementDisplayOrder();

            PopulateSpread();

            _spread.SetActiveCell(--currentRow, 2);
            _spread.AddSelection(currentRow, 0, 1, 1);
            this.SetupDisplayOrderButtons(currentRow);

            // Scrolls only when the moved row rises above the view. For example, with topRow 5,
            // moving row 5 up to 4 sets TopRow to 4, while moving row 7 up to 6 keeps 5.
            _spread.TopRow = (topRow < currentRow) ? topRow : currentRow;

            _spread_DataObjectSaved(sender, null);
        }

        /// <summary>
        /// Mirror of the move-up handler. It also records BottomRow so the moved row stays visible
        /// after the re-query.
        /// </summary>
        private void _buttonMoveDown_Click(object sender, EventArgs e)
        {
            int topRow = _spread.TopRow;
            int bottomRow = _spread.BottomRow;

            int currentRow = _spread.ActiveRowIndex;
            ((GarvivexRelApprovalSetting)_spread.GetDataObjectForRow(currentRow)).IncrementDisplayOrder();

            PopulateSpread();

            _spread.SetActiveCell(++currentRow, 2);
            _spread.AddSelection(currentRow, 0, 1, 1);
            this.SetupDisplayOrderButtons(currentRow);

            // Example: topRow 0 and bottomRow 9, moving row 9 to 10 gives 0 + (10 - 9) = 1, so the
            // view scrolls by one row. If the new row is still at or above the bottom, TopRow
            // stays the same.
            _spread.TopRow = (bottomRow >= currentRow) ? topRow : topRow + (currentRow - bottomRow);

            _spread_DataObjectSaved(sender, null);
        }

        /// <summary>
        /// Re-queries so the inactive filter in PopulateSpread reflects the new checkbox state.
        /// </summary>
        private void _checkBoxShowInactive_Click(object sender, System.EventArgs e)
        {
            PopulateSpread();
        }
        #endregion EVENTS

        #region Internal Properties

        private string CategoryUidColumnName
        {
            get { return "ApprovalSettingCategoryUid"; }
        }

        /// <summary>
        /// Reads the category key from the bound data object. It is used to find the category in
        /// the Add dialog's child context.
        /// </summary>
        private Guid CategoryUid
        {
            get { return this.DataObject.GetGuid(CategoryUidColumnName); }
        }

        private string RelTableUidColumnName
        {
            get { return "RelApprovalSettingUid"; }
        }

        private string CategoryType
        {
            get { return "Approval Setting"; }
        }

        private bool MarkRelTableAsLoaded
        {
            set { }
        }

        /// <summary>
        /// Picks the diagnosis panel type for DX tickets and the procedure panel type otherwise. It
        /// then marks or unmarks that type as loaded in the data object's context.
        /// </summary>
        private bool MarkPanelTableAsLoaded
        {
            set
            {
                if (value)
                {
                    if (_chargeTicketType == ChargeTicketType.DX)
                        this.DataObject.Context.MarkAsLoaded(typeof(ListDiagnosisPanel));
                    else
                        this.DataObject.Context.MarkAsLoaded(typeof(ListProcedurePanel));
                }
                else
                {
                    if (_chargeTicketType == ChargeTicketType.DX)
                        this.DataObject.Context.UnMarkAsLoaded(typeof(ListDiagnosisPanel));
                    else
                        this.DataObject.Context.UnMarkAsLoaded(typeof(ListProcedurePanel));
                }
            }
        }

        /// <summary>
        /// Only toggles ListProcedure's loaded marker; PopulateSpread sets it to false before each
        /// query.
        /// </summary>
        private bool MarkCodeTableAsLoaded
        {
            set
            {
                if (value)
                    this.DataObject.Context.MarkAsLoaded(typeof(ListProcedure));
                else
                    this.DataObject.Context.UnMarkAsLoaded(typeof(ListProcedure));
            }
        }

        /// <summary>
        /// Each read creates a new control instance.
        /// </summary>
        private PrmDOUserControl RelChargeTicketEditControl
        {
            get { return new ControlRelChargeTicketProcedure(); }
        }

        /// <summary>
        /// Follows the same DX versus other split as MarkPanelTableAsLoaded.
        /// </summary>
        private string PanelUidColumnName
        {
            get
            {
                if (_chargeTicketType == ChargeTicketType.DX)
                    return "DiagnosisPanelUid";
                else
                    return "ProcedurePanelUid";
            }
        }
        #endregion INTERNAL ROPERTIES

        private void _controlGenericList_Load(object sender, EventArgs e)
        {

        }
    }
}
