/*
 * Checks how the sample module stores, finds and deletes patient identifications, uses them to set
 * the patient, and keeps per-module patient setups. It also checks how its buttons follow the
 * host's permission setting. Identification queues an answer that types text into the dialog's
 * textBox1 and presses OK, then clicks the button that opens the dialog. The answer must be queued
 * first, because the dialog appears during the click. Patient switches are made by typing a
 * patient command into the host after queuing an OK for the module.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class PatientChoiceTests
    {
        private static void Identification(SampleModule module, string button, string text)
        {
            module.Answer("OK", d => ((TextBox)d.Controls["textBox1"]).Text = text);
            module.Click(button);
        }

        [Fact]
        public void IdentificationsStoredFoundDeletedAndPatientSetByOne()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                Identification(module, "btnPutIdentification", "ID-77");
                host.WaitFor("identification \"ID-77\" of manufacturer 99 stored for patient 1");
                Identification(module, "btnGetIDFromIdent", "ID-77");
                module.WaitFor("Id's selected from identification ID-77:  1");

                // The OK is queued for the dialog the switch opens in the module, then the host
                // selects patient 2.
                module.Answer("OK");
                host.Type("patient 2");
                module.WaitFor("Current patient changed to ID 2, FirstName Jonas, LastName Lund");
                // Only patient 1 holds ID-77, so setting the patient by it goes straight back to
                // patient 1.
                Identification(module, "btnSetPatientFromIdent", "ID-77");
                module.WaitFor("Setting patient with ID: 1");
                module.WaitFor("Current patient changed to ID 1, FirstName Anna");

                Identification(module, "btnDeleteIdentification", "ID-77");
                host.WaitFor("identification \"ID-77\" of manufacturer 99 for patient 1: deleted");
                // After the deletion the same lookup finds nothing.
                Identification(module, "btnGetIDFromIdent", "ID-77");
                module.WaitFor("No Id's was found from given identification");
            }
        }

        [Fact]
        public void SeveralOrNoMatchesAskTheHostsChooser()
        {
            using (Host host = new Host())
            using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                // TWIN is stored for patient 1, then for patient 3 after switching, so the lookup
                // later has two matches.
                Identification(module, "btnPutIdentification", "TWIN");
                module.Answer("OK");
                host.Type("patient 3");
                module.WaitFor("Current patient changed to ID 3");
                Identification(module, "btnPutIdentification", "TWIN");
                host.WaitFor("stored for patient 3");
                Identification(module, "btnSetPatientFromIdent", "TWIN");
                // With two matches the module asks the host's patient manager to surface, and the
                // host lists candidates 1 and 3.
                module.WaitFor("Requesting the patient mgr. to surface");
                host.WaitFor("choose the patient: patient <id>; candidates: 1 3");

                // Going through the patient manager without an identification reports failure, and
                // the host offers every patient, 1 to 3.
                module.Click("btnSetPatientViaPatientManager");
                module.WaitFor("Failed to set patient");
                host.WaitFor("candidates: any of 1 2 3");
            }
        }

        [Fact]
        public void PatientButtonsFollowTheHostsSetting()
        {
            // A copy of the sample data with modulesCanSetPatient set to false is written, and the
            // host starts on it. Connecting then reports False, the patient-changing buttons are
            // disabled, and iterating stays enabled.
            File.WriteAllText("no-set-patient.xml", File.ReadAllText("sample-data.xml").Replace("modulesCanSetPatient=\"true\"", "modulesCanSetPatient=\"false\""));
            using (Host host = new Host("no-set-patient.xml"))
            using (SampleModule module = new SampleModule())
            {
                module.Click("btnModuleRegister2Noah4AsFitting");
                host.WaitFor("registered");
                module.Click("btnConnec2Noah4");
                module.WaitFor("ModulesCanSetPatient:False");
                Assert.False(SampleFormTests.Find<Button>(module.Form, "btnPutIdentification").Enabled);
                Assert.False(SampleFormTests.Find<Button>(module.Form, "btnSetPatientViaPatientManager").Enabled);
                Assert.True(SampleFormTests.Find<Button>(module.Form, "btnIterateThroughClientObjects").Enabled);
            }
        }

        [Fact]
        public void PatientSetupStoredAndListedForThisManufacturerOnly()
        {
            using (Host host = new Host())
            {
                // 16 bytes is the length of "audiometer setup"; this module closes before the
                // fitting module connects.
                using (SampleModule other = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsMeassurement", "btnConnectAsMeasurement"))
                {
                    other.Answer("OK", d => ((TextBox)d.Controls["textSetup"]).Text = "audiometer setup");
                    other.Click("bntSetPatientData");
                    host.WaitFor("patient 1: setup of module 6499299 stored (16 bytes)");
                }
                ActionEditTests.Connect(host, 11236).Disconnect();
                using (SampleModule module = PatientActionTests.Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
                {
                    module.Answer("OK", d => ((TextBox)d.Controls["textSetup"]).Text = "fitting setup");
                    module.Click("bntSetPatientData");
                    host.WaitFor("setup of module 6499300 stored");
                    module.Click("btnGetPatientData");
                    // The \r\n is replaced by Environment.NewLine so the expected text matches on
                    // any platform.
                    module.WaitFor("Get Patient Setup\r\nfitting setup".Replace("\r\n", System.Environment.NewLine));
                    module.Click("btnGetPatientsSetup");
                    module.WaitFor("Patient id: 1 module id: 6499300 setup: fitting setup");
                    // This listing shows only this module's setup. The measurement module's
                    // 6499299 entry appears only through the company-wide button below.
                    Assert.DoesNotContain("module id: 6499299", module.Messages.Text);
                    module.Click("btnGetPatientSetupForCompanyModules");
                    module.WaitFor("Patient id: 1 module id: 6499299 setup: audiometer setup");
                }
            }
        }
    }
}
