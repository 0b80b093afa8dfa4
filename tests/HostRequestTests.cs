/*
 * Tests requests that start at the host, typed on its console. These are patient switches that the
 * sample module accepts, that another connection declines, or that make the module close, and
 * close requests that the module refuses or accepts. Dialog answers are queued before the host
 * command because the module asks them while handling the request.
 */
using System.Windows.Forms;
using Privevex.Noah.ClientIF;
using Xunit;

namespace Tests
{
    public class HostRequestTests
    {
        [Fact]
        public void AcceptedSwitchAddsTheAskedActionsAndChangesThePatient()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                // Before accepting the switch the module asks how many actions to add; 2 is set
                // here.
                module.Answer("OK", d => ((NumericUpDown)d.Controls["numberOfActions"]).Value = 2);
                host.Type("patient 3");
                module.WaitFor("Current patient changed to ID 3, FirstName Maria, LastName Holm");
                Assert.Contains("CanSwitchPatient", module.Messages.Text);
                host.WaitFor("instance 2: switch to patient 3 accepted");
                // The added actions are stored on the old patient 1 before the switch, the second
                // of them as action 15.
                Assert.Contains("patient 1: action 15 stored: \"New Test Fitting Action\" code 131", host.Output);
            }
        }

        [Fact]
        public void SwitchDeclinedByAnotherModuleIsCanceled()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                NoahClientConnect other = new NoahClientConnect();
                int id;
                // The second connection uses a handler with Accept false, so it declines any
                // switch the host asks about.
                INoahClient client = other.Connect(null, NoahAppType.ModuleServer, new ActionEditTests.Handler { Accept = false }, out id);
                object imc;
                int handle;
                client.RegisterModule4(id, 5, 1, null, "Declining", "1", 1, "d.exe", "", "", "", true, null, null, null, null, "", "");
                // 5 * 65536 + 1 matches the manufacturer 5 and module 1 just registered.
                client.ConnectModule(id, 5 * 65536 + 1, false, true, out imc, out handle);

                module.Answer("OK");
                host.Type("patient 2");
                module.WaitFor("Switch patient canceled");
                host.WaitFor("instance " + id + ": switch to patient 2 declined");
                // The declined switch leaves the host on its current patient.
                Assert.DoesNotContain("current patient is 2", host.Output);
                other.Disconnect(id);
            }
        }

        [Fact]
        public void SwitchClosesAModuleThatDisconnectsOnSwitch()
        {
            using (Host host = new Host())
            using (SampleModule module = new SampleModule())
            {
                module.Click("btnModuleRegister2Noah4AsFitting");
                host.WaitFor("registered");
                // The checkbox is set before connecting, so the connection is made with
                // disconnect-on-switch on.
                SampleFormTests.Find<CheckBox>(module.Form, "SwitchPatientDisconnectcheckBox").Checked = true;
                module.Click("btnConnec2Noah4");
                module.WaitFor("Module will disconnect if patient switch is accepted");
                // Two OK answers are queued for the dialogs the module shows while handling the
                // switch.
                module.Answer("OK");
                module.Answer("OK");
                host.Type("patient 2");
                module.WaitFor("Called ModuleAPI.Close()");
                host.WaitFor("module disconnected");
            }
        }

        [Fact]
        public void CloseRequestAcceptedOrRefused()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                // Cancel refuses the close, so the module stays connected and its disconnect
                // button remains enabled.
                module.Answer("Cancel");
                host.Type("close");
                host.WaitFor("close refused");
                Assert.True(SampleFormTests.Find<Button>(module.Form, "btnDisconnect").Enabled);

                // Two OK answers let the module accept the close and then close itself.
                module.Answer("OK");
                module.Answer("OK");
                host.Type("close");
                module.WaitFor("Notification from ModuleAPI CloseRequested");
                module.WaitFor("Called ModuleAPI.Close()");
                host.WaitFor("module disconnected");
            }
        }
    }
}
