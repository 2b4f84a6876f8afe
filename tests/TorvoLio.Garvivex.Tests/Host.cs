using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using iMedica.Prm.Client.UI.BaseControls;

// Windows Forms under Mono runs on one thread, and the start sets the host's one runtime context (the data file):
// test classes must not open screens side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TorvoLio.Garvivex.Tests
{
    /// <summary>Opens add-in screens through the start, on a copy of a data file written by the test.</summary>
    public sealed class Host : IDisposable
    {
        public readonly string DataFile = Path.Combine(Path.GetTempPath(), "garvivex-" + Guid.NewGuid().ToString("N") + ".xml");
        public Form Form;
        readonly System.Collections.Generic.List<Form> opened = new System.Collections.Generic.List<Form>();

        public Host(params XElement[] rows)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            new XDocument(new XElement("Data", rows)).Save(DataFile);
        }

        public static Guid Id(int n) => new Guid(n.ToString("00000000") + "-0000-0000-0000-000000000000");

        public static XElement Row(string table, params object[] columns)
        {
            XElement e = new XElement(table);
            for (int i = 0; i < columns.Length; i += 2) e.SetAttributeValue((string)columns[i], columns[i + 1]);
            return e;
        }

        /// <summary>Starts the add-in class as GarvivexHost does and shows its form.</summary>
        public Form Open(params string[] args)
        {
            if (Form != null) opened.Add(Form);
            Form = GarvivexHost.Program.Open(new[] { DataFile }.Concat(args).ToArray());
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        /// <summary>The first control of a type on the form, depth first.</summary>
        public T First<T>() where T : Control => All(Form).OfType<T>().First();

        static System.Collections.Generic.IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Clicks a button as the user does, bringing its tab to the front first.</summary>
        public void Click(string name)
        {
            Button button = Get<Button>(name);
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            button.PerformClick();
            Application.DoEvents();
        }

        /// <summary>The saved row of a table with the given key, as the data file now holds it.</summary>
        public XElement Saved(string table, string key, Guid uid) =>
            XDocument.Load(DataFile).Root.Elements(table).Single(e => (string)e.Attribute(key) == uid.ToString());

        /// <summary>Runs the action; each form that matches and shows meanwhile (a modal one too) gets the step, from a timer.</summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> step, Action action)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && match(f)).ToList()) step(f);
                    timer.Start();
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs the action and answers every message box it shows; returns their texts.</summary>
        public static System.Collections.Generic.List<string> Messages(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new System.Collections.Generic.List<string>();
            var field = typeof(MessageBox).GetNestedType("MessageBoxForm", System.Reflection.BindingFlags.NonPublic)
                .GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            WhenShown(f => f.GetType() == field.DeclaringType, f =>
            {
                texts.Add((string)field.GetValue(f));
                f.DialogResult = answer;
            }, action);
            return texts;
        }

        /// <summary>Picks rows by name in a lookup's pick list, as a user would.</summary>
        public static void Pick(FindTextControl find, params string[] names) => WhenShown(f => f.Controls.OfType<ListBox>().Any(), f =>
        {
            ListBox list = f.Controls.OfType<ListBox>().Single();
            for (int i = 0; i < list.Items.Count; i++) list.SetSelected(i, names.Contains(((SelectedItem)list.Items[i]).Name));
            f.DialogResult = DialogResult.OK;
        }, () => find.Controls.OfType<Button>().Single().PerformClick());

        /// <summary>A click on a grid cell, as the mouse makes it: the cell becomes current, then the click is raised.</summary>
        public static void ClickCell(DataGridView grid, int row, int column)
        {
            grid.CurrentCell = grid[column, row];
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        public void Dispose()
        {
            Form?.Dispose();
            opened.ForEach(f => f.Dispose());
            File.Delete(DataFile);
        }
    }
}
