/*
 * Tests state queries through the sample module and the host, converter registration through
 * Registration, and unregistering the module that was registered and connected through the form's
 * button1 and button2.
 */
using Privevex.Noah.Modules;
using Xunit;

namespace Tests
{
    public class HostStateTests
    {
        [Fact]
        public void CheckNoahAndPropertiesAsTheHostSays()
        {
            // The module is created outside the host so that it outlives it, and the check after
            // the host stops can be made.
            using (SampleModule module = new SampleModule())
            {
                using (Host host = new Host())
                {
                    module.Click("btnModuleRegister2Noah4AsMeassurement");
                    host.WaitFor("module 6499299 registered");
                    module.Click("btnConnectAsMeasurement");
                    module.WaitFor("ModulesCanSetPatient:True");

                    module.Click("btnCheckNoah");
                    module.WaitFor("Noah is alive and kicking");
                    module.Click("btnGetNoahProperties");
                    // The form reports the server version, client version and BLOB size limits it
                    // received from the host.
                    module.WaitFor("NoahServer Version = [4.0.0.0 (stand-in)]");
                    Assert.Contains("NoahClient Version = [1.0.0.0]", module.Messages.Text);
                    Assert.Contains("Max BLOB Size for Public data = [16777216] bytes", module.Messages.Text);
                    Assert.Contains("Max BLOB Size for User and Patient data = [65536] bytes", module.Messages.Text);
                }
                // With the host gone, the check throws and the module reports it in its messages.
                module.Click("btnCheckNoah");
                module.WaitFor("Check Noah throw exception");
            }
        }

        [Fact]
        public void ConverterRegisteredAndUnregisteredThroughRegistration()
        {
            using (Host host = new Host())
            using (Registration registration = new Registration())
            {
                // Registers a converter for code 1 from format 100 to 500 without validation; the
                // host echoes each of these values.
                Assert.True(registration.RegisterActionConverter("/opt/conv/Converter.dll", 1, 100, 500, false));
                host.WaitFor("action converter registered: 1 100 -> 500 validate False: /opt/conv/Converter.dll");
                Assert.True(registration.UnRegisterActionConverter(1, 100, 500, false));
                host.WaitFor("action converter 1 100 -> 500 validate False: unregistered");
                // A second unregister of the same converter fails because it is already removed.
                Assert.False(registration.UnRegisterActionConverter(1, 100, 500, false));
            }
        }

        [Fact]
        public void UnregisterRemovesTheModuleLastConnected()
        {
            using (Host host = new Host())
            using (SampleModule module = new SampleModule())
            {
                // button1 registers the module as Other, 6499301 being 99 * 65536 + 11237, and
                // button2 connects it.
                module.Click("button1");
                host.WaitFor("module 6499301 registered: \"Noah 4 Sample Module as Other\"");
                module.Click("button2");
                module.WaitFor("ModulesCanSetPatient:True");
                module.Click("btnDisconnect");
                module.Click("btnUnregisterFromNoah4");
                // The host removes the registration of the module connected last, module 11237.
                host.WaitFor("unregister manufacturer 99 module 11237: removed");
            }
        }
    }
}
