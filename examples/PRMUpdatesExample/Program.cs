// mono PRMUpdatesExample.exe <Method> [args…]
// Calls that public method of InstallationManager.PRMUpdates by name and prints what it returns.
// A string[] parameter takes all the remaining args; other args are converted to the parameter's type.
// An instance method (LocalTrace, RemoteTrace, CheckDiskSpace, CheckForManagerUpdates, …) runs on a new
// PRMUpdates after Init(<first arg>): "" for the log file, "Console" for the console, or a log name.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using InstallationManager;

static class Program
{
    // Environment.Exit: at the end of Main, Mono 6.8 now and then waits a minute for an idle thread-pool thread.
    static void Main(string[] args) => Environment.Exit(Run(args));

    static int Run(string[] args)
    {
        MethodInfo method = typeof(PRMUpdates).GetMethod(args[0]);
        string[] rest = args.Skip(1).ToArray();
        PRMUpdates updater = null;
        if (!method.IsStatic)
        {
            updater = new PRMUpdates();
            updater.Init(rest.FirstOrDefault() ?? "");
            rest = rest.Skip(1).ToArray();
        }
        object[] values = method.GetParameters().Select((p, i) =>
            p.ParameterType == typeof(string[]) ? rest.Skip(i).ToArray()
            : i < rest.Length ? Convert.ChangeType(rest[i], p.ParameterType)
            : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
        try
        {
            object result = method.Invoke(updater, values);
            if (result is Task task)
            {
                task.GetAwaiter().GetResult();
                result = method.ReturnType.IsGenericType ? method.ReturnType.GetProperty("Result").GetValue(task) : null;
            }
            if (method.ReturnType != typeof(void) && method.ReturnType != typeof(Task))
            {
                Console.WriteLine(result);
            }
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("Error: " + e.InnerException.Message);
            return 1;
        }
        catch (Exception e)
        {
            Console.WriteLine("Error: " + e.Message);
            return 1;
        }
        finally
        {
            updater?.Close();
        }
        return 0;
    }
}
