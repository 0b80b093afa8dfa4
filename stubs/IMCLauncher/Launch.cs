// Stand-in for the IMC launcher, the host's component that runs a module inside an IMC slot.
// Here it starts the module's program with the IMC server name and closes that process again.
using System.Diagnostics;

namespace IMCLauncher
{
    public enum enLaunchLocation
    {
        lolayerParented
    }

    public class Launch
    {
        private readonly string _path;
        private readonly string _imcServer;
        private Process _process;

        public Launch(string path, string imcServer, enLaunchLocation location)
        {
            _path = path;
            _imcServer = imcServer;
        }

        public void LaunchIMC(object imcClient)
        {
            _process = Process.Start(_path, "/IMCServer:" + _imcServer);
        }

        public void CloseIMC()
        {
            if (_process != null && !_process.HasExited)
                _process.Kill();
            _process = null;
        }
    }
}
