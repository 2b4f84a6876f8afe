// Stand-in for the FarPoint.Win.Spread sheet, its cells and the button cell type: a view over the FpSpread
// (a DataGridView) that sets how rows are selected and tells a cell's type from its grid column.
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public enum SelectionPolicy { Single, MultiRange }

    public enum SelectionUnit { Cell, Row }

    public enum TextTipPolicy { Fixed }

    public class SheetView
    {
        readonly FpSpread spread;

        public SheetView(FpSpread spread)
        {
            this.spread = spread;
            Cells = new Cells(spread);
        }

        public OperationMode OperationMode { get; set; }

        public SelectionPolicy SelectionPolicy
        {
            get => spread.MultiSelect ? SelectionPolicy.MultiRange : SelectionPolicy.Single;
            set => spread.MultiSelect = value != SelectionPolicy.Single;
        }

        public SelectionUnit SelectionUnit
        {
            get => spread.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? SelectionUnit.Row : SelectionUnit.Cell;
            set => spread.SelectionMode = value == SelectionUnit.Row ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
        }

        public Cells Cells { get; private set; }
    }

    public class Cells
    {
        readonly FpSpread spread;
        public Cells(FpSpread spread) { this.spread = spread; }
        public Cell this[int row, int column] => new Cell(spread[column, row]);
    }

    public class Cell
    {
        readonly DataGridViewCell cell;
        public Cell(DataGridViewCell cell) { this.cell = cell; }

        /// <summary>A button cell (captioned with its column's text) or, for a plain text cell, null.</summary>
        public global::FarPoint.Win.Spread.CellType.ICellType CellType =>
            cell.OwningColumn is DataGridViewButtonColumn b ? new global::FarPoint.Win.Spread.CellType.ButtonCellType { Text = b.Text } : null;
    }
}

namespace FarPoint.Win.Spread.CellType
{
    public interface ICellType { }

    public class ButtonCellType : ICellType
    {
        public string Text { get; set; }
    }
}

namespace FarPoint.Win.Spread.Model { internal class Namespace { } }
