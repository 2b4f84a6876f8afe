// Stand-in for the host client's insurance carrier and insurance plan screens (iMedica.Prm.Client.UI.PrmControl):
// each a tab control (prmTabControl1) of the host's own tabs with plain fields bound to the carrier's or plan's columns.
using System.Drawing;
using System.Windows.Forms;
using iMedica.Prm.Client.UI.BaseControls;

namespace iMedica.Prm.Client.UI.PrmControl
{
    public class ControlInsuranceCarrier : PrmDOUserControl
    {
        protected PrmTabControl prmTabControl1 = HostTabs.Control();

        public ControlInsuranceCarrier()
        {
            prmTabControl1.TabPages.AddRange(new TabPage[] {
                HostTabs.Page("General", ("ID", HostTabs.Box("ExternalID")), ("Name", HostTabs.Box("Name"))),
                HostTabs.Page("Address", ("Address", HostTabs.Box("Address1")), ("City", HostTabs.Box("City")), ("State", HostTabs.Box("State")), ("Zip", HostTabs.Box("ZipCode"))) });
            Controls.Add(prmTabControl1);
            Size = new Size(640, 680);
        }
    }

    public class ControlInsurancePlan : PrmDOUserControl
    {
        protected PrmTabControl prmTabControl1 = HostTabs.Control();
        protected PrmTextBox _textExternalID = HostTabs.Box("ExternalID");

        public ControlInsurancePlan()
        {
            prmTabControl1.TabPages.AddRange(new TabPage[] {
                HostTabs.Page("General", ("ID", _textExternalID), ("Name", HostTabs.Box("Name"))),
                HostTabs.Page("Claims", ("Payer ID", HostTabs.Box("PayerID")), ("Group No.", HostTabs.Box("GroupNumber"))) });
            Controls.Add(prmTabControl1);
            Size = new Size(560, 600);
        }
    }

    /// <summary>The tabs of the stand-in screens: rows of a caption and a bound field.</summary>
    static class HostTabs
    {
        public static PrmTabControl Control() => new PrmTabControl { Name = "prmTabControl1", Dock = DockStyle.Fill };

        public static PrmTextBox Box(string column) => new PrmTextBox { Name = "_text" + column, ColumnName = column, Width = 300 };

        public static PrmTabPage Page(string title, params (string caption, PrmTextBox box)[] rows)
        {
            PrmTabPage page = new PrmTabPage { Title = title, Name = "page" + title };
            for (int i = 0; i < rows.Length; i++)
            {
                PrmLabel label = new PrmLabel { Text = rows[i].caption, Location = new Point(8, 14 + 28 * i), AutoSize = true };
                rows[i].box.Label = label;
                rows[i].box.Location = new Point(90, 11 + 28 * i);
                page.Controls.Add(label);
                page.Controls.Add(rows[i].box);
            }
            return page;
        }
    }
}
