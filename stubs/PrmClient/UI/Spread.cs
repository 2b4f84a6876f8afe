// Stand-in for the host client's spreads (iMedica.Prm.Client.UI.BaseControls.PrmSpreadSingleSheet…): a grid of
// entities whose columns come from a named column definition in ColumnDefinitions.xml (button columns too), rows whose
// inactive columns hold true shown grey.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using FarPoint.Win.Spread;
using Neo.Core;

namespace iMedica.Prm.Client.UI.BaseControls
{
    public class PrmSpreadSingleSheet : UserControl, System.ComponentModel.ISupportInitialize
    {
        static XmlDocument definitions;
        public FpSpread Spread { get; } = new FpSpread { Dock = DockStyle.Fill };
        public OperationMode OperationMode { get; set; }
        public string ColumnDefinitionName { get; set; }

        public PrmSpreadSingleSheet() { Controls.Add(Spread); }

        /// <summary>The definition of a grid: its Column elements (name, caption, datatype) and the edit screen of its rows.</summary>
        public static XmlElement Definition(string name)
        {
            if (definitions == null)
            {
                definitions = new XmlDocument();
                using (var s = typeof(PrmSpreadSingleSheet).Assembly.GetManifestResourceStream("PrmClient.ColumnDefinitions.xml")) definitions.Load(s);
            }
            return name == null ? null : definitions.DocumentElement.SelectSingleNode("Definition[@name='" + name + "']") as XmlElement;
        }

        protected List<XmlElement> Columns => Definition(ColumnDefinitionName)?.SelectNodes("Column").Cast<XmlElement>().ToList() ?? new List<XmlElement>();

        public XmlNode GetColumnProperties(int column) => Columns.ElementAtOrDefault(column);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PrmSpreadSingleSheetData : PrmSpreadSingleSheet
    {
        public delegate object GetDataObjectValueDelegate(object o, string name, string datatype, ref bool handled);

        readonly List<IEntityObject> rows = new List<IEntityObject>();
        IEnumerable entityList;

        public GetDataObjectValueDelegate GetDataObjectValueMethod { get; set; }

        /// <summary>Semicolon-separated (dotted) columns: a row is inactive when one of them holds true.</summary>
        public string InactiveColumnName { get; set; }

        public IEnumerable EntityList
        {
            get => entityList;
            set { entityList = value; Fill(); }
        }

        public IEntityObject GetDataObjectForRow(int row) => row >= 0 && row < rows.Count ? rows[row] : null;

        /// <summary>Shows the entity list: one row an entity, each cell what the value method answers or else the column's
        /// value; button and editable columns as the definition says, inactive rows grey.</summary>
        void Fill()
        {
            List<XmlElement> columns = Columns;
            rows.Clear();
            Spread.Rows.Clear();
            Spread.Columns.Clear();
            Spread.ReadOnly = false;
            foreach (XmlElement c in columns)
            {
                DataGridViewColumn column = c.GetAttribute("datatype") == "button"
                    ? new DataGridViewButtonColumn { Text = c.GetAttribute("text"), UseColumnTextForButtonValue = true, FillWeight = 20 }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                column.Name = c.GetAttribute("name");
                column.HeaderText = c.GetAttribute("caption");
                column.ReadOnly = c.GetAttribute("edit") != "true";
                Spread.Columns.Add(column);
            }
            if (entityList == null) return;
            foreach (IEntityObject eo in entityList)
            {
                rows.Add(eo);
                int i = Spread.Rows.Add(columns.Select(c => (object)CellText(eo, c.GetAttribute("name"), c.GetAttribute("datatype"))).ToArray());
                if (InactiveColumnName != null && InactiveColumnName.Split(';').Any(p => eo.GetProperty(p) is bool b && b))
                    Spread.Rows[i].DefaultCellStyle.ForeColor = SystemColors.GrayText;
            }
        }

        string CellText(IEntityObject eo, string name, string datatype)
        {
            if (datatype == "button") return null;
            bool handled = false;
            object value = GetDataObjectValueMethod?.Invoke(eo, name, datatype, ref handled);
            if (!handled && value == null) value = eo.GetProperty(name);
            if (value is DateTime d) return d.ToString("d", CultureInfo.CurrentCulture);
            if (datatype == "money" && value != null && !(value is string)) return Convert.ToDecimal(value).ToString("C", CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
