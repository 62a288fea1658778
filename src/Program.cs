/*
 * Launches Launcher.jar with the bundled javaw from the program's own folder after checking that
 * both exist; the exit code is 0 for started or ready, 2 for missing files and 1 for a failed
 * start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class Program {
    [STAThread]
    private static int Main(string[] args) {
        string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        string javaw = Path.Combine(baseDirectory, "runtime", "jre-21.0.13.0.3-full", "bin", "javaw.exe");
        string launcherJar = Path.Combine(baseDirectory, "Launcher.jar");
        // Only a single argument exactly equal to --check selects the silent probe, which shows no
        // dialog and launches nothing.
        bool checkOnly = args.Length == 1 && args[0] == "--check";

        if (!File.Exists(javaw) || !File.Exists(launcherJar)) {
            if (!checkOnly) {
                MessageBox.Show(
                    "The launcher files are incomplete. Run SELNONIX Setup again to repair them.",
                    "SELNONIX Launcher",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return 2;
        }

        if (checkOnly) {
            return 0;
        }

        try {
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = javaw;
            // Quotes keep a jar path containing spaces as one argument.
            info.Arguments = "-jar \"" + launcherJar + "\"";
            info.WorkingDirectory = baseDirectory;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            // The process is not awaited, so 0 means Java was started, not that the launcher
            // succeeded.
            Process.Start(info);
            return 0;
        } catch (Exception error) {
            MessageBox.Show(
                "Could not start SELNONIX: " + error.Message,
                "SELNONIX Launcher",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return 1;
        }
    }
}
