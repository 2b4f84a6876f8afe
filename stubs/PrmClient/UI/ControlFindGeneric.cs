// Stand-in for the host client's find screens (iMedica.Prm.Client.UI.PrmGeneralControls.Find.ControlFindGeneric and
// its form): the criteria controls build a qualifier, Search lists the matching rows of the table in the spread, and
// Modify opens the table's edit screen on the chosen row.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using Neo.Core;
using Neo.Core.Qualifiers;

namespace iMedica.Prm.Client.UI.BaseControls
{
    /// <summary>What a find screen searches: a table of a context.</summary>
    public class FindDBAccess
    {
        public ObjectContext Context { get; private set; }
        public string TableName { get; private set; }
        public FindDBAccess(ObjectContext context, string tableName) { Context = context; TableName = tableName; }
    }
}

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Find
{
    public class ControlFindGeneric : PrmDOUserControl
    {
        readonly FindDBAccess findDBAccess;
        protected PrmLabel labelExternalId = new PrmLabel { Name = "labelExternalId", Text = "ID", Location = new Point(8, 6), AutoSize = true };
        protected PrmTextBox textExternalId = new PrmTextBox { Name = "textExternalId", ColumnName = "ExternalID", Location = new Point(94, 3), Size = new Size(120, 20) };
        protected PrmLabel labelName = new PrmLabel { Name = "labelName", Text = "Name", Location = new Point(8, 34), AutoSize = true };
        protected PrmTextBox textName = new PrmTextBox { Name = "textName", ColumnName = "Name", Location = new Point(94, 32), Size = new Size(287, 20) };
        protected PrmCheckBox checkIncludeInactive = new PrmCheckBox { Name = "checkIncludeInactive", Text = "Include Inactive", Location = new Point(8, 127), AutoSize = true };
        protected PrmCheckBox checkIncludeHidden = new PrmCheckBox { Name = "checkIncludeHidden", Text = "Include Hidden", Location = new Point(166, 127), AutoSize = true };
        protected PrmCheckBox checkUserDefined = new PrmCheckBox { Name = "checkUserDefined", Text = "User Defined", Location = new Point(8, 147), AutoSize = true, Checked = true };
        protected PrmCheckBox checkOnlyUserDefined = new PrmCheckBox { Name = "checkOnlyUserDefined", Text = "Only User Defined", Location = new Point(166, 147), AutoSize = true };

        public PrmSpreadSingleSheetData Spread { get; }

        public ControlFindGeneric(FindDBAccess findDBAccess)
        {
            this.findDBAccess = findDBAccess;
            Spread = new PrmSpreadSingleSheetData { ColumnDefinitionName = findDBAccess.TableName, Dock = DockStyle.Fill };
            Controls.AddRange(new Control[] { labelExternalId, textExternalId, labelName, textName, checkIncludeInactive, checkIncludeHidden, checkUserDefined, checkOnlyUserDefined });
            Size = new Size(406, 173);
        }

        internal override ObjectContext LookupContext => findDBAccess.Context;

        /// <summary>One condition a filled criteria control (visible, with a ColumnName): text starts with, a lookup equals (or is one of), a ticked box is true.</summary>
        protected virtual void BuildFindQualifier(Control.ControlCollection controls, DynamicQualifier qualifier)
        {
            foreach (Control c in controls)
            {
                if (!c.Visible) continue;
                if (c is IPrmBound b && !string.IsNullOrEmpty(b.ColumnName))
                {
                    if (c is FindTextControl find && find.SelectedItems.Count > 0)
                    {
                        if (find.MultiSelect) qualifier.AppendCondition(b.ColumnName, DynamicQualifier.ComparisonType.In, find.BoundValue);
                        else qualifier.AppendCondition(b.ColumnName, DynamicQualifier.ComparisonType.Equal, find.SelectedGuid);
                    }
                    else if (c is PrmTextBox text && text.Text.Trim().Length > 0)
                        qualifier.AppendCondition(b.ColumnName, DynamicQualifier.ComparisonType.StartsWith, text.Text.Trim());
                    else if (c is PrmCheckBox check && check.Checked)
                        qualifier.AppendCondition(b.ColumnName, DynamicQualifier.ComparisonType.Equal, true);
                    else if (c is FindDateBox date && date.Value != null)
                        qualifier.AppendCondition(b.ColumnName, DynamicQualifier.ComparisonType.Equal, date.Value);
                }
                else if (c.HasChildren && !(c is FindTextControl) && !(c is FindDateBox)) BuildFindQualifier(c.Controls, qualifier);
            }
            if (controls == Controls)
            {
                if (!checkIncludeInactive.Checked) qualifier.AppendCondition("Inactive", DynamicQualifier.ComparisonType.NotEqual, true);
                if (!checkIncludeHidden.Checked) qualifier.AppendCondition("Hidden", DynamicQualifier.ComparisonType.NotEqual, true);
                if (checkOnlyUserDefined.Checked) qualifier.AppendCondition("UserDefined", DynamicQualifier.ComparisonType.Equal, 1);
                else if (!checkUserDefined.Checked) qualifier.AppendCondition("UserDefined", DynamicQualifier.ComparisonType.NotEqual, 1);
            }
        }

        public virtual void OnSearch()
        {
            DynamicQualifier qualifier = new DynamicQualifier();
            BuildFindQualifier(Controls, qualifier);
            Type type = EntityMap.TableType(findDBAccess.TableName);
            Spread.EntityList = new EntityObjectList<EntityObject>(findDBAccess.Context.All(type).Where(qualifier.Matches));
        }

        /// <summary>Opens the table's edit screen (named by its column definition) on the row; true when it was saved.</summary>
        public virtual bool OnModify(Guid selectedGuid)
        {
            string edit = PrmSpreadSingleSheet.Definition(findDBAccess.TableName)?.GetAttribute("edit");
            IEntityObject eo = findDBAccess.Context.GetObjectFromTable(findDBAccess.TableName, selectedGuid);
            if (string.IsNullOrEmpty(edit) || eo == null) return false;
            using (FormEdit form = new FormEdit("Edit", new PrmDataObject(eo), (PrmDOUserControl)Activator.CreateInstance(Type.GetType(edit, true))))
                return form.ShowDialog(this) == DialogResult.OK;
        }
    }

    /// <summary>The host's find form: the criteria on top, Search and Modify, the result spread below.</summary>
    public class FormFind : PrmDOForm
    {
        public ControlFindGeneric Control { get; private set; }

        public FormFind(string title, ControlFindGeneric control)
        {
            Text = title;
            Control = control;
            ObjectContext = control.LookupContext;
            Width = Math.Max(control.Width + 40, 520);
            Height = control.Height + 360;
            control.Dock = DockStyle.Top;
            Button search = new Button { Text = "Search", Name = "buttonSearch" };
            Button modify = new Button { Text = "Modify", Name = "buttonModify" };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(search);
            buttons.Controls.Add(modify);
            Controls.Add(control.Spread);
            Controls.Add(buttons);
            Controls.Add(control);
            AcceptButton = search;
            search.Click += (s, e) => control.OnSearch();
            modify.Click += (s, e) => Modify();
            control.Spread.Spread.CellDoubleClick += (s, e) => Modify();
        }

        void Modify()
        {
            int row = Control.Spread.Spread.CurrentCell?.RowIndex ?? -1;
            if (Control.Spread.GetDataObjectForRow(row) is EntityObject eo) Control.OnModify((Guid)eo.PrimaryKey);
        }
    }
}
