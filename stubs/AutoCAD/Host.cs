// Stand-in for the AutoCAD program itself: loads the plug-in named on the command line, calls
// Initialize of its extension application, then runs each command typed on standard input, one a
// line, until the input ends.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Assembly plugIn = Assembly.LoadFrom(args[0]);
            Type applicationType = plugIn.GetCustomAttribute<ExtensionApplicationAttribute>().Type;
            IExtensionApplication application = (IExtensionApplication)Activator.CreateInstance(applicationType);
            application.Initialize();
            Type commandClass = plugIn.GetCustomAttribute<CommandClassAttribute>().Type;
            object commands = Activator.CreateInstance(commandClass);
            string name;
            while ((name = Editor.Ask("\nBefehl: ")) != null)
            {
                if (name == "") continue;
                MethodInfo command = commandClass.GetMethods().FirstOrDefault(m =>
                    string.Equals(m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName, name, StringComparison.OrdinalIgnoreCase));
                if (command == null)
                    Console.Write("\nUnbekannter Befehl \"" + name + "\".");
                else
                    try { command.Invoke(commands, null); }
                    catch (TargetInvocationException e) { Console.Write("\n" + e.InnerException); }
            }
            application.Terminate();
            Console.WriteLine();
        }
    }
}
