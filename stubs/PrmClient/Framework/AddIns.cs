// Stand-in for the host client's add-in contract for superbill charge processors (iMedica.Prm.Client.Interfaces,
// with the add-in's list entry) and its workflow log (iMedica.Framework.Reporting): a tree of titled entries and
// messages that a caller prints.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iMedica.Framework.Reporting;
using iMedica.Prm.BusinessObject;

namespace iMedica.Prm.Client.Interfaces
{
    /// <summary>An add-in that the host runs on a superbill after it is entered.</summary>
    public interface IAddInSuperbillChargeProcessor : System.IDisposable
    {
        Superbill Superbill { get; set; }
        void Init(ListAddIn addIn, IWin32Window parent);
        bool ProcessCharges(bool supressMessages, WorkflowLog workflowLog);
    }
}

namespace iMedica.Prm.BusinessObject
{
    /// <summary>The host's list entry for an installed add-in, handed to it on Init.</summary>
    public partial class ListAddIn : PrmListObject { }
}

namespace iMedica.Framework.Reporting
{
    public class WorkflowLog
    {
        readonly string title;
        readonly List<object> entries = new List<object>();
        WorkflowLog(string title) { this.title = title; }

        /// <summary>A new log under the parent (none: a root).</summary>
        public static WorkflowLog Create(string title, WorkflowLog parent)
        {
            WorkflowLog log = new WorkflowLog(title);
            parent?.entries.Add(log);
            return log;
        }

        public void Add(string message) => entries.Add(message);

        /// <summary>Writes the title, then its messages and child logs, each level indented two more spaces.</summary>
        public void Write(TextWriter output, int indent = 0)
        {
            output.WriteLine(new string(' ', indent) + title);
            foreach (object e in entries)
                if (e is WorkflowLog child) child.Write(output, indent + 2);
                else output.WriteLine(new string(' ', indent + 2) + e);
        }
    }
}
