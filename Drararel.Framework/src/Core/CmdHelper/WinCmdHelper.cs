/*
 * Starts external programs with no shell and no window. RunProcessAsync returns a task that
 * completes with the exit code. ExecCommandLockVoid blocks until the program exits and uses a
 * shared static lock, so only one such call runs at a time.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Drararel.Framework.Core.CmdHelper
{
    public static class WinCmdHelper
    {
        public static Task<int> RunProcessAsync(string fileName, string sParam)
        {
            // The task completes only from the Exited handler. If Start throws, the exception
            // reaches the caller directly and no task is returned.
            var tcs = new TaskCompletionSource<int>();
            var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = sParam,
                    UseShellExecute = false,
                    CreateNoWindow = true
                },
                EnableRaisingEvents = true
            };

            // The handler is attached before Start so the exit cannot be missed. It reads ExitCode
            // before disposing, because the Process cannot be queried after Dispose.
            process.Exited += (sender, args) =>
            {
                tcs.SetResult(process.ExitCode);
                process.Dispose();
            };

            process.Start();

            return tcs.Task;
        }

        /// <summary>
        /// Processamento bloqueantes
        /// </summary>
        /// <param name="sPathApp"></param>
        /// <param name="sParam"></param>
        public static void ExecCommandLockVoid(string sPathApp, string sParam)
        {
            // The lock is held while waiting for the program to exit, so a long-running program
            // blocks every other caller of this method.
            lock (objLockVoid)
            {
                try
                {
                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.CreateNoWindow = true;
                    proc.UseShellExecute = false;
                    proc.FileName = sPathApp;
                    proc.WindowStyle = ProcessWindowStyle.Normal;
                    proc.Arguments = sParam;
                    Process.Start(proc).WaitForExit();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// This object is shared by all calls to ExecCommandLockVoid and is used only by that
        /// method.
        /// </summary>
        private static object objLockVoid = new object();
    }
}
