// Stand-in for the host program that modules connect to. It serves INoahClient over the IPC
// channel that NoahClientConnect reaches, keeps its state in memory (loaded from the data file
// named on the command line), and its console stands in for the host's own windows.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using Privevex.Noah.ClientIF;

namespace NoahClientServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: NoahClientServer.exe <data file>");
                return 2;
            }
            NoahServer server = new NoahServer(HostData.Load(args[0]));
            IDictionary props = new Hashtable();
            props["portName"] = NoahClientConnect.ServerPort;
            props["name"] = NoahClientConnect.ServerName;
            BinaryServerFormatterSinkProvider serverSink = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverSink), false);
            RemotingServices.Marshal(server, NoahClientConnect.URI, typeof(INoahClient));
            Console.WriteLine("host ready on " + NoahClientConnect.Protocol + "://" + NoahClientConnect.ServerPort + "/" + NoahClientConnect.URI);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                try
                {
                    switch (words[0])
                    {
                        case "patient": server.SwitchPatient(int.Parse(words[1])); break;
                        case "close": server.RequestClose(); break;
                        case "print": server.Print(int.Parse(words[1])); break;
                        case "quit": return 0;
                        default: Console.WriteLine("commands: patient <id>, close, print <actionId>, quit"); break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(words[0] + " failed: " + ex.Message);
                }
            }
            // Without a console the host serves until it is stopped.
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
