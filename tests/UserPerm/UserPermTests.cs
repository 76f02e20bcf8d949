/*
 * Runs the UserPerm executable under mono as a child process and checks its console output and
 * event log. Each run points mono's registry and event log at folders inside its own temp
 * directory, so runs stay apart and the log files can be read back. Run requires exit code 0 and
 * returns stdout followed by stderr.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.UserPerm
{
    public class UserPermTests
    {
        static string Run(string args, string dir)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserPerm.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            psi.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(dir, "eventlog");
            using (Process p = Process.Start(psi))
            {
                // The combined text is stdout first, then stderr.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "userperm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UsageIsPrintedForHelpSwitch()
        {
            string output = Run("/?", NewDir());
            Assert.Contains("Usage: UserPerm [/u]", output);
        }

        [Fact]
        public void FailedGrantIsLoggedToTheEventLogAndPrintsNothing()
        {
            string dir = NewDir();
            // The grant to the built-in Users group fails here; the failure reaches only the event
            // log, found as a .log file anywhere under the local event log folder.
            string output = Run("BUILTIN\\Users", dir);
            Assert.Equal("", output);
            string[] logs = Directory.GetFiles(Path.Combine(dir, "eventlog"), "*.log", SearchOption.AllDirectories);
            Assert.NotEmpty(logs);
            Assert.Contains("SetPermission error: ", File.ReadAllText(logs[0]));
        }
    }
}
