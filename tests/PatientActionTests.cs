/*
 * Drives the sample module's window against a running Host to check how patients, sessions and
 * actions pass between them. Connected registers the module with one button, waits for the host to
 * log the registration, then connects with a second button and waits until the module reports that
 * it may set the patient. Every test but the last starts from that state. Tests queue answers for
 * the dialogs a click opens, click, then wait on text in the module's message box or in the host's
 * output. The last test uses a module API connection and a separate client connection instead of
 * the window.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class PatientActionTests
    {
        /// <summary>
        /// The connect click comes only after the host has logged the registration. The module is
        /// returned once its messages show ModulesCanSetPatient:True, so callers can press patient
        /// buttons at once. The two button names choose the role, fitting or measurement, that
        /// later actions are stored under.
        /// </summary>
        internal static SampleModule Connected(Host host, string register, string connect)
        {
            SampleModule module = new SampleModule();
            module.Click(register);
            host.WaitFor("registered");
            module.Click(connect);
            module.WaitFor("ModulesCanSetPatient:True");
            return module;
        }

        [Fact]
        public void IterateListsThePatientWithSessionsAndActions()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                module.Click("btnIterateThroughClientObjects");
                // Waiting on the journal entry line first lets the asserts below read the box once
                // the listing has reached it.
                module.WaitFor("Action: Journal entry, 256, 0, 0");
                Assert.Contains("Patient id: 1, Patient name: Berg, Anna", module.Messages.Text);
                // The birth date uses DateTime's default string form and the session date uses
                // ToShortDateString, so the expected text depends on the current culture.
                Assert.Contains("Patient number: P-1001 Birth date: " + new System.DateTime(1948, 3, 12), module.Messages.Text);
                Assert.Contains("Session: " + new System.DateTime(2026, 11, 2).ToShortDateString(), module.Messages.Text);
                Assert.Contains("Action: Audiogram, 1, 100, 0", module.Messages.Text);
            }
        }

        [Fact]
        public void AddMeasurementActionInFormat100()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsMeassurement", "btnConnectAsMeasurement"))
            {
                // The answer is queued before the click because the format dialog opens during the
                // click; it picks 100 in comboFormat and presses OK.
                module.Answer("OK", d => ((ComboBox)d.Controls["comboFormat"]).SelectedItem = 100);
                module.Click("btnAddAction");
                module.WaitFor("Added Action with ID=14");
                // A measurement registration stores the action with module 6499299, while the
                // fitting tests see 6499300.
                host.WaitFor("action 14 stored: \"New Test Audiogram Action\" code 1 format 100 ext 0 module 6499299");
                host.WaitFor("session 13 made");
            }
        }

        [Fact]
        public void AddActionAsFittingStoresCode131AndAddActionsStoresThree()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                module.Click("btnAddAction");
                module.WaitFor("Added Action with ID=14");
                // As fitting, the same button stores code 131 with format 0, where measurement
                // stored code 1 with format 100.
                host.WaitFor("action 14 stored: \"New Test Fitting Action\" code 131 format 0");
                module.Click("btnAddActions");
                // The three new actions take the next ids, 15 to 17, after 14; only the third
                // one's host line is checked.
                module.WaitFor("Actions created 3, ActionsIDs 15, 16, 17");
                host.WaitFor("action 17 stored: \"New Test Fitting Action no 3\" code 131 format 100");
            }
        }

        [Fact]
        public void AddFittingActionsReferenceTheSelections()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                // No answers the question the fit-action button asks first; the new action 16
                // refers to 14, and the host output must show that reference.
                module.Answer("No");
                module.Click("btnAddFitAction");
                module.WaitFor("with ID 16 referring to ID 14");
                host.WaitFor("action 16 stored");
                Assert.Contains("references 14", host.Output);
            }
        }

        [Fact]
        public void JournalActionAddedAndListed()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                module.Click("btnJournalAction");
                module.WaitFor("Added 'Journal action test foreign module' with ID 14 PublicData This is a test");
                // 14 bytes is the length of the public data "This is a test".
                host.WaitFor("action 14 stored: \"Journal action test foreign module\" code 256 format 100 ext 0 module 6499300, 14 bytes");
                module.Click("btnViewjourAct");
                module.WaitFor("Found 'Journal action test foreign module' with ID 14");
                Assert.Contains("Found 'Journal entry' with ID 12", module.Messages.Text);
            }
        }

        [Fact]
        public void SessionFilterListsOnlyMatchingActions()
        {
            using (Host host = new Host())
            using (SampleModule module = Connected(host, "btnModuleRegister2Noah4AsFitting", "btnConnec2Noah4"))
            {
                // The filter asks for code 256 in all formats, so the journal entry is listed and
                // no audiogram may be.
                module.Answer("OK", d =>
                {
                    ((NumericUpDown)d.Controls["numCode"]).Value = 256;
                    ((CheckBox)d.Controls["checkAllFormats"]).Checked = true;
                });
                module.Click("btnSessionFilter");
                module.WaitFor("Action: Journal entry, 256, 0, 0");
                Assert.DoesNotContain("Action: Audiogram", module.Messages.Text);
            }
        }

        [Fact]
        public void ActionsAddedByAnotherModuleReachTheHeldPatient()
        {
            using (Host host = new Host())
            {
                // The patient held here comes from a module API connection, and a second, separate
                // client connection adds an action to it.
                Privevex.Noah.Modules.ModuleAPI api = ActionEditTests.Connect(host, 11236);
                Privevex.Noah.Modules.Patient patient = api.CurrentPatient;
                Privevex.Noah.ClientIF.NoahClientConnect other = new Privevex.Noah.ClientIF.NoahClientConnect();
                int id, actionId, sessionId;
                Privevex.Noah.ClientIF.INoahClient client = other.Connect(null, Privevex.Noah.ClientIF.NoahAppType.TestApplication, out id);
                client.AddAction(id, "From elsewhere", 0, 0, 0, 1, 256, null, null, null, false, System.DateTime.Now, out actionId, out sessionId);
                // The lookup over the held patient's sessions stays null until the other client's
                // action shows up in that same object.
                Host.Pump(() => patient.Sessions.SelectMany(s => s.Actions).FirstOrDefault(a => a.Description == "From elsewhere"), "added action in the held patient");
                // Both connections are closed before the host is disposed.
                other.Disconnect(id);
                api.Disconnect();
            }
        }
    }
}
