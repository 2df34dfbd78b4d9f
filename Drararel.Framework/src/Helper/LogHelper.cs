using System;
using System.IO;

namespace Drararel.Framework.Helper
{
    public static class LogHelper
    {

        /// <summary>
        /// Criar Log Exibir Colsole Netcore
        /// </summary>
        public static bool CreateLogFile(string message)
        {
            // Writes each message to the console and appends it to one file per local day,
            // Logs\log_yyyy-MM-dd.log under the current directory. Any failure returns false.
            try
            {
                var path = Environment.CurrentDirectory + "\\Logs\\";

                var logF = path + "log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log";
                if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
                if (!File.Exists(logF)) { using (FileStream fs = new FileStream(logF, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { } }

                message = DateTime.Now.ToString() + " -  " + message;
                Console.WriteLine(message);
                StreamWriter sw = new StreamWriter(logF, true);
                sw.Write(message + Environment.NewLine);
                sw.Close();
                return true;
            }
            catch (Exception) { return false; }

        }


    }
}
