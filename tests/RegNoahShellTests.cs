/*
 * Runs RegNoahShell.exe under mono in a new temporary folder, with HOME and XDG_DESKTOP_DIR set
 * inside it, so the desktop shortcut it writes lands where the test can read it. A small
 * IMHFit.exe is compiled into the working folder and writes started.txt when run, which shows
 * whether the program started it. The shortcut is compared line by line with paths built from the
 * folder holding RegNoahShell.exe.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    public class RegNoahShellTests
    {
        [Fact]
        public void RegNoahShellWritesTheShortcutAndStartsIMHFit()
        {
            string work = Path.Combine(Path.GetTempPath(), "regnoahshell-" + Guid.NewGuid());
            string home = Path.Combine(work, "home");
            Directory.CreateDirectory(home);
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegNoahShell.exe");
            // appDir keeps its trailing separator so file names append directly; the
            // WorkingDirectory line trims it off.
            string appDir = Path.GetDirectoryName(exe) + Path.DirectorySeparatorChar;
            // IMHFit.exe in the working folder: a program that leaves a file when it runs.
            new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(work, "IMHFit.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(\"started.txt\", \"IMHFit\"); } }");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = work, UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["XDG_DESKTOP_DIR"] = Path.Combine(home, "Desktop");
            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000));

            string[] lines = File.ReadAllLines(Path.Combine(home, "Desktop", "IMHFit.lnk"));
            Assert.Equal(new[]
            {
                "TargetPath=" + appDir + "ExeShell.exe",
                "WorkingDirectory=" + appDir.TrimEnd(Path.DirectorySeparatorChar),
                "WindowStyle=1",
                "Description=IMHFit",
                "IconLocation=" + appDir + "IMHFit.exe, 0"
            }, lines);
            // Polls up to 100 times at 100 ms, about ten seconds, since the started program may
            // write its file after RegNoahShell exits.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(work, "started.txt")); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(work, "started.txt")));
        }
    }
}
