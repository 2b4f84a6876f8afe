// Stand-in for the host client's data-object screens (iMedica.Prm.Client.UI.BaseControls.PrmDOUserControl and the
// forms that show them): a screen binds every child control that has a ColumnName to its entity, dotted paths too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using iMedica.Prm.Client.Data;
using Neo.Core;

namespace iMedica.Prm.Client.Data
{
    public class PrmDataObject
    {
        public IEntityObject EO { get; private set; }
        public PrmDataObject(IEntityObject eo) { EO = eo; }
        public ObjectContext Context => EO?.Context;
        public Guid GetGuid(string column) => EO?.GetProperty(column) is Guid g ? g : Guid.Empty;
    }

    public class RuntimeContext
    {
        /// <summary>The server the client works against: here the path of the data file.</summary>
        public object Server { get; set; }
        public Guid CurrentUserGuid { get; set; }
    }

    public static partial class PrmApplication
    {
        public static RuntimeContext RuntimeContext { get; } = new RuntimeContext();
    }
}

namespace iMedica.Prm.Client.UI.BaseControls
{
    public partial class PrmForm : Form { }

    /// <summary>A form that shows a data-object screen over one object context.</summary>
    public class PrmDOForm : PrmForm
    {
        public ObjectContext ObjectContext { get; protected set; }
        public ObjectContext GetChildObjectContext() => ObjectContext.CreateChildContext();
        public void DetachChildContext(ObjectContext child) { }
    }

    public class PrmDOUserControl : UserControl
    {
        public PrmDataObject DataObject { get; private set; }
        public PrmDOForm ParentDOForm => FindForm() as PrmDOForm;

        public virtual void InitDOControl(PrmDataObject dataObject) { DataObject = dataObject; }

        bool loading;

        /// <summary>Shows the entity's values in every bound child control; the loaded screen counts as unmodified.</summary>
        public virtual void LoadData()
        {
            IEntityObject eo = DataObject?.EO;
            if (eo == null) return;
            loading = true;
            try
            {
                foreach (IPrmBound c in Bound(this)) c.BoundValue = eo.GetProperty(c.ColumnName);
            }
            finally { loading = false; }
            foreach (IPrmBound c in Bound(this, true)) c.Modified = false;
        }

        /// <summary>What SaveWhenModified does: a control's new value goes to the entity at once, not first on save.</summary>
        internal static void WriteThrough(Control c)
        {
            PrmDOUserControl screen = ScreenOf(c);
            IPrmBound b = (IPrmBound)c;
            if (screen == null || screen.loading || screen.DataObject?.EO == null || string.IsNullOrEmpty(b.ColumnName)) return;
            screen.DataObject.EO.SetProperty(b.ColumnName, b.BoundValue);
        }

        /// <summary>Checks the required controls (unless bypassed), then writes the modified controls back to the entity;
        /// a refused save drops the commands queued for it.</summary>
        public virtual bool SaveData(bool bBypassRequiredCheck)
        {
            IEntityObject eo = DataObject?.EO;
            if (eo == null) return true;
            if (!bBypassRequiredCheck && !ValidateRequired())
            {
                eo.Context.DataStoreCommands.Clear();
                return false;
            }
            foreach (IPrmBound c in Bound(this).Where(c => c.Modified))
            {
                if (c is RadioButton r && !r.Checked) continue;
                eo.SetProperty(c.ColumnName, c.BoundValue);
                c.Modified = false;
            }
            return true;
        }

        public virtual bool ValidateRequired()
        {
            IPrmBound missing = Bound(this, true).FirstOrDefault(c => c.Required && ((Control)c).Enabled && c.BoundValue == null);
            if (missing == null) return true;
            MessageBox.Show(this, missing.Caption + " is required.", "Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>The bound controls of a screen, not those of a nested screen with its own data object.</summary>
        internal static IEnumerable<IPrmBound> Bound(Control parent, bool unbound = false)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is IPrmBound b && (unbound || !string.IsNullOrEmpty(b.ColumnName))) yield return b;
                if (c is PrmDOUserControl nested && nested.DataObject != null) continue;
                foreach (IPrmBound inner in Bound(c, unbound)) yield return inner;
            }
        }

        /// <summary>The screen a control sits on.</summary>
        internal static PrmDOUserControl ScreenOf(Control c)
        {
            for (Control p = c.Parent; p != null; p = p.Parent)
                if (p is PrmDOUserControl screen && (screen.DataObject != null || screen.LookupContext != null)) return screen;
            return null;
        }

        /// <summary>The object context the lookups of a control read from.</summary>
        internal static ObjectContext ContextOf(Control c) => ScreenOf(c)?.LookupContext ?? (c.FindForm() as PrmDOForm)?.ObjectContext;

        internal virtual ObjectContext LookupContext => DataObject?.Context ?? ParentDOForm?.ObjectContext;
    }

    /// <summary>The host's edit form: a screen over one row with OK (save the screen, then the context) and Cancel.</summary>
    public class FormEdit : PrmDOForm
    {
        readonly PrmDataObject dataObject;
        public PrmDOUserControl Control { get; private set; }

        public FormEdit(string title, PrmDataObject dataObject, PrmDOUserControl control)
        {
            Text = title;
            this.dataObject = dataObject;
            Control = control;
            ObjectContext = dataObject.Context;
            Width = Math.Max(control.Width + 40, 360);
            Height = control.Height + 110;
            control.Dock = DockStyle.Fill;
            PrmButton ok = new PrmButton { Text = "OK", Name = "buttonOK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(control);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) => Save();
            cancel.Click += (s, e) => Close();
        }

        /// <summary>Whether the user can resize the form.</summary>
        public bool IsResizable
        {
            get => FormBorderStyle == FormBorderStyle.Sizable;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
        }

        protected override void OnLoad(EventArgs e)
        {
            Control.InitDOControl(dataObject);
            Control.LoadData();
            base.OnLoad(e);
        }

        /// <summary>What OK does: the screen saves into its entity, the context into the store.</summary>
        public bool Save()
        {
            if (!Control.SaveData(false)) return false;
            ObjectContext.SaveChanges();
            DialogResult = DialogResult.OK;
            Close();
            return true;
        }
    }
}
