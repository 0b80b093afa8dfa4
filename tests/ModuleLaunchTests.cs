/*
 * Tests listing, filtering and launching modules. Register writes a registration for manufacturer
 * 99 that points at the sample module's executable, optionally with one protocol and an IMC server
 * name. FindProcess scans /proc command lines for a started process and EndProcess kills it, which
 * ties these tests to Linux. The tests cover filters by category and protocol, starting modules
 * from the sample form or the API, refusals when a module runs elsewhere or has no IMC server,
 * launching with a new action, and the print handler the host starts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Privevex.Noah.Modules;
using Xunit;

namespace Tests
{
    public class ModuleLaunchTests
    {
        /// <summary>
        /// The sample module's executable in the test directory, registered both as the module to
        /// start and as its print handler.
        /// </summary>
        private static readonly string SampleExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Noah4SampleModule.exe");

        internal static void Register(int moduleId, string name, int category, string imcServer = "", short protocol = 0)
        {
            // A protocol of 0 gives a null protocol list, so such a module is registered with no
            // protocol.
            using (Registration registration = new Registration())
                registration.RegisterModule(new RegistrationData
                {
                    ManufacturerId = 99, ManufacturerModuleId = moduleId, ModuleName = name, ModuleCategory = category, ExePath = SampleExe,
                    PrintHandler = SampleExe, IMCServer = imcServer,
                    Protocols = protocol == 0 ? null : new System.Collections.Generic.List<Registration.Protocol> { new Registration.Protocol { Code = protocol } }
                });
        }

        /// <summary>
        /// Waits for the process whose command line holds the text, and gives its id.
        /// </summary>
        private static string FindProcess(string commandLine)
        {
            // Keeps /proc entries with all-digit names, which are process ids, and reads each
            // one's cmdline. That file separates arguments with NUL, so the NULs become spaces
            // before matching. An entry whose process ends meanwhile throws IOException and is
            // skipped, and Pump retries until a match appears.
            return Host.Pump(() => Directory.GetDirectories("/proc").Select(Path.GetFileName).FirstOrDefault(d =>
            {
                try { return d.All(char.IsDigit) && File.ReadAllText("/proc/" + d + "/cmdline").Replace('\0', ' ').Contains(commandLine); }
                catch (IOException) { return false; }
            }), "process " + commandLine);
        }

        private static void EndProcess(string commandLine)
        {
            // Kills the launched process so it does not outlive the test.
            Process.GetProcessById(int.Parse(FindProcess(commandLine))).Kill();
        }

        [Fact]
        public void FilterModulesByCategoryAndProtocol()
        {
            using (Host host = new Host())
            {
                Register(1, "Fit A", 0, protocol: 7);
                Register(2, "Measure B", 1, protocol: 7);
                Register(3, "Measure C", 1);
                // Connect registers "Test" as module 4 in category 0, making four modules in all.
                ModuleAPI api = ActionEditTests.Connect(host, 4);
                Modules modules = api.Modules;
                Assert.Equal(new[] { "Fit A", "Measure B", "Measure C", "Test" }, modules.Select(m => m.Name).OrderBy(n => n));

                // Filtering by Measure C's category, 1, also keeps Measure B.
                modules.Filter = new ModuleFilter { Category = modules.First(m => m.Name == "Measure C").Category };
                Assert.Equal(new[] { "Measure B", "Measure C" }, modules.Select(m => m.Name).OrderBy(n => n));
                // Filtering by Fit A's protocol, 7, also keeps Measure B.
                modules.Filter = new ModuleFilter { Protocol = api.Modules.First(m => m.Name == "Fit A").Protocols.Single() };
                Assert.Equal(new[] { "Fit A", "Measure B" }, modules.Select(m => m.Name).OrderBy(n => n));
                modules.Filter = null;
                Assert.Equal(4, modules.Count);

                // With debug logging on, each module is logged as it is filtered, "Test" with no protocol too.
                log4net.Config.BasicConfigurator.Configure(new log4net.Appender.MemoryAppender());
                try
                {
                    Assert.Equal(4, api.Modules.Count);
                }
                finally
                {
                    // Resetting in finally keeps the logging setup from reaching later tests even
                    // when the assertion fails.
                    log4net.LogManager.ResetConfiguration();
                }
                api.Disconnect();
            }
        }

        [Fact]
        public void StartAnotherModuleWithItsLaunchArguments()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                Register(5, "Started Module", 2);
                module.Answer("OK", d => ((ComboBox)d.Controls["comboModules"]).SelectedItem = "Started Module");
                module.Click("btnStartModule");
                // 6488069 is 99 * 65536 + 5, the module just registered; the host allows the
                // start.
                host.WaitFor("may module 6488069 start? Ok");
                EndProcess("Noah4SampleModule.exe /ModuleId:6488069");
            }
        }

        [Fact]
        public void ModuleRunningElsewhereIsNotStarted()
        {
            using (Host host = new Host())
            {
                ModuleAPI api = ActionEditTests.Connect(host, 6);
                Privevex.Noah.ClientIF.NoahClientConnect other = new Privevex.Noah.ClientIF.NoahClientConnect();
                int id;
                Privevex.Noah.ClientIF.INoahClient client = other.Connect(null, Privevex.Noah.ClientIF.NoahAppType.ModuleServer, out id);
                Register(8, "Busy", 2);
                object imc;
                int handle;
                client.ConnectModule(id, 99 * 65536 + 8, false, true, out imc, out handle);
                // Module 8 is already connected through the other instance, so the launch throws
                // and the host answers ModuleAlreadyRunning for 6488072 = 99 * 65536 + 8.
                Assert.Throws<InvalidOperationException>(() => api.LaunchWithAction(api.Modules.First(m => m.Name == "Busy"), null));
                host.WaitFor("may module 6488072 start? ModuleAlreadyRunning");
                other.Disconnect(id);
                api.Disconnect();
            }
        }

        [Fact]
        public void DisconnectAndLaunchStartsTheModuleWithTheNewAction()
        {
            using (Host host = new Host())
            using (SampleModule module = new SampleModule())
            {
                // Registering under 11236 lets the sample form connect as fitting without its
                // register button.
                Register(11236, "Sample as Fitting", 0);
                module.Click("btnConnec2Noah4");
                module.WaitFor("ModulesCanSetPatient:True");
                module.Click("btnDisconnectAndLaunch");
                module.WaitFor("Disconnect from Noah and new module launched");
                host.WaitFor("action 14 stored: \"New Test Fitting Action\"");
                host.WaitFor("module disconnected");
                // The new process is started with the module id and the id 14 of the action just
                // stored.
                EndProcess("Noah4SampleModule.exe /ModuleId:6499300 /ActionId:14");
            }
        }

        [Fact]
        public void PrintStartsThePrintHandlerWhichConnectsAsFitting()
        {
            using (Host host = new Host())
            {
                Register(11236, "Sample as Fitting", 0);
                host.Type("print 12");
                // The host's print command starts the registered print handler with the action id
                // and /Print.
                host.WaitFor("print handler started: " + SampleExe + " /ModuleId:6499300 /ActionId:12 /Print");
                host.WaitFor("connect module 6499300 as print handler: Ok");
                EndProcess("/ActionId:12 /Print");
            }
        }

        [Fact]
        public void IMCModuleLaunchedAndClosedOnlyWithAnIMCServer()
        {
            using (Host host = new Host())
            {
                Register(21, "IMC Module", 2, "IMC-7");
                Register(22, "Plain Module", 2, null);
                ModuleAPI api = ActionEditTests.Connect(host, 23);
                Module imc = api.Modules.First(m => m.Name == "IMC Module");
                imc.LaunchIMCModule(null);
                // The IMC launch passes the registered server name on the new process's command
                // line.
                string pid = FindProcess("/IMCServer:IMC-7");
                imc.CloseIMC();
                // The module counts as closed once its /proc status shows a zombie or its /proc
                // entry is gone, which raises IOException.
                Host.Pump(() =>
                {
                    try { return File.ReadAllText("/proc/" + pid + "/status").Contains("zombie") ? pid : null; }
                    catch (IOException) { return pid; }
                }, "IMC module closed");
                // A module registered with a null IMC server cannot be launched as an IMC module.
                Assert.Throws<NotSupportedException>(() => api.Modules.First(m => m.Name == "Plain Module").LaunchIMCModule(null));
                api.Disconnect();
            }
        }
    }
}
