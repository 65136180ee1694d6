/*
 * Exercises the Scan_HS window against TestEnv's local server: what its load shows and saves, what
 * a scan uploads and records, and the two posting helpers. Open saves credentials with autologin
 * on and then shows the window. scan_Click runs under TestEnv.ClosingMessageBoxes, so the test
 * reads the result message instead of blocking on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AlbeRel.Tests
{
    public class ScanWindowTests
    {
        /// <summary>
        /// Text of the first control with that name at any depth; throws if none exists.
        /// </summary>
        static string Label(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        static Scan_HS Open(TestEnv env, string user, string reg_key)
        {
            new login().Create_file(user, "secret", env.Url, "yes", reg_key, "corp");
            var scan = new Scan_HS(user, "secret", env.Url, "corp", reg_key);
            scan.Show();
            return scan;
        }

        [Fact]
        public void LoadShowsTheLastScanAndTheStaffIdAndSavesTheServiceCredentials()
        {
            using (var env = new TestEnv())
            {
                // A device record saved before the window opens is what its labels show as the
                // last scan.
                new login().Create_device_file("PC-7", "10.1.2.3", "OptiPlex 7090", "2026-12-18 10:00:00", "PC-7133");
                var scan = Open(env, "admin", "KEY-1");
                Assert.Equal(new[] { "PC-7", "10.1.2.3", "OptiPlex 7090", "2026-12-18 10:00:00" },
                    new[] { Label(scan, "device1"), Label(scan, "ip2"), Label(scan, "model2"), Label(scan, "time2") });
                // Staff id 7 is the third column of the admin line in TestEnv's staff.txt.
                Assert.Equal("7", scan.item_staff_data);
                var service = TestEnv.Read("Credentials_service.dat");
                Assert.Equal(new[] { "admin", env.Url, "KEY-1", "corp" }, new[] { service.Uname, service.site_Url, service.reg_key, service.Domain });
            }
        }

        [Fact]
        public void LoadWithoutAnEarlierScanOrAKnownUser()
        {
            using (var env = new TestEnv())
            {
                var scan = Open(env, "nobody", "KEY-1");
                Assert.Equal("", Label(scan, "device1") + Label(scan, "ip2") + Label(scan, "model2") + Label(scan, "time2"));
                // A user missing from staff.txt gets staff id "0", and the labels stay empty when
                // no device record exists.
                Assert.Equal("0", scan.item_staff_data);

                // Port 1 on loopback has no listener, so the staff lookup fails and the id stays
                // "0", yet the service credentials are still written with this URL.
                var offline = new Scan_HS("admin", "secret", "http://127.0.0.1:1/", "corp", "KEY-1");
                offline.Show();
                Assert.Equal("0", offline.item_staff_data);
                Assert.Equal("http://127.0.0.1:1/", TestEnv.Read("Credentials_service.dat").site_Url);
            }
        }

        [Fact]
        public void ScanUploadsTheInventoryAndKeepsItsStoreName()
        {
            using (var env = new TestEnv())
            {
                var scan = Open(env, "admin", "KEY-1");
                Assert.Equal(new[] { "Scan Completed" }, TestEnv.ClosingMessageBoxes(() => scan.scan_Click(null, EventArgs.Empty)));
                string upload = Assert.Single(env.Uploads());
                string xml = File.ReadAllText(upload);
                // Each expected piece comes from TestEnv.Desktop or the Photo Viewer entry in the
                // registry; serial_key is the segment between the slashes of the board serial.
                foreach (string part in new[] {
                    "<computer_type>desktop</computer_type>", "<vis_staff_id>7</vis_staff_id>", "<model>OptiPlex 7090</model>",
                    "<manufacturer>Dell Inc.</manufacturer>", "<serial_key>7XK2Q3</serial_key>", "<mac_addr>B0:7B:25:1A:3C:4D</mac_addr>",
                    "<processor_info>Core i7</processor_info>", "<hd_model>SSD 870</hd_model>", "<hd_capacity>1863.0G</hd_capacity>",
                    "<pm_partnum>HMA81</pm_partnum>", "<bios_srn>BIOS-7XK2Q3</bios_srn>", "<dm_name>Generic PnP Monitor</dm_name>",
                    "<na_ip>" + scan.ipad + "</na_ip>", "<soft_name>Photo Viewer</soft_name>", "<version>2.1</version>" })
                    Assert.Contains(part, xml);
                // The upload's file name without extension is the store name, and both device
                // records must carry it.
                string store = Path.GetFileNameWithoutExtension(upload);
                Assert.Equal(store, TestEnv.Read("device.dat").storefilename);
                Assert.Equal(store, TestEnv.Read("device_service.dat").storefilename);

                File.Delete(upload);
                // After the board serial is reduced to its middle segment, a rescan must write to
                // the same file and still report the same serial_key.
                TestEnv.Wmi(TestEnv.Desktop.Replace("/7XK2Q3/CN1296/", "7XK2Q3"));
                Assert.Equal(new[] { "Scan Completed" }, TestEnv.ClosingMessageBoxes(() => scan.scan_Click(null, EventArgs.Empty)));
                Assert.Equal(upload, Assert.Single(env.Uploads()));
                Assert.Contains("<serial_key>7XK2Q3</serial_key>", File.ReadAllText(upload));
            }
        }

        [Fact]
        public void ScanWithARefusedKeyIsNotCompleted()
        {
            using (var env = new TestEnv())
            {
                // WRONG is absent from regkeys.txt, which lists only KEY-1.
                var scan = Open(env, "admin", "WRONG");
                Assert.Equal(new[] { "Scan Not Completed" }, TestEnv.ClosingMessageBoxes(() => scan.scan_Click(null, EventArgs.Empty)));
                Assert.Empty(env.Uploads());
            }
        }

        [Fact]
        public void PostingHelpersReturnTheServersAnswer()
        {
            using (var env = new TestEnv())
            {
                var scan = new Scan_HS("admin", "secret", env.Url, "corp", "KEY-1");
                var url = new Urlclass();
                string staff = "{\"data\":{\"staff_id\":\"7\"}}";
                // Both helpers must return the server's reply text as is: one posts the options
                // built by urlOptions, the other posts XML to the URL built by urlConstruct.
                Assert.Equal(staff, scan.post_data_api(env.Url + "api/index.php", url.urlOptions("admin", "secret", "&vis_module=staff&vis_operation=get_staff_api")));
                Assert.Equal(staff, scan.postXMLData(url.urlConstruct(env.Url, "admin", "secret", "&vis_module=staff&vis_operation=get_staff_api"), "<resultset/>"));
            }
        }
    }
}
