namespace Drararel.VisualContab.eSocial
{
    /// <summary>What the .NET WinForms template generates, written out for net48.</summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        }
    }

    /// <summary>
    /// net48 WinForms has no Application.SetHighDpiMode. Program (this namespace) finds this class before
    /// System.Windows.Forms.Application: on net48 a process is DPI-unaware unless its manifest says
    /// otherwise, so DpiUnaware is already in force; Run is passed on.
    /// </summary>
    internal static class Application
    {
        public static bool SetHighDpiMode(HighDpiMode highDpiMode) => highDpiMode == HighDpiMode.DpiUnaware;
        public static void Run(Form mainForm) => System.Windows.Forms.Application.Run(mainForm);
    }

    internal enum HighDpiMode { DpiUnaware }
}
