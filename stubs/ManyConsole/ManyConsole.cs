// Stands in for the ManyConsole package, which NuGet does not serve: only the members that wlan-wifi calls.
// Option parsing is Mono.Options'.
using Mono.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace ManyConsole
{
    public abstract class ConsoleCommand
    {
        internal string Command;
        internal string OneLineDescription;
        internal readonly OptionSet Options = new OptionSet();
        internal bool TraceCommandBeforeRunning = true;

        public void IsCommand(string command, string oneLineDescription)
        {
            Command = command;
            OneLineDescription = oneLineDescription;
        }

        public void HasOption(string prototype, string description, Action<string> action)
        {
            Options.Add(prototype, description, action);
        }

        public void SkipsCommandSummaryBeforeRunning()
        {
            TraceCommandBeforeRunning = false;
        }

        public abstract int Run(string[] remainingArguments);
    }

    public static class ConsoleCommandDispatcher
    {
        public static IEnumerable<ConsoleCommand> FindCommandsInSameAssemblyAs(Type type)
        {
            return type.Assembly.GetTypes()
                .Where(t => typeof(ConsoleCommand).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (ConsoleCommand)Activator.CreateInstance(t))
                .ToList();
        }

        public static int DispatchCommand(IEnumerable<ConsoleCommand> commands, string[] arguments, TextWriter consoleOut)
        {
            var name = arguments.FirstOrDefault();
            var command = commands.FirstOrDefault(c => string.Equals(c.Command, name, StringComparison.OrdinalIgnoreCase));
            if (command == null)
            {
                consoleOut.WriteLine("Command '{0}' is not recognized. Available commands:", name);
                foreach (var c in commands)
                {
                    consoleOut.WriteLine("    {0} - {1}", c.Command, c.OneLineDescription);
                }
                return -1;
            }
            List<string> remaining;
            try
            {
                remaining = command.Options.Parse(arguments.Skip(1));
            }
            catch (OptionException e)
            {
                consoleOut.WriteLine(e.Message);
                return -1;
            }
            if (command.TraceCommandBeforeRunning)
            {
                consoleOut.WriteLine("Executing {0}:", command.Command);
            }
            return command.Run(remaining.ToArray());
        }
    }
}
