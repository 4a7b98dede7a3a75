/*
 * Starts a looping shell script under a random name through Launcher, checks that it is then seen
 * as running, kills it and waits for the exit callback. The script and its file mode need a
 * Unix-like system.
 */
using System.Diagnostics;
using Viewer.Api.Common;

namespace Viewer.Tests;

public class LauncherTests
{
    [Fact]
    public void StartProcessIfNotRunningStartsTheProgramAndReportsItsExit()
    {
        // A random name makes it unlikely that a process with that name is already running.
        var name = "vt" + Random.Shared.Next(100000, 999999);
        var folder = Directory.CreateTempSubdirectory("viewer-launch-").FullName;
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, "#!/bin/sh\nwhile :; do sleep 1; done\n");
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        using var exited = new ManualResetEventSlim();
        try
        {
            Assert.False(Launcher.IsProcessRunningSameSession(name));
            Assert.True(new Launcher().StartProcessIfNotRunning(path, name, processExitedCallback: exited.Set));
            Assert.True(Launcher.IsProcessRunningSameSession(name));

            // Kill(true) ends the whole process tree, the script's sleep child included.
            Process.GetProcessesByName(name).Single().Kill(true);

            Assert.True(exited.Wait(TimeSpan.FromSeconds(10)));
            // The assertion waits up to ten seconds for the exit callback before failing.
            Assert.Equal(string.Empty, Launcher.DetectViewerExePath()); // no viewer installed, and not Windows
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
