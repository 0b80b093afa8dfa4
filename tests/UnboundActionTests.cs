/*
 * Tests launch information and unbound actions by compiling a separate program that connects as
 * module 6499300 and runs a given snippet against the LaunchInfo it receives. RunModuleProgram
 * builds that program next to the test assembly, starts it under mono with launch arguments, and
 * returns all it printed. An exception in the snippet is printed as type and message instead of
 * ending the program. Each test registers the sample as fitting before running the program, then
 * checks the printed lines and the host's log.
 */
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Privevex.Noah.Modules;
using Xunit;

namespace Tests
{
    public class UnboundActionTests
    {
        /// <summary>
        /// A short program of the caller's own, started with launch arguments: it connects as the
        /// sample fitting module and writes what the module API gives.
        /// </summary>
        internal static string RunModuleProgram(string body, string arguments)
        {
            // The program is written beside the Privevex.Noah DLLs it references and runs in that
            // folder; a Guid name keeps repeated runs apart.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, "program-" + Guid.NewGuid().ToString("N") + ".exe");
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { Path.Combine(dir, "Privevex.Noah.Modules.dll"), Path.Combine(dir, "Privevex.Noah.ClientIF.dll"), "System.Core.dll" }, exe) { GenerateExecutable = true },
                "using System; using System.Linq; using Privevex.Noah.Modules;"
                + "class Handler : ICallbackHandler { public bool CanSwitchPatient() { return true; } public bool AcceptToDisconnect() { return true; } }"
                + "class P { static void Main() { ModuleAPI api = new ModuleAPI(); api.Connect(6499300, new Handler(), false, true); LaunchInfo li = api.GetLaunchInfo();"
                + "try { " + body + " } catch (Exception e) { Console.WriteLine(e.GetType().Name + \": \" + e.Message); } api.Disconnect(); } }");
            // Compile errors fail the test, with the compiler's output as the message.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir }))
            {
                // Reading all output before WaitForExit keeps a full redirected pipe from blocking
                // the child.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static void RegisterSampleAsFitting()
        {
            ModuleLaunchTests.Register(11236, "Sample as Fitting", 0);
        }

        [Fact]
        public void LaunchInfoGivesTheArgumentsTheProgramWasStartedWith()
        {
            using (Host host = new Host())
            {
                RegisterSampleAsFitting();
                // Each argument shows up in LaunchInfo: /Print without a value reads as True, and
                // ActionGroup is printed in the sortable "s" form to match the argument text.
                string output = RunModuleProgram("Console.WriteLine(li.ModuleId + \"|\" + li.Print + \"|\" + li.Action.Id + \"|\" + li.ActionGroup.Value.ToString(\"s\"));",
                    "/ModuleId:6499300 /ActionId:12 /ActionGroup:2026-11-02T09:30:00 /Print");
                Assert.Equal("6499300|True|12|2026-11-02T09:30:00", output.Trim());
            }
        }

        [Fact]
        public void UnboundActionUpdatedArchivedCopiedListedAndRemoved()
        {
            using (Host host = new Host())
            {
                RegisterSampleAsFitting();
                string output = RunModuleProgram(
                    "UnboundAction ua = li.UnboundAction; Console.WriteLine(ua.Id + \" \" + ua.Description);"
                    + "ua.SetPublicData(new byte[] { 1, 2 }); Console.WriteLine(ua.Id + \" \" + ua.GetArchivedActionsCount() + \" \" + ua.GetArchivedActions()[0].Id + \" \" + ua.GetArchivedActions()[0].IsArchived);"
                    + "Console.WriteLine(ua.Copy().Description);"
                    + "UnboundActions all = ua.Parent; Console.WriteLine(string.Join(\",\", all.Select(a => a.Id).OrderBy(i => i)));"
                    + "int spare = all.Select(a => a.Id).ToList().IndexOf(8); all.RemoveAt(spare); Console.WriteLine(string.Join(\",\", all.Select(a => a.Id).OrderBy(i => i)));"
                    + "UnboundActions mine = new UnboundActions(); mine.Add(ua); Console.WriteLine(mine.Count + \" \" + mine[0].Description);",
                    "/ModuleId:6499300 /UnboundActionId:6");
                // SetPublicData on action 6 stores a new version 13 and archives 6, so the count
                // is 1 and the archived id is 6. The list 5,7,8,13 loses 8 to give 5,7,13, and the
                // hand-built list holds only ua.
                Assert.Equal(new[] { "6 Hearing aid right", "13 1 6 True", "Hearing aid right", "5,7,8,13", "5,7,13", "1 Hearing aid right" },
                    output.Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
                Assert.Contains("action 6 updated as 13", host.Output);
                // Host lines for the removal of 8 and a further update of 13 to 14 are waited for.
                host.WaitFor("unbound action 8: removed");
                host.WaitFor("action 13 updated as 14");
            }
        }

        [Fact]
        public void RemovalRefusedWhileReferencedOrOwnedByAnotherModule()
        {
            using (Host host = new Host())
            {
                RegisterSampleAsFitting();
                // Each removal has its own catch so both refusals are printed, and the host must
                // log no removal at all.
                string output = RunModuleProgram(
                    "UnboundActions all = li.UnboundAction.Parent;"
                    + "try { all.Remove(5); } catch (AccessViolationException e) { Console.WriteLine(\"5: \" + e.Message); }"
                    + "try { all.Remove(7); } catch (AccessViolationException e) { Console.WriteLine(\"7: \" + e.Message); }",
                    "/ModuleId:6499300 /UnboundActionId:8");
                Assert.Contains("5: Access denied.", output);
                Assert.Contains("7: Access denied.", output);
                Assert.DoesNotContain("removed", host.Output);
            }
        }

        [Fact]
        public void ReferencesMovedToTheNewVersionWhenTheOldIsRemoved()
        {
            using (Host host = new Host())
            {
                RegisterSampleAsFitting();
                // Removing 5 stores it as 13, and action 6, which referred to it, gets version 14
                // with its reference moved to 13.
                RunModuleProgram("UnboundAction mould = li.UnboundAction.Parent.First(a => a.Id == 5); UnboundActions mine = new UnboundActions(); mine.Add(mould); mine.Remove(5);",
                    "/ModuleId:6499300 /UnboundActionId:5");
                host.WaitFor("action 5 updated as 13");
                host.WaitFor("action 6 updated as 14, 1 earlier version(s) archived, references 13");
            }
        }
    }
}
