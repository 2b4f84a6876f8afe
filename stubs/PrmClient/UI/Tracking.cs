// Stand-in for the host client's tracking dialogs (iMedica.Prm.Client.UI.PrmGeneralControls.Misc.ControlTrackingBase
// shown in FormTracking, opened also through PrmForm.StartThreadedForm) and the small helpers their filters use:
// the fetch clause builder, the lookup filter of a FindTextControl, the hourglass, XUtil, Uty and the default context.
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Misc;
using Neo.Core;

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Misc
{
    /// <summary>A list of rows that the filter's Fetch finds, shown in a spread with the columns of FindXmlTableName.</summary>
    public abstract class ControlTrackingBase : PrmDOUserControl
    {
        protected PrmSpreadSingleSheetData _neoSpread = new PrmSpreadSingleSheetData { Dock = DockStyle.Fill };

        protected ControlTrackingBase() { Controls.Add(_neoSpread); }

        public PrmSpreadSingleSheetData NeoSpread => _neoSpread;

        public string FindXmlTableName { get => _neoSpread.ColumnDefinitionName; set => _neoSpread.ColumnDefinitionName = value; }

        public abstract IEntityObjectList Fetch();

        public abstract IEntityObjectList UpdateFetch(IEntityObjectList eoList, IEntityObject eo);

        /// <summary>Lists what Fetch finds; like the host's query it reads the store afresh.</summary>
        public void Search()
        {
            (ParentDOForm as FormTracking)?.Reload();
            _neoSpread.EntityList = Fetch();
        }
    }
}

namespace iMedica.Prm.Client.UI.BaseControls
{
    /// <summary>The host's tracking form: a tracking filter, created from its type and arguments, over the store.</summary>
    public class FormTracking : PrmDOForm
    {
        public ControlTrackingBase Control { get; private set; }

        public FormTracking(string title, Type filterControl, params object[] args)
        {
            Text = title;
            Control = (ControlTrackingBase)Activator.CreateInstance(filterControl, args);
            Control.Dock = DockStyle.Fill;
            Controls.Add(Control);
            Size = new System.Drawing.Size(760, 360);
            Reload();
        }

        internal void Reload() => ObjectContext = new ObjectContext((string)PrmApplication.RuntimeContext.Server);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Control.InitDOControl(new PrmDataObject(null));
            Control.LoadData();
        }
    }

    public partial class PrmForm
    {
        /// <summary>Opens a form of the host by name with its constructor arguments; here on the calling (UI) thread.</summary>
        public static void StartThreadedForm(string formName, object[] args)
        {
            if (formName != "FormTracking") throw new ArgumentException("No form " + formName);
            new FormTracking((string)args[0], (Type)args[1], args.Skip(2).ToArray()).Show();
        }
    }

    /// <summary>The values a lookup is limited to: its pick list shows only rows whose columns hold them.</summary>
    public class ControlContext
    {
        readonly Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
        public void Add(string key, object value, bool filter, bool persist) => values.Add(key, value);
        public bool Contains(string key) => values.ContainsKey(key);
        public void Remove(string key) => values.Remove(key);
        internal bool Matches(EntityObject row) => values.Keys.Cast<string>().All(k => Values.Equal(row.GetProperty(k), values[k]));
    }
}

namespace iMedica.Prm.Client.UI.PrmGeneralControls.Find
{
    /// <summary>Builds "Column = {n}" clauses from the filled bound controls of a filter.</summary>
    public class ControlFetchClauseBuilder
    {
        public StringBuilder FetchClauseSb { get; } = new StringBuilder();
        public ArrayList FetchParametersAl { get; } = new ArrayList();
        public string FetchClause => FetchClauseSb.ToString();
        public object[] FetchParameters => FetchParametersAl.ToArray();

        public void Build(Control filter)
        {
            foreach (IPrmBound c in PrmDOUserControl.Bound(filter).Where(c => c.BoundValue != null))
            {
                if (FetchParametersAl.Count > 0) FetchClauseSb.Append(" AND ");
                FetchClauseSb.Append(c.ColumnName).Append(" = {").Append(FetchParametersAl.Count).Append('}');
                FetchParametersAl.Add(c.BoundValue);
            }
        }
    }
}

namespace iMedica.Prm.Client.Data
{
    public class ApplicationContext
    {
        /// <summary>A new context over the store, apart from every form's.</summary>
        public ObjectContext CreateDefaultObjectContext() => new ObjectContext((string)PrmApplication.RuntimeContext.Server);
    }

    public static partial class PrmApplication
    {
        public static ApplicationContext ApplicationContext { get; } = new ApplicationContext();
    }
}

namespace iMedica.Framework.Xml
{
    public static class XUtil
    {
        public static string GetAttributeValue(XmlNode node, string name) => node?.Attributes?[name]?.Value;
    }
}

namespace iMedica.Prm.Client.UtilityLibrary
{
    public static class Uty
    {
        public static bool IsStringEmpty(string s) => string.IsNullOrWhiteSpace(s);
    }
}
