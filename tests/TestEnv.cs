/*
 * Builds the surroundings each test runs in: an emptied Files folder beside the program, a
 * per-test data folder served by an ApiServer.Server on a free loopback port, a WMI data file
 * named by the WMI_XML variable, and a registry folder for Mono. Dispose disposes every open form
 * and then stops the server, so tests create it in a using block. Because these environment
 * variables, the Files folder and Application.OpenForms are shared by the whole process, test
 * parallelization is turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AlbeRel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlbeRel.Tests
{
    /// <summary>The program's Files folder, a server stand-in, WMI data and registry keys for one test.</summary>
    public class TestEnv : IDisposable
    {
        /// <summary>
        /// Shared by all tests in the process, since the static constructor sets MONO_REGISTRY_PATH
        /// to it before any registry use.
        /// </summary>
        public static readonly string Registry = Temp("registry");
        public static readonly string FilesDir = Path.Combine(Application.StartupPath, "Files");
        public readonly string Data = Temp("server");
        public readonly string Url;
        readonly ApiServer.Server server;

        static TestEnv()
        {
            // Mono reads MONO_REGISTRY_PATH once, at the first registry call.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
            // Every test machine has this program installed, which is where the scan's soft_name
            // and version entries come from.
            InstallProgram("photoviewer", "Photo Viewer", "2.1");
        }

        public TestEnv()
        {
            // Each test starts without the credential, device and schedule records an earlier test
            // left.
            if (Directory.Exists(FilesDir))
                Directory.Delete(FilesDir, true);
            Directory.CreateDirectory(FilesDir);
            // The server's user table holds user, password and staff id separated by tabs; KEY-1
            // is the only accepted registration key.
            File.WriteAllText(Path.Combine(Data, "staff.txt"), "admin\tsecret\t7\n");
            File.WriteAllText(Path.Combine(Data, "regkeys.txt"), "KEY-1\n");
            // Resets the WMI data, since some tests replace it.
            Wmi(Desktop);
            // Binding port 0 lets the system pick a free port; the probe is stopped so the server
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new ApiServer.Server(port, Data);
            server.Start();
            Url = "http://127.0.0.1:" + port + "/";
        }

        public const string Desktop =
            "<Win32_OperatingSystem Caption='Windows 10 Pro' InstallDate='20230314092512.000000+060'/>" +
            "<Win32_ComputerSystem UserName='PC-7\\jdoe' Manufacturer='Dell Inc.' Model='OptiPlex 7090'/>" +
            "<Win32_BaseBoard SerialNumber='/7XK2Q3/CN1296/'/>" +
            "<Win32_NetworkAdapterConfiguration IPEnabled='True' MacAddress='B0:7B:25:1A:3C:4D'/>" +
            "<Win32_Processor Name='Core i7' MaxClockSpeed='2496'/>" +
            "<Win32_DiskDrive Model='SSD 870' SerialNumber='S6PX1' Size='500105249280'/>" +
            "<Win32_DiskDrive Model='HDD 2T' SerialNumber='WD22' Size='2000398934016'/>" +
            "<Win32_Keyboard Name='HID Keyboard'/><Win32_USBController Name='xHCI' Caption='xHCI'/>" +
            "<Win32_NetworkAdapter Name='I219-LM' MACAddress='B0:7B:25:1A:3C:4D'/>" +
            "<Win32_PhysicalMemory Name='Physical Memory' PartNumber='HMA81' Speed='3200'/>" +
            "<Win32_BIOS Name='1.14.1' SerialNumber='BIOS-7XK2Q3'/>" +
            "<Win32_DesktopMonitor Name='Generic PnP Monitor' MonitorManufacturer='Dell'/>";

        /// <summary>Points the WMI stand-in at a machine made of the given instances.</summary>
        public static void Wmi(string instances)
        {
            // Each call writes to a new folder, so earlier WMI files stay untouched.
            string file = Path.Combine(Temp("wmi"), "wmi.xml");
            File.WriteAllText(file, "<machine>" + instances + "</machine>");
            Environment.SetEnvironmentVariable("WMI_XML", file);
        }

        /// <summary>Adds a program under HKLM's Uninstall key, in Mono's registry layout.</summary>
        public static void InstallProgram(string key, string name, string version)
        {
            string dir = Path.Combine(Registry, "LocalMachine/software/microsoft/windows/currentversion/uninstall", key);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values><value name=\"DisplayName\" type=\"string\">" + name +
                "</value><value name=\"DisplayVersion\" type=\"string\">" + version +
                "</value><value name=\"InstallDate\" type=\"string\">20240102</value></values>");
        }

        public string[] Uploads()
        {
            string dir = Path.Combine(Data, "uploads");
            // Returns an empty array when nothing has been uploaded, as the server's uploads
            // folder may not exist yet.
            return Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
        }

        public static login Read(string name)
        {
            using (var stream = File.OpenRead(Path.Combine(FilesDir, name)))
                return (login)new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>Runs action on this thread, closing each message box it shows; returns their texts.</summary>
        public static List<string> ClosingMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A Forms timer ticks on this thread's message loop, so it only fires while action
            // pumps messages, as inside a modal message box; the finally stops it even if action
            // throws.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate { texts.AddRange(CloseMessageBoxes()); };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            return texts;
        }

        /// <summary>Closes every open message box, whichever thread shows it; returns their texts.</summary>
        public static List<string> CloseMessageBoxes()
        {
            var texts = new List<string>();
            var forms = new List<Form>();
            try
            {
                // Copied first so closing forms below doesn't change the collection being walked.
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
            }
            catch (InvalidOperationException)
            {
                return texts; // another thread opened or closed a form: try again on the next call
            }
            foreach (Form f in forms)
            {
                // Forms without a private msgbox_text field are not message boxes and are left
                // open.
                var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (text == null)
                    continue;
                texts.Add((string)text.GetValue(f));
                // BeginInvoke queues Close on the thread that owns the form, which may not be the
                // caller's.
                f.BeginInvoke((MethodInvoker)f.Close);
            }
            return texts;
        }

        public static void CloseForms()
        {
            var forms = new List<Form>();
            // Copied before disposing, since disposing a form takes it out of
            // Application.OpenForms.
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            foreach (Form f in forms)
                f.Dispose();
        }

        static string Temp(string name)
        {
            // The "N" GUID format gives 32 hex digits without dashes, so each folder name is new.
            string dir = Path.Combine(Path.GetTempPath(), "albetest-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public void Dispose()
        {
            CloseForms();
            server.Stop();
        }
    }
}
