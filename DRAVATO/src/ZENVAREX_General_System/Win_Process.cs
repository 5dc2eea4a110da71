using System.Diagnostics;

namespace ZENVAREX_General_System
{
    public class Win_Process
    {
        /// <summary>
        /// Bu isimle çalışan process sayısını key içine yazar.
        /// </summary>
        public void IsRunning(string pstrProcessName, ref int key)
        {
            key = Process.GetProcessesByName(pstrProcessName).Length;
        }
    }
}
