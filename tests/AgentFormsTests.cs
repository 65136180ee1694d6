/*
 * Drives the agent's windows the way a user would: a helper fills LoginForm's fields by control
 * name and clicks its button while collecting the texts of any message boxes. Each test then
 * checks the saved credential or schedule file and which forms are open and visible. Every test
 * runs inside a TestEnv, so it starts with an empty Files folder and a live local server that
 * knows one user and one key.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlbeRel.Tests
{
    public class AgentFormsTests
    {
        /// <summary>
        /// Searches child controls at every depth and takes the first match; a missing name throws
        /// on the index, and a control of another type throws on the cast.
        /// </summary>
        static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Returns the texts of the message boxes the login click shows, so an empty list means
        /// none appeared. The domain is always "corp".
        /// </summary>
        static System.Collections.Generic.List<string> Login(string url, string user, string pass, string key)
        {
            var form = new LoginForm("0");
            form.Show();
            Control<TextBox>(form, "siteurl").Text = url;
            Control<TextBox>(form, "username").Text = user;
            Control<TextBox>(form, "password").Text = pass;
            Control<TextBox>(form, "domain").Text = "corp";
            Control<TextBox>(form, "regkey").Text = key;
            return TestEnv.ClosingMessageBoxes(() => Control<Button>(form, "loginButton").PerformClick());
        }

        [Fact]
        public void LoginWithAKnownUserSavesTheCredentialsAndOpensTheScanWindow()
        {
            using (var env = new TestEnv())
            {
                // Success is signalled by the absence of message boxes; the saved file must then
                // carry every field typed in, with autologin set to yes.
                Assert.Empty(Login(env.Url, "admin", "secret", "KEY-1"));
                var saved = TestEnv.Read("Credentials.dat");
                Assert.Equal(env.Url, saved.site_Url);
                Assert.Equal("corp", saved.Domain);
                Assert.Equal("KEY-1", saved.reg_key);
                Assert.Equal("yes", saved.autologin);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is Scan_HS && f.Visible);
            }
        }

        [Fact]
        public void AWrongPasswordOrAnEmptySiteUrlWritesNothing()
        {
            using (var env = new TestEnv())
            {
                Assert.Equal(new[] { "Invalid login details" }, Login(env.Url, "admin", "wrong", "KEY-1"));
                // Only the count is checked for the empty site URL: exactly one message box,
                // whatever its text.
                Assert.Single(Login("", "admin", "secret", "KEY-1"));
                Assert.False(File.Exists(Path.Combine(TestEnv.FilesDir, "Credentials.dat")));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Scan_HS);
            }
        }

        [Fact]
        public void ASavedLoginOpensTheScanWindowAtStartUntilLogout()
        {
            using (var env = new TestEnv())
            {
                new login().Create_file("admin", "secret", env.Url, "yes", "KEY-1", "corp");
                var start = new LoginForm("0");
                start.Show();
                // DoEvents handles the messages queued by Show before the checks, so the
                // visibility asserted is the one after the form's start-up handling.
                Application.DoEvents();
                Assert.False(start.Visible);
                var scan = Application.OpenForms.OfType<Scan_HS>().Single(f => f.Visible);
                Assert.Equal("KEY-1", scan.reg_key);
                // Logout sets autologin to "no" in the saved file, so the second LoginForm stays
                // visible instead of opening the scan window.
                scan.MainMenuStrip.Items["logoutToolStripMenuItem"].PerformClick();
                var again = new LoginForm("0");
                again.Show();
                Application.DoEvents();
                Assert.True(again.Visible);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Scan_HS && f.Visible);
            }
        }

        [Fact]
        public void SettingSavesTheHourAsDoWorkComparesIt()
        {
            using (new TestEnv())
            {
                var setting = new Setting();
                setting.Show();
                Control<NumericUpDown>(setting, "hour").Value = 9;
                Control<Button>(setting, "save").PerformClick();
                // A time at hour 9 formatted as HH:mm and cut at the colon gives "09", so the file
                // must hold the zero-padded two-digit hour rather than "9".
                Assert.Equal(new DateTime(2026, 12, 19, 9, 30, 0).ToString("HH:mm").Split(':')[0], TestEnv.Read("schedule.dat").schedule_time);
            }
        }

        [Fact]
        public void LogoutRewritesTheCredentialsAndShowsTheLoginWindow()
        {
            using (var env = new TestEnv())
            {
                new login().Create_file("admin", "secret", env.Url, "yes", "KEY-1", "corp");
                var scan = new Scan_HS("admin", "secret", env.Url, "corp", "KEY-1");
                scan.Show();
                scan.MainMenuStrip.Items["logoutToolStripMenuItem"].PerformClick();
                Assert.Equal("no", TestEnv.Read("Credentials.dat").autologin);
                Assert.False(scan.Visible);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is LoginForm && f.Visible);
            }
        }
    }
}
