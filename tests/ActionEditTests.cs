/*
 * Tests editing stored actions through the module API. Connect registers a test module and
 * connects it with a handler that accepts every request. The test then updates the host's sample
 * action 11, copies it, and updates it again from an action that carries a group, checking the
 * host's console lines and the archived earlier version. Other test classes reuse Connect, and the
 * host process must already be running when it is called.
 */
using System.Linq;
using Privevex.Noah.Modules;
using Xunit;

namespace Tests
{
    public class ActionEditTests
    {
        /// <summary>
        /// The answers to both a patient switch and a disconnect request follow Accept, so setting
        /// Accept to false makes this connection decline both.
        /// </summary>
        internal class Handler : ICallbackHandler
        {
            public bool Accept = true;
            public bool CanSwitchPatient() { return Accept; }
            public bool AcceptToDisconnect() { return Accept; }
        }

        internal static ModuleAPI Connect(Host host, int manufacturerModuleId)
        {
            ModuleLaunchTests.Register(manufacturerModuleId, "Test", 0);
            ModuleAPI api = new ModuleAPI();
            // The connect id packs manufacturer 99 into the high 16 bits and the module id into
            // the low ones, so for 11236 it is 99 * 65536 + 11236 = 6499300, the module number the
            // host prints.
            Assert.Equal(ConnectRes.ERROR_OK, api.Connect(99 * 65536 + manufacturerModuleId, new Handler(), false, true));
            return api;
        }

        [Fact]
        public void UpdateKeepsTheEarlierVersionAndCopyStoresANewAction()
        {
            using (Host host = new Host())
            {
                ModuleAPI api = Connect(host, 11236);
                Action audiogram = api.CurrentPatient.Sessions.Single().Actions.First(a => a.Id == 11);
                Action changed = new Action { Description = "Audiogram, corrected", DataType = new DataType { Code = 1, Format = 100 } };
                changed.SetPublicData(new byte[] { 1, 2, 3 });
                audiogram.Update(changed);
                // Update keeps the replaced version as an archived action; the host's line
                // confirms the archiving before the action is read back.
                host.WaitFor("action 11 updated, 1 earlier version(s) archived");

                Action stored = api.CurrentPatient.Sessions.Single().Actions.First(a => a.Id == 11);
                Assert.Equal("Audiogram, corrected", stored.Description);
                Assert.Equal(1, stored.GetArchivedActionsCount());
                Action earlier = stored.GetArchivedActions().Single();
                Assert.Equal("Audiogram", earlier.Description);
                Assert.Equal(11, earlier.Id);
                // The archived version keeps the sample data's original public data of 19472
                // bytes, not the 3 bytes set on the change.
                Assert.Equal(19472, earlier.GetPublicData().Length);

                // Copy stores a new action on the host, so it gets a fresh id, 14 here, while
                // keeping the corrected description.
                Action copy = stored.Copy();
                Assert.Equal("Audiogram, corrected", copy.Description);
                Assert.Equal(14, copy.Id);
                host.WaitFor("action 14 stored: \"Audiogram, corrected\" code 1 format 100 ext 0 module 6499300, 3 bytes");

                // A stored action's group is read from the host, so updating with it carries the group.
                int grouped = api.CurrentSession.Actions.Add(new Action { Description = "Grouped", DataType = new DataType { Code = 256 }, ActionGroup = new System.DateTime(2026, 12, 1) });
                stored.Update(api.CurrentSession.Actions.First(a => a.Id == grouped));
                // Action 11 is searched across all sessions of the patient and must now hold the
                // date of the grouped action it was updated from.
                Assert.Equal(new System.DateTime(2026, 12, 1), api.CurrentPatient.Sessions.SelectMany(s => s.Actions).First(a => a.Id == 11).ActionGroup);
                api.Disconnect();
            }
        }
    }
}
