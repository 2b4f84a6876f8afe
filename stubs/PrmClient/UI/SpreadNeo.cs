// Stand-in for the host client's entity spreads (iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheetDataTemplate<T>,
// PrmSpreadSingleSheetNeo): the data spread of Spread.cs with edits of editable columns written to the row's entity, and
// the click, active-cell, selection and scroll members of the spread.
using System;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Neo.Core;

namespace iMedica.Prm.Client.UI.BaseControls
{
    public class PrmSpreadSingleSheetDataTemplate<T> : PrmSpreadSingleSheetData where T : class, IEntityObject
    {
        public class DataObjectClickEventArgs : EventArgs
        {
            public int Row { get; private set; }
            public int Column { get; private set; }
            public T DataObject { get; private set; }
            public DataObjectClickEventArgs(int row, int column, T dataObject) { Row = row; Column = column; DataObject = dataObject; }
        }

        public class DataObjectEventArgs : EventArgs
        {
            public T DataObject { get; private set; }
            public DataObjectEventArgs(T dataObject) { DataObject = dataObject; }
        }

        public delegate void DataObjectClickEventHandler(object sender, DataObjectClickEventArgs e);
        public delegate void DataObjectEventHandler(object sender, DataObjectEventArgs e);

        /// <summary>A cell was clicked: its row, column and the row's entity.</summary>
        public event DataObjectClickEventHandler DataObjectClick;

        /// <summary>An edited cell was written to its row's entity.</summary>
        public event DataObjectEventHandler DataObjectUpdated;

        public PrmSpreadSingleSheetDataTemplate()
        {
            Sheet = new SheetView(Spread);
            Spread.CellClick += (s, e) => DataObjectClick?.Invoke(this, new DataObjectClickEventArgs(e.Row, e.Column, (T)GetDataObjectForRow(e.Row)));
            Spread.CellEndEdit += (s, e) =>
            {
                T eo = (T)GetDataObjectForRow(e.RowIndex);
                if (eo == null || !SaveWhenModified) return;
                eo.SetProperty(Spread.Columns[e.ColumnIndex].Name, Spread[e.ColumnIndex, e.RowIndex].Value);
                DataObjectUpdated?.Invoke(this, new DataObjectEventArgs(eo));
            };
        }

        public SheetView Sheet { get; private set; }
        public Cells Cells => Sheet.Cells;
        public bool AutoUseParentDataObject { get; set; }
        public bool EditModePermanent { get; set; }
        public bool SaveWhenModified { get; set; }
        public TextTipPolicy TextTipPolicy { get; set; }

        /// <summary>Blank rows need columns, which come with the column definition; the entity list sets the rows after.</summary>
        public int RowCount
        {
            get => Spread.RowCount;
            set { if (Spread.ColumnCount > 0) Spread.RowCount = value; }
        }

        public int ActiveRowIndex => Spread.CurrentCell?.RowIndex ?? -1;

        public int TopRow
        {
            get => Spread.FirstDisplayedScrollingRowIndex;
            set { if (value >= 0 && value < Spread.RowCount) Spread.FirstDisplayedScrollingRowIndex = value; }
        }

        public int BottomRow => Spread.RowCount == 0 ? -1 : TopRow + Math.Max(1, Spread.DisplayedRowCount(true)) - 1;

        public void SetActiveCell(int row, int column) => Spread.CurrentCell = Spread[column, row];

        public void AddSelection(int row, int column, int rowCount, int columnCount)
        {
            for (int r = row; r < row + rowCount; r++)
                for (int c = column; c < column + columnCount; c++)
                    Spread[c, r].Selected = true;
        }

        /// <summary>Columns share the grid's width; rows grow to their text when asked.</summary>
        public void ResizeActiveSheet(bool autoSizeRows)
        {
            Spread.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Spread.AutoSizeRowsMode = autoSizeRows ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }
    }

    public class PrmSpreadSingleSheetNeo : PrmSpreadSingleSheetDataTemplate<IEntityObject> { }
}
