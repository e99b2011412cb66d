/*
 * Runs the ConsoleApp3 and ConsoleApp1 programs as child processes and checks their effects. Each
 * ConsoleApp3 run gets a fresh temporary directory holding a tab-separated
 * Win32_NetworkAdapter.txt table, and the test compares the table after the run; one test calls
 * Program's lookup methods in-process instead. The ConsoleApp1 test runs the program under script,
 * feeds it a key, and checks what it prints with OsVer.txt present and then deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleApps.Tests
{
    public class ConsoleApp3Tests
    {
        const string Table = "Name\tNetEnabled\nEthernet\tTrue\nWi-Fi\tFalse\n";

        static string RunOnTable(string table, params string[] args)
        {
            // The table is read through a relative path, so the child's working directory must be
            // this directory.
            var dir = Directory.CreateTempSubdirectory().FullName;
            var path = Path.Combine(dir, "Win32_NetworkAdapter.txt");
            File.WriteAllText(path, table);
            Assert.Equal(0, Run(dir, "", ["dotnet", typeof(ConsoleApp3.Program).Assembly.Location, .. args]).exitCode);
            return File.ReadAllText(path);
        }

        internal static (string output, int exitCode) Run(string dir, string key, params string[] command)
        {
            var start = new ProcessStartInfo(command[0]) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (var arg in command[1..]) start.ArgumentList.Add(arg);
            using var process = Process.Start(start);
            // Supplies the keypress a program waits for; an empty key sends nothing.
            process.StandardInput.Write(key);
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (output, process.ExitCode);
        }

        [Fact]
        public void DisableThenEnableSwitchesEveryAdapter()
        {
            var disabled = RunOnTable(Table, "disable");
            Assert.Equal("Name\tNetEnabled\nEthernet\tFalse\nWi-Fi\tFalse\n", disabled);
            // Feeds the disabled table back in, padded and upper-case, expecting both rows to
            // return to True.
            Assert.Equal("Name\tNetEnabled\nEthernet\tTrue\nWi-Fi\tTrue\n", RunOnTable(disabled, " ENABLE "));
        }

        [Fact]
        public void NoArgumentOrUnknownWordTouchesNothing()
        {
            Assert.Equal(Table, RunOnTable(Table));
            Assert.Equal(Table, RunOnTable(Table, "status"));
        }

        [Fact]
        public void LookupMatchesExactNameOnly()
        {
            // Written to the test process's own working directory, where the in-process lookup
            // reads it.
            File.WriteAllText("Win32_NetworkAdapter.txt", Table);
            var program = new ConsoleApp3.Program();
            Assert.Equal("Wi-Fi", program.NetWork("Wi-Fi")["Name"]);
            Assert.True(program.NetWorkState("Wi-Fi"));
            Assert.Null(program.NetWork("wi-fi"));
            Assert.False(program.NetWorkState("Bluetooth"));
        }
    }

    public class ConsoleApp1Tests
    {
        [Fact]
        public void PrintsOsVerAsAsciiOrNotFoundThenWaitsForKey()
        {
            (string output, int exitCode) RunInTerminal() => ConsoleApp3Tests.Run(AppContext.BaseDirectory, "x", "script", "-qec", "dotnet ConsoleApp1.dll", "/dev/null");
            var osVer = Path.Combine(AppContext.BaseDirectory, "OsVer.txt");
            // "é" is two bytes when WriteAllText encodes it as UTF-8, hence the expected "??"
            // below.
            File.WriteAllText(osVer, "Windows 10 Pro é");
            var found = RunInTerminal();
            Assert.Contains("Windows 10 Pro ??", found.output);
            Assert.Equal(0, found.exitCode);
            File.Delete(osVer);
            var missing = RunInTerminal();
            Assert.Contains("Not Found OsVer.txt", missing.output);
            Assert.Equal(0, missing.exitCode);
        }
    }
}
