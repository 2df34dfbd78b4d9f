// Stand-in for FastReport.Utils.Config: only ApplicationFolder, the folder of the running program.
using System;

namespace FastReport.Utils
{
    public static class Config
    {
        public static string ApplicationFolder => AppDomain.CurrentDomain.BaseDirectory;
    }
}
