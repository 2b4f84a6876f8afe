// The add-in's start: does the host client's part of loading the add-in. It loads a data file, creates the add-in
// class by name as the client does, and shows its screen on a row of the data (or runs it), saving the file after.
//   GarvivexHost.exe <data.xml> <add-in type> [<table> <uid>] [constructor args…]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using iMedica.Prm.Client.Data;
using iMedica.Prm.Client.UI.BaseControls;
using iMedica.Prm.Client.UI.PrmGeneralControls.Find;
using iMedica.Prm.Client.UI.PrmGeneralControls.Misc;
using Neo.Core;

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

        /// <summary>Loads the data file and creates the add-in class; returns the form that shows it.</summary>
        public static Form Open(string[] args)
        {
            ObjectContext context = new ObjectContext(args[0]);
            PrmApplication.RuntimeContext.Server = args[0];
            Type type = AddInType(args[1]);
            if (typeof(ControlFindGeneric).IsAssignableFrom(type))
                return new FormFind(type.Name, (ControlFindGeneric)Create(type, new object[] { new FindDBAccess(context, args[2]) }, args.Skip(3)));
            if (typeof(ControlTrackingBase).IsAssignableFrom(type))
            {
                string[] rest = args.Skip(2).ToArray();
                ParameterInfo[] ps = type.GetConstructors().First(c => c.GetParameters().Length == rest.Length).GetParameters();
                return new FormTracking(type.Name, type, rest.Select((s, i) => Convert(s, ps[i].ParameterType)).ToArray());
            }
            IEntityObject eo = context.GetObjectFromTable(args[2], Guid.Parse(args[3]));
            if (eo == null) throw new ArgumentException("No " + args[2] + " " + args[3] + " in " + args[0]);
            return new FormEdit(type.Name, new PrmDataObject(eo), (PrmDOUserControl)Create(type, new object[0], args.Skip(4)));
        }

        /// <summary>An add-in class by its full or simple name.</summary>
        public static Type AddInType(string name) =>
            typeof(TorvoLio.Garvivex.ChargeTicketType).Assembly.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name)
            ?? throw new ArgumentException("No add-in class " + name);

        /// <summary>Calls the constructor that takes the given leading objects and then as many of the text arguments.</summary>
        static object Create(Type type, object[] lead, System.Collections.Generic.IEnumerable<string> text)
        {
            string[] rest = text.ToArray();
            ConstructorInfo ctor = type.GetConstructors().First(c => c.GetParameters().Length == lead.Length + rest.Length);
            ParameterInfo[] ps = ctor.GetParameters();
            object[] values = lead.Concat(rest.Select((s, i) => Convert(s, ps[lead.Length + i].ParameterType))).ToArray();
            return ctor.Invoke(values);
        }

        static object Convert(string s, Type t) =>
            t == typeof(Guid) ? Guid.Parse(s) : t == typeof(string) ? s : System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }
}
