using Privevex.Noah.ClientIF;

namespace CommonUtil
{
    public enum LogType
    {
        NoahLog
    }

    /// <summary>
    /// Process helpers; ProcessLogEx writes a line to the given log.
    /// </summary>
    public class Processes
    {
        public void ProcessLogEx(string text, LogType logType)
        {
            Log.l.Info(text);
        }
    }
}
