using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class StarterTests {
    // A fresh install folder, its path holding a space, with the built starter and the stand-ins.
    private static string Install() {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "install folder");
        Directory.CreateDirectory(folder);
        string built = AppContext.BaseDirectory;
        Run("cp", "-r \"" + built + "/../../../../stubs/.\" \"" + built + "/Starter.exe\" \"" + folder + "\"");
        return folder;
    }

    private static int Run(string file, string arguments) {
        ProcessStartInfo info = new ProcessStartInfo(file, arguments);
        info.UseShellExecute = false;
        using (Process process = Process.Start(info)) {
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    // Started by its full path from the test's own folder, as a user may start it.
    private static int Starter(string folder, string arguments) {
        return Run("mono", "\"" + folder + "/Starter.exe\" " + arguments);
    }

    [Fact]
    public void CheckFindsBothFilesAndMissesTheJar() {
        string folder = Install();
        Assert.Equal(0, Starter(folder, "--check"));
        File.Delete(Path.Combine(folder, "Launcher.jar"));
        Assert.Equal(2, Starter(folder, "--check"));
        Assert.False(File.Exists(Path.Combine(folder, "javaw.log")));
    }

    [Fact]
    public void StartRunsTheRuntimeWithTheJar() {
        string folder = Install();
        Assert.Equal(0, Starter(folder, "--check more"));
        string log = Path.Combine(folder, "javaw.log");
        // The starter does not wait for the runtime; wait for its whole line, with a bound.
        for (int wait = 0; wait < 100 && !(File.Exists(log) && File.ReadAllText(log).EndsWith("\n")); wait++) {
            Thread.Sleep(100);
        }
        Assert.Equal(new[] { "[" + folder + "][-jar][" + folder + "/Launcher.jar]" }, File.ReadAllLines(log));
    }
}
