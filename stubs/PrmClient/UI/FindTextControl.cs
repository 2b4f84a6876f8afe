// Stand-in for the host client's lookup box (iMedica.Prm.Client.UI.BaseControls.FindTextControl): shows the name of
// the row it holds from its FindTableName and picks one (or, with MultiSelect or unbound, several) from a list of that table's rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Neo.Core;

namespace iMedica.Prm.Client.UI.BaseControls
{
    public enum FindControlLabelPosition { Left }

    public class SelectedItem
    {
        public Guid GuidKey { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
    }

    public class SelectedItemCollection : IEnumerable
    {
        internal readonly List<SelectedItem> List = new List<SelectedItem>();
        public int Count => List.Count;
        public SelectedItem Item(Guid key) => List.FirstOrDefault(i => i.GuidKey == key);
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class FindTextControl : UserControl, ISupportInitialize, IPrmBound
    {
        readonly TextBox box = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        readonly Button pick = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };

        public FindTextControl()
        {
            Height = 21;
            Controls.Add(box);
            Controls.Add(pick);
            pick.Click += (s, e) => Pick();
        }

        /// <summary>An auto-sized lookup keeps its width and is one text line high.</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize) => new System.Drawing.Size(Width, 21);

        public string ColumnName { get; set; }
        public string ControlContextKey { get; set; }
        public string FindTableName { get; set; }
        public string NameColumnName { get; set; }
        public string DisplayOrderColumn { get; set; }
        public string RelationStoredProcedure { get; set; }
        public string RelationTable { get; set; }
        public PrmLabel Label { get; set; }
        public string LabelText { get; set; }
        public FindControlLabelPosition LabelPosition { get; set; }
        public int LeftSideOffset { get; set; }
        public object Actions { get; set; }
        public bool MultiSelect { get; set; }
        public bool ReadOnly { get => !pick.Enabled; set => pick.Enabled = !value; }
        public bool Required { get; set; }
        public bool SaveWhenModified { get; set; }
        public bool Modified { get; set; }
        public string ToolTipText { get; set; }
        public string Caption => Label?.Text ?? LabelText ?? Name;
        public event EventHandler SelectionChanged;
        public ControlContext ControlContext { get; } = new ControlContext();

        public SelectedItemCollection SelectedItems { get; } = new SelectedItemCollection();
        public Guid SelectedGuid => SelectedItems.List.Count > 0 ? SelectedItems.List[0].GuidKey : Guid.Empty;
        public string SelectedTag => SelectedItems.List.Count > 0 ? SelectedItems.List[0].Tag : null;
        public override string Text { get => box.Text; set => box.Text = value; }

        public object BoundValue
        {
            get => MultiSelect ? (object)SelectedItems.List.Select(i => i.GuidKey).ToList() : SelectedGuid == Guid.Empty ? (object)null : SelectedGuid;
            set => Show(value == null ? new Guid[0] : new[] { (Guid)Values.To(value, typeof(Guid)) });
        }

        ObjectContext Context => PrmDOUserControl.ContextOf(this);

        /// <summary>A label text on the left takes LeftSideOffset of the control's width, or what the text needs.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!string.IsNullOrEmpty(LabelText) && LabelPosition == FindControlLabelPosition.Left)
                Controls.Add(new Label { Text = LabelText, Dock = DockStyle.Left, Width = Math.Max(LeftSideOffset, TextRenderer.MeasureText(LabelText, Font).Width + 4), TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
        }

        /// <summary>Shows the row that the bound column of the screen's entity holds.</summary>
        public void LoadData()
        {
            PrmDOUserControl screen = PrmDOUserControl.ScreenOf(this);
            IEntityObject eo = screen?.DataObject?.EO;
            BoundValue = eo == null || ColumnName == null ? null : eo.GetProperty(ColumnName);
            Modified = false;
        }

        /// <summary>Selects the given row, as a pick would.</summary>
        public void LoadData(Guid key) => Select(key == Guid.Empty ? new Guid[0] : new[] { key });

        public void Clear() => Select(new Guid[0]);

        void Select(IEnumerable<Guid> keys)
        {
            Show(keys);
            Modified = true;
            if (SaveWhenModified) PrmDOUserControl.WriteThrough(this);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        void Show(IEnumerable<Guid> keys)
        {
            SelectedItems.List.Clear();
            foreach (Guid key in keys.Where(k => k != Guid.Empty))
            {
                EntityObject row = Context?.GetObjectFromTable(FindTableName, key) as EntityObject;
                if (row != null) SelectedItems.List.Add(Item(row));
            }
            box.Text = string.Join(", ", SelectedItems.List.Select(i => i.Name));
        }

        SelectedItem Item(EntityObject row) => new SelectedItem
        {
            GuidKey = (Guid)row.PrimaryKey,
            Name = Convert.ToString(row.GetProperty(NameColumnName != null && NameColumnName.Contains(".") ? NameColumnName.Substring(NameColumnName.LastIndexOf('.') + 1) : "Name")),
            Tag = Convert.ToString(row.GetProperty("Code") ?? row.GetProperty("ExternalID")),
        };

        /// <summary>The host's pick list: the table's rows by name, one or several (MultiSelect, or unbound: its screen reads SelectedItems).</summary>
        void Pick()
        {
            ObjectContext context = Context;
            if (context == null || FindTableName == null) return;
            var rows = context.All(EntityMap.TableType(FindTableName)).Where(ControlContext.Matches).Select(Item).OrderBy(i => i.Name).ToList();
            using (Form form = new Form { Text = Caption, Width = 320, Height = 360, StartPosition = FormStartPosition.CenterParent })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, SelectionMode = MultiSelect || string.IsNullOrEmpty(ColumnName) ? SelectionMode.MultiExtended : SelectionMode.One, DisplayMember = "Name" };
                list.Items.AddRange(rows.ToArray());
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) == DialogResult.OK)
                    Select(list.SelectedItems.Cast<SelectedItem>().Select(i => i.GuidKey).ToList());
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
