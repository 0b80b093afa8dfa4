/*
 * Runs the host program under mono with a data file and collects its console lines on a reader
 * thread. WaitFor and the static Pump poll with a bounded wait while pumping Windows Forms
 * messages, so forms on the test thread keep responding. Test parallelization is off for the whole
 * assembly, so tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The host stand-in, started the README's way with its sample data; its console lines are
    /// collected and commands can be typed into it.
    /// </summary>
    public sealed class Host : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();

        public Host(string dataFile = "sample-data.xml")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            _process = Process.Start(new ProcessStartInfo("mono", "NoahClientServer.exe " + dataFile)
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // Lines are added on the reader thread; a null Data marks the end of the stream. The
            // lock is shared with Output and WaitFor.
            _process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_lines) _lines.Add(e.Data); };
            _process.BeginOutputReadLine();
            // The constructor returns only after the host has reported it is ready.
            WaitFor("host ready");
        }

        public string Output
        {
            get { lock (_lines) return string.Join("\n", _lines); }
        }

        public void Type(string command)
        {
            _process.StandardInput.WriteLine(command);
        }

        /// <summary>
        /// Waits, pumping the form's messages, until the host has written a line holding text.
        /// </summary>
        public string WaitFor(string text)
        {
            // Gives the first matching line; on timeout the message carries the whole output so
            // far, to show what the host did print.
            return Pump(() => { lock (_lines) return _lines.FirstOrDefault(l => l.Contains(text)); }, "host line: " + text + "\n" + Output);
        }

        public static T Pump<T>(Func<T> until, string what) where T : class
        {
            // Polls up to 300 times with 50 ms pauses, about 15 seconds plus the time spent in the
            // callbacks. A null result means keep waiting, which is why T must be a reference
            // type.
            for (int i = 0; i < 300; i++)
            {
                T result = until();
                if (result != null)
                    return result;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            throw new TimeoutException("waited for " + what);
        }

        public void Dispose()
        {
            // A process that has already exited is not killed again, but it is still waited for.
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit();
        }
    }
}
