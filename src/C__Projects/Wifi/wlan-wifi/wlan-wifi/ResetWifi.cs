/*
 * Implements the reset console command: it finds a network adapter by connection name through WMI,
 * disables it, then enables it, and prints its status first and after each step. Run returns -1
 * when the process is not elevated, no adapter matches, or either method fails, and returns 0
 * otherwise.
 */
using ManyConsole;
using System;
using System.Linq;
using System.Management;
using wifi;
namespace Forman.Mike
{
    public class ResetWifi : ConsoleCommand
    {
        private string adapter = "Wi-Fi";

        public ResetWifi()
        {
            IsCommand("reset", "Disables and then enables a network adapter.");
            HasOption("a|adapter=", "The adapter's connection name (Wi-Fi unless given).", v => adapter = v);
        }

        public override int Run(string[] remainingArguments)
        {
            if (!Environment.IsPrivilegedProcess)
            {
                Console.WriteLine(Resources.MsgElevatedRequire);
                return -1;
            }
            // NetConnectionID is compared to the name with ordinal, case-sensitive string
            // equality, and the first match wins.
            var found = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter").Get()
                .Cast<ManagementObject>().FirstOrDefault(o => adapter.Equals(o["NetConnectionID"]));
            if (found == null)
            {
                Console.WriteLine(Resources.CanNotEnableMsg, adapter);
                return -1;
            }
            Console.WriteLine(Resources.StatusTextBegin, adapter, StatusText(found));
            // The || short-circuits, so Enable runs only after Disable has succeeded.
            if (!Invoke(found, "Disable", Resources.StatusTextSuccessDisableEnd, Resources.StatusTextFailDisableEnd)
                || !Invoke(found, "Enable", Resources.StatusTextSuccessEnableEnd, Resources.StatusTextFailEnableEnd))
            {
                return -1;
            }
            return 0;
        }

        private bool Invoke(ManagementObject found, string method, string success, string fail)
        {
            bool done = (uint)found.InvokeMethod(method, null) == 0;
            // Re-reads the cached properties so the printed status is the one after the method
            // ran, not the one from before.
            found.Get();
            Console.WriteLine(done ? success : fail, adapter, StatusText(found));
            return done;
        }

        private static string StatusText(ManagementObject found)
        {
            // A status of 2, for example, looks up the resource named NetConnectionStatus2.
            return Resources.ResourceManager.GetString("NetConnectionStatus" + found["NetConnectionStatus"], Resources.Culture);
        }
    }
}
