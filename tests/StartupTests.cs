using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using VGX_LOADER;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartupTests
{
    /// <summary>
    /// The user's folder of the program points at a fresh temporary folder.
    /// </summary>
    private static string UseFreshUserFolder()
    {
        string home = Path.Combine(Path.GetTempPath(), "vgx-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        return home;
    }

    private static string Run(string program, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }
    }

    /// <summary>
    /// Starts the program as a user does (under Mono, on the test's display), waits for its main
    /// window, then leaves it by File > Exit from the keyboard.
    /// </summary>
    [Fact]
    public void ProgramStartsOnShippedDataAndExitsWithCodeZero()
    {
        string home = UseFreshUserFolder();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VGX_LOADER.exe");
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        // Windows of the program that another test left behind are not its window.
        string[] others = Run("xdotool", "search --name PriraLio").Split('\n');
        using (Process program = Process.Start(info))
        {
            string window = "";
            for (int wait = 0; wait < 120 && window.Length == 0; wait++)
            {
                Thread.Sleep(500);
                window = string.Join("\n", Run("xdotool", "search --name PriraLio").Split('\n').Except(others));
            }
            Assert.NotEqual("", window);
            string tmp = Path.Combine(Path.GetTempPath(), "VGX_LOADER_" + program.Id);
            Assert.True(File.Exists(Path.Combine(tmp, "CustomizableLogic", "MasterFb.csv")), "model data copied");
            Thread.Sleep(3000);

            Run("xdotool", "key alt+f");
            Thread.Sleep(1000);
            Run("xdotool", "key x");

            Assert.True(program.WaitForExit(30000), "exited");
            Assert.Equal(0, program.ExitCode);
            Assert.False(Directory.Exists(tmp), "temp folder removed");
            Assert.True(File.Exists(Path.Combine(home, "VGX_LOADER", "CustomizableLogic", "DockLayout.xml")), "dock layout saved");
        }
    }

    /// <summary>
    /// Runs the main window's background step on its own and returns its error flag.
    /// </summary>
    private static bool RunBackgroundStep()
    {
        MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
        typeof(MainForm).GetMethod("backgroundWorker1_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(form, new object[] { null, null });
        Assert.True(form.flgMain);
        return form.flgMainDecryptErr;
    }

    [Fact]
    public void BackgroundStepAcceptsMissingAddinSettingsAndFailsOnBrokenOnes()
    {
        string home = UseFreshUserFolder();
        Assert.False(RunBackgroundStep());

        Directory.CreateDirectory(Path.Combine(home, "VGX_LOADER", "Add-IN"));
        File.WriteAllText(Path.Combine(home, "VGX_LOADER", "Add-IN", "AddinSetting.xml"), "<AddinSetting><Addin Path=");
        Assert.True(RunBackgroundStep());
    }
}
