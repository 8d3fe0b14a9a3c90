using Forman.Mike;
using ManyConsole;
using System;
using System.Collections.Generic;
using System.Linq;
namespace wifi
{
    public class Program
    {
        public static int Main(string[] args)
        {
            var commands = GetCommands();
            IList<ConsoleCommand> list = (commands as IList<ConsoleCommand>) ?? commands.ToList();
            foreach (var c in list)
            {
                c.SkipsCommandSummaryBeforeRunning(); //to remove breaking line in parameter output
            }
            int result;
            if (args.Length > 1)
            {
                result = ConsoleCommandDispatcher.DispatchCommand(list, args, Console.Out);
            }
            else
            {
                result = new ResetWifi().Run(new string[] { });
            }
            return Math.Abs(result);
        }

        private static IEnumerable<ConsoleCommand> GetCommands()
        {
            return ConsoleCommandDispatcher.FindCommandsInSameAssemblyAs(typeof(Program));
        }
    }
}
