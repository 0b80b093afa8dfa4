/*
 * Tests the client interface library against the host. One test connects as a test application
 * with an event sink and a counting callback, registers and connects a module, has the host ask to
 * close it, then disconnects, checking that the server properties are filled while connected and
 * cleared afterwards. The other test makes calls that need no connection, both while the host runs
 * and after it has stopped.
 */
using System.Collections.Generic;
using System.Threading;
using Privevex.Noah.ClientIF;
using Xunit;

namespace Tests
{
    public class ClientConnectTests
    {
        private class Callback : IMSCallBack
        {
            public int Asked;
            public bool CanSwitchPatient() { Asked++; return true; }
            public bool AcceptToDisconnect() { Asked++; return true; }
        }

        [Fact]
        public void ConnectWithEventsAndCallbackThenDisconnect()
        {
            using (Host host = new Host())
            {
                NoahClientConnect connect = new NoahClientConnect();
                Callback callback = new Callback();
                List<NCEventType> events = new List<NCEventType>();
                int id;
                // Events arrive on another thread, so the list is locked both where the sink fills
                // it and where Pump reads it.
                INoahClient client = connect.Connect(e => { lock (events) events.Add(e.EventType); }, NoahAppType.TestApplication, callback, out id);
                Assert.NotEqual(Common.InstanceIDNotSet, id);
                Assert.Equal(4, Common.GetNoahProperties().ServerVersion.FileMajorPart);

                client.RegisterModule4(id, 7, 1, null, "Test", "1", 0, "t.exe", "", "", "", true, null, null, null, null, "", "");
                object imc;
                int handle;
                // 7 * 65536 + 1 packs the manufacturer 7 and module 1 registered just above.
                Assert.Equal(NCRCode.Ok, client.ConnectModule(id, 7 * 65536 + 1, false, true, out imc, out handle));
                host.Type("close");
                host.WaitFor("close accepted");
                Host.Pump(() => { lock (events) return events.Contains(NCEventType.CloseModule) ? events : null; }, "close event");
                // Only the host's close request asked the callback; connecting and registering did
                // not.
                Assert.Equal(1, callback.Asked);

                connect.Disconnect(id);
                host.WaitFor("instance " + id + " disconnected");
                // Once this instance has disconnected, the server version is no longer known.
                Assert.Null(Common.GetNoahProperties().ServerVersion);
            }
        }

        [Fact]
        public void NoConnectCallsAskTheHost()
        {
            NoahClientConnect connect = new NoahClientConnect();
            using (new Host())
            {
                int userId, patientId;
                string user, patient, server;
                bool? canSet;
                connect.GetNoahClientDataNoConnectCall(out userId, out user, out patientId, out patient, out server, false, out canSet);
                Assert.Equal(1, patientId);
                Assert.Equal("Anna Berg", patient);
                Assert.True(canSet);
                Assert.True(connect.CheckServerAvailabilityNoConnectCall("localhost"));
            }
            // With the host stopped, the same availability check gives false, and the patient
            // permission read earlier through the no-connect call is not kept in the properties.
            Assert.False(connect.CheckServerAvailabilityNoConnectCall("localhost"));
            Assert.Null(Common.GetNoahProperties().ModulesCanSetPatient);
        }
    }
}
