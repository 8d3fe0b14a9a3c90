using System;
using System.IO;
using Xunit;
namespace wifi.Tests
{
    public class ProgramTests
    {
        private static readonly string[] Adapters = { "Ethernet=7", "Wi-Fi=2", "Bluetooth=4" };

        public ProgramTests()
        {
            File.WriteAllLines("adapters.txt", Adapters);
        }

        private static (int code, string output) Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            return (Program.Main(args), output.ToString());
        }

        [Fact]
        public void NoArgumentsResetsWiFi()
        {
            var (code, output) = Run();
            Assert.Equal(0, code);
            Assert.Contains("Disabled Wi-Fi: Disconnected", output);
            Assert.Contains("Enabled Wi-Fi: Connected", output);
            // Wi-Fi starts at 2; Disable writes 0 and Enable writes 2 back, so a successful reset
            // leaves the file as it began.
            Assert.Equal(Adapters, File.ReadAllLines("adapters.txt"));
        }

        [Fact]
        public void ResetCommandResetsNamedAdapter()
        {
            var (code, _) = Run("reset", "--adapter", "Ethernet");
            Assert.Equal(0, code);
            // Ethernet goes from 7 to 0 and then to 2, and the other lines keep their values.
            Assert.Equal(new[] { "Ethernet=2", "Wi-Fi=2", "Bluetooth=4" }, File.ReadAllLines("adapters.txt"));
        }

        [Fact]
        public void FailuresExitNonZeroAndChangeNothing()
        {
            var (code, output) = Run("reset", "-a", "Nope");
            Assert.NotEqual(0, code);
            Assert.Contains("Nope was not found", output);

            (code, output) = Run("reset", "-a", "Bluetooth");
            Assert.NotEqual(0, code);
            Assert.Contains("Could not disable Bluetooth: Hardware not present", output);

            (code, output) = Run("bogus", "x");
            Assert.NotEqual(0, code);
            Assert.Contains("reset - ", output);
            Assert.Equal(Adapters, File.ReadAllLines("adapters.txt"));
        }
    }
}
