// The add-in's start: does the host client's part of loading the add-in. It loads a data file, creates the add-in
// class by name as the client does, and shows its screen on a row of the data (or runs it), saving the file after.
//   GarvivexHost.exe <data.xml> <add-in type> [<table> <uid>] [constructor args…]
//   GarvivexHost.exe <data.xml> GarvivexSuperbillChargeProcessor Superbill <uid>
//   GarvivexHost.exe <data.xml> GarvivexClaimProcessor Superbill <uid>[,<uid>…] <claim format type uid> <clearing house uid>
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iMedica.Framework.Reporting;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.Interfaces;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using iMedica.Prm.Client.UI.PrmGeneralControls.Misc;
using Neo.Core;
using Prm.Client.UtilityLibrary.ClaimUtil;

namespace GarvivexHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: GarvivexHost <data.xml> <add-in type> [<table> <uid>] [constructor args…]");
                return 2;
            }
            Application.EnableVisualStyles();
            Form form = Open(args);
            if (form != null) Application.Run(form);
            return 0;
        }

        /// <summary>Loads the data file and creates the add-in class; returns the form that shows it (a processor has
        /// none: it runs at once and writes what it did to the output, the console unless one is given).</summary>
        public static Form Open(string[] args, TextWriter output = null)
        {
            ObjectContext context = new ObjectContext(args[0]);
            PrmApplication.RuntimeContext.Server = args[0];
            Type type = AddInType(args[1]);
            if (RunProcessor(context, type, args, output ?? Console.Out)) return null;
            if (typeof(ControlFindGeneric).IsAssignableFrom(type))
                return new FormFind(type.Name, (ControlFindGeneric)Create(type, new object[] { new FindDBAccess(context, args[2]) }, args.Skip(3)));
            if (typeof(ControlTrackingBase).IsAssignableFrom(type))
                return new FormTracking(type.Name, type, Arguments(type, new object[0], args.Skip(2)));
            IEntityObject eo = context.GetObjectFromTable(args[2], Guid.Parse(args[3]));
            if (eo == null) throw new ArgumentException("No " + args[2] + " " + args[3] + " in " + args[0]);
            return new FormEdit(type.Name, new PrmDataObject(eo), (PrmDOUserControl)Create(type, new object[0], args.Skip(4)));
        }

        /// <summary>An add-in class by its full or simple name.</summary>
        public static Type AddInType(string name) =>
            typeof(TorvoLio.Garvivex.ChargeTicketType).Assembly.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name)
            ?? throw new ArgumentException("No add-in class " + name);

        /// <summary>Calls the constructor that takes the given leading objects and then as many of the text arguments.</summary>
        static object Create(Type type, object[] lead, System.Collections.Generic.IEnumerable<string> text) =>
            Activator.CreateInstance(type, Arguments(type, lead, text));

        /// <summary>The leading objects and the text arguments converted to the types of the constructor that takes that many.</summary>
        static object[] Arguments(Type type, object[] lead, System.Collections.Generic.IEnumerable<string> text)
        {
            string[] rest = text.ToArray();
            ParameterInfo[] ps = type.GetConstructors().First(c => c.GetParameters().Length == lead.Length + rest.Length).GetParameters();
            return lead.Concat(rest.Select((s, i) => Convert(s, ps[lead.Length + i].ParameterType))).ToArray();
        }

        /// <summary>Runs a charge processor on the superbill as the host does after superbill entry, or a claim
        /// processor on the superbills for a claim format and clearing house; false for any other add-in class.</summary>
        static bool RunProcessor(ObjectContext context, Type type, string[] args, TextWriter output)
        {
            if (typeof(IAddInSuperbillChargeProcessor).IsAssignableFrom(type))
            {
                var processor = (IAddInSuperbillChargeProcessor)Activator.CreateInstance(type);
                processor.Init(null, new FormSuperbill());
                processor.Superbill = (Superbill)context.GetObjectFromTable(args[2], Guid.Parse(args[3]));
                WorkflowLog log = WorkflowLog.Create("Charge processing of superbill " + args[3], null);
                bool changed = processor.ProcessCharges(false, log);
                log.Write(output);
                output.WriteLine("ProcessCharges: " + changed);
                context.SaveChanges();
                return true;
            }
            if (!typeof(ClaimProcessor).IsAssignableFrom(type)) return false;
            var claims = (ClaimProcessor)Activator.CreateInstance(type);
            var superbills = new EntityObjectList<Superbill>(args[3].Split(',').Select(uid => (Superbill)context.GetObjectFromTable(args[2], Guid.Parse(uid))));
            var format = context.FindObject<ListClaimFormatType>(Guid.Parse(args[4]));
            var clearingHouse = context.FindObject<ListClaimClearingHouse>(Guid.Parse(args[5]));
            int order = superbills[0].SuperbillStatus?.InsuranceOrder ?? 1;
            Guid[] carriers = superbills.Select(s => ClaimBatch.CarrierUid(s, order)).Distinct().ToArray();
            ListClaimFormLayout layout = null;
            bool processed = claims.Process(superbills, carriers, format, ref layout, order, clearingHouse, out string assembly, out string typeName, out object[] processArgs);
            output.WriteLine("Process: " + processed);
            output.WriteLine("Layout: " + layout.Name + " " + layout.ClaimFormLayoutUid);
            output.WriteLine("Assembly: " + assembly + "  Type: " + typeName);
            output.WriteLine("Args: " + string.Join(", ", processArgs.Select(a => a is Guid[] g ? "{" + string.Join(", ", g) + "}" : a.ToString())));
            // The batches are saved by the server call that made them: count their claims in the store.
            object[] batches = processArgs[0] is Guid[] paper ? paper.Cast<object>().ToArray() : processArgs;
            int inserted = new ObjectContext(args[0]).All<Claim>().Count(c => batches.Contains(c.ClaimBatchUid));
            bool sent = claims.TransmitAndReceive(inserted, format, out assembly, out typeName, out System.Xml.XmlDocument request, batches, clearingHouse);
            output.WriteLine("TransmitAndReceive: " + sent + "  Transmitter: " + assembly + "  Type: " + typeName);
            output.WriteLine("Request: " + request.OuterXml);
            return true;
        }

        /// <summary>The host's superbill window, from which it calls the charge processor.</summary>
        class FormSuperbill : IWin32Window { public IntPtr Handle => IntPtr.Zero; }

        static object Convert(string s, Type t) =>
            t == typeof(Guid) ? Guid.Parse(s) : t == typeof(string) ? s : System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }
}
