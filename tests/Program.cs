/*
 * Runs this assembly's xUnit tests one at a time, prints each failure and a final count, and turns
 * the outcome into an exit code.
 */
using System;
using System.IO;
using System.Threading;
using Xunit.Runners;

namespace Tests
{
    /// <summary>
    /// Runs the tests in this process, so that Application.StartupPath and the entry assembly are
    /// this program's, with the application-data folder pointed at a temporary one.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            var dataHome = Path.Combine(Path.GetTempPath(), "dorvanor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataHome);
            // The variable is set before the runner starts, so every test sees the temporary
            // folder. The folder is deleted with its contents afterwards.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);

            int passed = 0;
            int failed = 0;
            using (var done = new ManualResetEvent(false))
            using (var runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
            {
                runner.OnTestPassed = info => { passed++; };
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info => { done.Set(); };
                // Tests must run serially because they share singletons, static flags and the same
                // files.
                runner.Start(parallel: false);
                done.WaitOne();
                // The completion event can arrive before the runner is idle. Waiting for Idle
                // keeps disposing the runner from failing.
                while (runner.Status != AssemblyRunnerStatus.Idle)
                {
                    Thread.Sleep(50);
                }
            }
            Directory.Delete(dataHome, true);

            Console.WriteLine(passed + " passed, " + failed + " failed");
            // Returns 0 only when at least one test passed and none failed, so an empty run counts
            // as a failure.
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
