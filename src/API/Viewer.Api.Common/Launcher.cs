/*
 * Finds an already running process by name or starts it from a path, can bring its main window
 * forward and hook its exit, and locates the viewer executable. The executable is looked for in
 * the default Program Files folder first, then through the adviewer URL-scheme registry command.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Viewer.Api.Common
{
    public class Launcher
    {
        public const string ViewerProcessName = "AdmiraltyDigitalViewer";

        /// <summary>
        /// Holds the process found or started by the last StartProcessIfNotRunning call, and is the
        /// target of the exit callback.
        /// </summary>
        private Process? Process { get; set; } = null;

        public bool StartProcessIfNotRunning(string processPath, string processName, bool highlight = false, Action? processExitedCallback = null)
        {
            // A running process with that name in any session is reused, and only the first match
            // is kept.
            Process = Process.GetProcessesByName(processName).FirstOrDefault();
            if(Process is null)
            {
                Process = new Process();
                Process.StartInfo.FileName = processPath;
                Process.StartInfo.WorkingDirectory = Path.GetDirectoryName(processPath);
                Process.Start();
                // Checked straight after Start so that a launch which dies at once throws instead
                // of returning true.
                if(Process.HasExited)
                {
                    throw new InvalidOperationException("Process started then exited. " + processName + " at " + processPath);
                }
                try
                {
                    Process.WaitForInputIdle(TimeSpan.FromSeconds(10)); // https://github.com/dotnet/runtime/issues/29939 possible race 
                }
                catch (InvalidOperationException)
                {
                    // If waiting throws, the started process is swapped for a fresh lookup by
                    // name; that lookup may find nothing, and the method then returns false.
                    Process = Process.GetProcessesByName(processName).FirstOrDefault();
                }
            }
            if (Process is null)
            {
                return false;
            }

            if (highlight)
            {
                Win32Interop.SetForegroundWindow(Process.MainWindowHandle);
            }

            // Each call that passes a callback adds another Exited handler; EnableRaisingEvents
            // must be set for Exited to fire.
            if(processExitedCallback is not null)
            {
                Process.EnableRaisingEvents = true;
                Process.Exited += new EventHandler((_, _) =>
                {
                    processExitedCallback();
                });
            }

            return true;
        }

        public static bool IsProcessRunningSameSession(string processName)
        {
            // Only processes in the caller's own session count, so another logged-on user's viewer
            // is ignored.
            int currentSessionID = Process.GetCurrentProcess().SessionId;
            return Process.GetProcessesByName(processName)
                .Where(p => p.SessionId == currentSessionID)
                .Any();
        }

        public static string DetectViewerExePath()
        {
            try
            {
                string exePath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\ADMIRALTY Digital Viewer\\AdmiraltyDigitalViewer.exe";

                if (File.Exists(exePath))
                {
                    return exePath;
                }

                // The registry fallback is Windows-only, so other platforms stop here with an
                // empty string.
                if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return string.Empty;
                }

                // Reads the default value of the open command. With the expected value, splitting
                // at the exe name leaves the quoted folder, the trim removes the quote and the
                // trailing slash, and the exe name is then re-added.
                string? handlerPath = Registry.ClassesRoot.OpenSubKey("adviewer\\shell\\open\\command")?.GetValue("")?.ToString();

                if (string.IsNullOrWhiteSpace(handlerPath))
                {
                    return string.Empty;
                }

                // expected: "C:\Program Files\ADMIRALTY Digital Viewer/AdmiraltyDigitalViewer.exe" -i "%1"
                return handlerPath.Split("AdmiraltyDigitalViewer.exe")[0].TrimStart('"').TrimEnd('/', '\\') + "\\AdmiraltyDigitalViewer.exe";
            }
            catch
            {
                // Any exception, such as denied registry access, gives the same empty result as
                // not finding the viewer.
                return string.Empty;
            }
        }
    }
}
