using System.Collections.Specialized;
using System.Configuration;

namespace DRAVATO
{
    /// <summary>
    /// App.config's appSettings, writable while the program runs: ConfigurationManager.AppSettings
    /// itself is read-only at run time, so MainForm writes and reads its settings here.
    /// </summary>
    public static class RuntimeConfiguration
    {
        public static readonly NameValueCollection AppSettings = new NameValueCollection(ConfigurationManager.AppSettings);
    }
}
