/*
 * Drives the sample module's form against the host. Connecting before registering fails,
 * registering as fitting makes the host print the module's data, and then connecting and
 * disconnecting show on both sides.
 */
using Xunit;

namespace Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void RegisterConnectAndDisconnectAsFitting()
        {
            using (Host host = new Host())
            using (SampleModule module = new SampleModule())
            {
                module.Click("btnConnec2Noah4");
                // The module is not registered yet, so the host refuses the connection.
                module.WaitFor("Failed to connect to Noah, Error ERROR_MODULE_DO_NOT_EXIST");

                module.Click("btnModuleRegister2Noah4AsFitting");
                host.WaitFor("module 6499300 registered: \"Noah 4 Sample Module as Fitting\" manufacturer 99 module 11236 category 0");
                // The host lists the registered data types as code/format pairs for each role.
                Assert.Contains("make [131/100 132/100] show [131/100 132/100] alias [99/8]", host.Output);

                module.Click("btnConnec2Noah4");
                module.WaitFor("ModulesCanSetPatient:True");
                Assert.Equal("Noah 4 Sample Module as Fitting", module.Form.Text);
                // Once connected, the form takes the module's name as its title and disables its
                // connect button.
                Assert.False(SampleFormTests.Find<System.Windows.Forms.Button>(module.Form, "btnConnec2Noah4").Enabled);
                host.WaitFor("connect module 6499300: Ok");

                module.Click("btnDisconnect");
                // Disconnecting frees the host's connection slot.
                host.WaitFor("module disconnected, connection 1 freed");
            }
        }
    }
}
