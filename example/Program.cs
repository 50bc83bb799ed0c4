using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Example
{
    /// <summary>
    /// Does the COM caller's part: creates the class registered under a ProgId, calls one of its
    /// methods with a text (or a file's text) and prints what comes back.
    /// Usage: Example.exe PROGID METHOD TEXT-OR-FILE
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: Example.exe PROGID METHOD TEXT-OR-FILE");
                return 2;
            }
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var type = Directory.GetFiles(folder, "*.dll")
                .Select(Assembly.LoadFrom)
                .SelectMany(x => x.GetExportedTypes())
                .FirstOrDefault(x => x.GetCustomAttribute<ProgIdAttribute>()?.Value == args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("No class is registered as " + args[0]);
                return 1;
            }
            var input = File.Exists(args[2]) ? File.ReadAllText(args[2]) : args[2];
            var instance = Activator.CreateInstance(type);
            Console.WriteLine(type.GetMethod(args[1], new[] { typeof(string) }).Invoke(instance, new object[] { input }));
            return 0;
        }
    }
}
