/*
 * These tests run the launcher as a separate process in a fresh temporary folder, optionally
 * seeding Profile.txt and the browser there, and compare the browser's output lines with the
 * expected arguments. A case that opens a window must call Start, then Answer, then Output,
 * because Output blocks until the launcher exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Chrome_Canary_x86_Launcher.Tests
{
    // Each case starts the built Launcher.exe under mono in a folder of its own and reads the lines
    // that the browser's stand-in (stubs/Chrome.exe) printed, one argument a line.
    public class LauncherTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every case gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private string ProfileTxt
        {
            get { return Path.Combine(dir, "Chrome Canary x86", "Profile.txt"); }
        }

        private Process Start(bool browser, string profile, params string[] args)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Chrome Canary x86"));
            // The launcher runs from dir, so its startup path and the Profile.txt the setup form
            // writes both live under dir.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Launcher.exe"), Path.Combine(dir, "Launcher.exe"));
            // Without a browser the launcher is expected to warn instead of starting anything.
            if (browser)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "Chrome.exe"), Path.Combine(dir, "Chrome Canary x86", "Chrome.exe"));
            // A null profile leaves Profile.txt absent, which brings up the first-run setup form;
            // an empty string means no saved options.
            if (profile != null)
                File.WriteAllText(ProfileTxt, profile);
            // Single quotes keep an argument with spaces or a double quote together as one
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "Launcher.exe " + string.Join(" ", args.Select(a => "'" + a + "'")));
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            return Process.Start(psi);
        }

        private static string[] Output(Process launcher)
        {
            string output = launcher.StandardOutput.ReadToEnd();
            Assert.True(launcher.WaitForExit(30000));
            // RemoveEmptyEntries turns empty output into an empty array.
            return output.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // Waits for the launcher's window (the setup form or the message box), then clicks or presses keys in it.
        private static void Answer(string actions = "key --window %1 Return")
        {
            // The timeout ends xdotool after 60 seconds if no window titled Chrome Launcher
            // appears, giving a nonzero exit code; %1 is the first window found.
            ProcessStartInfo psi = new ProcessStartInfo("timeout", "60 xdotool search --sync --name 'Chrome Launcher' " + actions);
            psi.UseShellExecute = false;
            Process xdotool = Process.Start(psi);
            Assert.True(xdotool.WaitForExit(70000));
            Assert.Equal(0, xdotool.ExitCode);
        }

        [Fact]
        public void SavedOptionsComeBeforeTheCallersArguments()
        {
            Assert.Equal(new[] { "--no-first-run", "--incognito", "http://example.org/", "second" },
                Output(Start(true, "--no-first-run --incognito", "http://example.org/", "second")));
        }

        [Fact]
        public void RelativeProfileBecomesAFolderBesideTheLauncher()
        {
            // A relative profile is joined with a backslash, so "profile" becomes dir +
            // "\profile".
            Assert.Equal(new[] { "--lang=de", "--user-data-dir=" + dir + "\\profile", "page.html" },
                Output(Start(true, "--lang=de --user-data-dir=\"profile\"", "page.html")));
        }

        [Fact]
        public void ArgumentsArriveWholeAndUnchanged()
        {
            string[] args = { "--LinkID=42", "http://example.org/?a=b&c=d", "--name=value with spaces",
                "--flags=a=b", "say\"hi", "/home/me/My file.pdf", "plain.pdf", "plain" };
            Assert.Equal(args, Output(Start(true, "", args)));
        }

        [Fact]
        public void MissingBrowserShowsAWarningAndStartsNothing()
        {
            Process launcher = Start(false, null, "http://example.org/");
            Answer();
            Assert.Empty(Output(launcher));
            Assert.False(File.Exists(ProfileTxt));
        }

        [Fact]
        public void FirstRunSetupSavesAPortableProfile()
        {
            Process launcher = Start(true, null, "http://example.org/");
            // Return presses the accept button while the portable option, checked by default, is
            // still selected.
            Answer();
            Assert.Equal(new[] { "--user-data-dir=" + dir + "\\profile", "http://example.org/" }, Output(launcher));
            Assert.Equal("--user-data-dir=\"profile\"", File.ReadAllText(ProfileTxt));
        }

        [Fact]
        public void FirstRunSetupCanKeepTheDefaultProfile()
        {
            Process launcher = Start(true, null, "--lang=de", "--user-data-dir=mine", "http://example.org/");
            // Point (20, 48) falls on the default-profile radio button at y=40, so the saved
            // options become empty; the caller's relative "mine" is still resolved beside the
            // launcher.
            Answer("mousemove --window %1 20 48 click 1 key --window %1 Return");
            Assert.Equal(new[] { "--lang=de", "--user-data-dir=" + dir + "\\mine", "http://example.org/" }, Output(launcher));
            Assert.Equal("", File.ReadAllText(ProfileTxt));
        }
    }
}
