/*
 * Runs the service's timer work one tick at a time through reflection on its private timer_Tick
 * method and its timers and processThread fields. Start saves both credential records, starts the
 * service in debug mode and stops the timer, so only ticks the test invokes do any work. Tick then
 * waits for the work thread while closing the message boxes it shows. The tests cover the daily
 * schedule, scans requested through requests.txt, removals listed in tobedeleted.txt, and
 * overlapping ticks sharing one thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using LandeLix;
using Xunit;

namespace AlbeRel.Tests
{
    public class ServiceTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The agent's saved login, and a started service.</summary>
        static Service Start(TestEnv env)
        {
            login n = new login();
            n.Create_file("admin", "secret", env.Url, "yes", "KEY-1", "corp");
            n.Create_file_service("admin", "secret", env.Url, "yes", "KEY-1", "corp");
            var service = new Service();
            service.OnDebug();
            ((System.Timers.Timer)typeof(Service).GetField("timers", Private).GetValue(service)).Stop();
            return service;
        }

        /// <summary>One tick as the timer gives it; returns the work it started.</summary>
        static Thread Begin(Service service)
        {
            // The tick gets a null sender, and the timer is stopped again afterwards so no tick
            // but the test's runs.
            typeof(Service).GetMethod("timer_Tick", Private).Invoke(service, new object[] { null, EventArgs.Empty });
            ((System.Timers.Timer)typeof(Service).GetField("timers", Private).GetValue(service)).Stop();
            return (Thread)typeof(Service).GetField("processThread", Private).GetValue(service);
        }

        /// <summary>One tick; waits for the work, closing its message boxes.</summary>
        static List<string> Tick(Service service)
        {
            var work = Begin(service);
            var texts = new List<string>();
            // Joining in 200 ms slices lets any message box the work opens be closed between
            // waits, so a modal box can't stall the thread forever.
            while (!work.Join(200))
                texts.AddRange(TestEnv.CloseMessageBoxes());
            return texts;
        }

        [Fact]
        public void ADueScheduleScansOnceADay()
        {
            using (var env = new TestEnv())
            {
                var service = Start(env);
                // Scheduling the current hour makes the first tick due; the date_flag it writes
                // then keeps the second tick on the same day from scanning again.
                new login().Create_schedule_file("", DateTime.Now.Hour, "");
                Tick(service);
                Assert.Single(env.Uploads());
                Assert.Equal(DateTime.Now.ToString("M/d/yyyy"), TestEnv.Read("schedule.dat").date_flag);
                Tick(service);
                Assert.Single(env.Uploads());
            }
        }

        [Fact]
        public void ARequestedScanUploadsAndClearsTheRequest()
        {
            using (var env = new TestEnv())
            {
                var service = Start(env);
                new login().Create_device_file_service("PC-7", "127.0.0.1", "OptiPlex", "", "PC-7133");
                Tick(service);
                // A device record alone uploads nothing until its store name appears in
                // requests.txt.
                Assert.Empty(env.Uploads());
                File.WriteAllText(Path.Combine(env.Data, "requests.txt"), "PC-7133\n");
                TestEnv.Wmi(TestEnv.Desktop.Replace("/7XK2Q3/CN1296/", "7XK2Q3"));
                Tick(service);
                Assert.Equal("PC-7133.xml", Path.GetFileName(Assert.Single(env.Uploads())));
                Assert.Contains("<serial_key>7XK2Q3</serial_key>", File.ReadAllText(env.Uploads()[0]));
                Assert.Equal("", File.ReadAllText(Path.Combine(env.Data, "requests.txt")).Trim());
            }
        }

        [Fact]
        public void ListedAssetsAreRemovedAndReported()
        {
            using (var env = new TestEnv())
            {
                var service = Start(env);
                new login().Create_device_file_service("PC-7", "127.0.0.1", "OptiPlex", "", "PC-7133");
                File.WriteAllText(Path.Combine(env.Data, "tobedeleted.txt"), "PC-7133\t41\tOld Viewer\nPC-7133\t42\tToolbar\nPC-9\t43\tOther\n");
                Assert.True(Begin(service).Join(10000));
                // Only lines whose first column matches this device's store name are processed and
                // removed; the PC-9 line stays.
                Assert.Equal("PC-9\t43\tOther", File.ReadAllText(Path.Combine(env.Data, "tobedeleted.txt")).Trim());
                var texts = new List<string>();
                // The message boxes may appear after the thread ends, so this polls for up to 50 ×
                // 200 ms = 10 s until two texts arrive, then sorts them since their order is not
                // fixed.
                for (int i = 0; i < 50 && texts.Count < 2; i++, Thread.Sleep(200))
                    texts.AddRange(TestEnv.CloseMessageBoxes());
                texts.Sort();
                Assert.Equal(new[] { "Deleted Old Viewer Software", "Deleted Toolbar Software" }, texts);
            }
        }

        [Fact]
        public void ATickWhileTheLastWorkRunsStartsNoOther()
        {
            using (var env = new TestEnv())
            {
                var service = Start(env);
                new login().Create_device_file_service("PC-7", "127.0.0.1", "OptiPlex", "", "PC-7133");
                Thread first;
                // Holding the server's static fileLock stalls the first work's requests, so it is
                // still running at the second tick, which must return the same thread.
                lock (typeof(ApiServer.Server).GetField("fileLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                {
                    first = Begin(service);
                    Assert.Same(first, Begin(service));
                }
                // Joined only after the lock is released, so the work can finish before the server
                // stops.
                first.Join();
            }
        }
    }
}
