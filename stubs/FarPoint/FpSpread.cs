// Stand-in for the FarPoint.Win.Spread grid that the host client's spreads are built on: a DataGridView with the
// spread's cell-click event.
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// Imitates the spread grid with a read-only, full-row-select DataGridView whose CellClick
    /// fires only for data cells, never for header clicks.
    /// </summary>
    public enum OperationMode { Normal, ExtendedSelect }

    public class CellClickEventArgs : System.EventArgs
    {
        public int Row { get; private set; }
        public int Column { get; private set; }
        public CellClickEventArgs(int row, int column) { Row = row; Column = column; }
    }

    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    public class FpSpread : DataGridView
    {
        public FpSpread()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public new event CellClickEventHandler CellClick;

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellClick?.Invoke(this, new CellClickEventArgs(e.RowIndex, e.ColumnIndex));
        }
    }
}
