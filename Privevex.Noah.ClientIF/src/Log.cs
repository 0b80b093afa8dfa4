using System;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Privevex.Noah.ClientIF
{
    static class Log
    {
        public static ILog l; // Standard logger
        public static ILog lLock; // Logger used in locks (time intervalls should be as small as possible)

        static Log()
        {
            // The fallback config sits next to the assembly, named as the assembly path plus
            // ".config".
            string path = Assembly.GetExecutingAssembly().Location + ".config";
            string CommonConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        string.Format(@"Privevex{0}Noah{0}{1}", Path.DirectorySeparatorChar, Path.GetFileName(path)));
            System.IO.FileInfo f = new System.IO.FileInfo(CommonConfigPath);
            // A shared config under CommonApplicationData\Privevex\Noah takes precedence over the
            // assembly-local one. If neither file exists, log4net stays unconfigured and these
            // loggers write nothing.
            if (!(f.Exists))
            {
                f = new System.IO.FileInfo(path);
            }
            if (f.Exists)
            {
                // ConfigureAndWatch reloads the file whenever it changes, so log levels can be
                // adjusted without restarting the process.
                XmlConfigurator.ConfigureAndWatch(log4net.LogManager.GetRepository(), f);
            }

            l = LogManager.GetLogger("NoahClientIF.com.privevex.noah.clientif");
            // This is a separate logger so that lock logging can be switched on independently. Its
            // name is a child of l's name, so it inherits l's settings unless overridden.
            lLock = LogManager.GetLogger("NoahClientIF.com.privevex.noah.clientif.locks");
        }
    }
}
