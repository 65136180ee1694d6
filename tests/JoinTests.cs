/*
 * Checks the XML fragments HardwareInfo builds from the WMI data file, and that the service
 * records written by login read back with the fields the service uses. The hardware tests only set
 * the WMI data through TestEnv's static helper, while the record test needs a full TestEnv for its
 * emptied Files folder.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace AlbeRel.Tests
{
    public class JoinTests
    {
        [Fact]
        public void EachDiskGetsItsOwnModelSerialAndCapacity()
        {
            TestEnv.Wmi(TestEnv.Desktop);
            // Expected capacities are Size in bytes over 1024³ with one decimal: 500105249280 /
            // 1073741824 ≈ 465.76 gives 465.8G, and the second disk gives 1863.0G.
            Assert.Equal("<harddisk>" +
                "<group><hd_model>SSD 870</hd_model><hd_serialno>S6PX1</hd_serialno><hd_capacity>465.8G</hd_capacity></group>" +
                "<group><hd_model>HDD 2T</hd_model><hd_serialno>WD22</hd_serialno><hd_capacity>1863.0G</hd_capacity></group>" +
                "</harddisk>", HardwareInfo.DiskdriveInfo());
        }

        [Fact]
        public void NetworkAdapterCarriesTheAddressItIsGiven()
        {
            // The added adapter has no MACAddress, which is why an empty na_mac element is
            // expected beside the desktop adapter's address.
            TestEnv.Wmi(TestEnv.Desktop + "<Win32_NetworkAdapter Name='WAN Miniport (IP)'/>");
            string xml = HardwareInfo.NetworkAdapter("10.1.2.3");
            Assert.StartsWith("<networkadapter><group>", xml);
            Assert.Contains("<na_ip>10.1.2.3</na_ip>", xml);
            Assert.Contains("<na_mac>B0:7B:25:1A:3C:4D</na_mac>", xml);
            Assert.Contains("<na_mac></na_mac>", xml);
        }

        [Fact]
        public void ServiceRecordsReadBackAsDoWorkReadsThem()
        {
            using (new TestEnv())
            {
                login n = new login();
                n.Create_file_service("admin", "secret", "http://host/", "yes", "KEY-1", "corp");
                n.Create_device_file_service("PC-7", "10.1.2.3", "OptiPlex", "2026-12-19 09:00:00", "PC-7133");
                var credentials = Read(@"\Files\Credentials_service.dat");
                Assert.Equal("KEY-1", credentials.reg_key);
                Assert.Equal("corp", credentials.Domain);
                Assert.Equal("admin", credentials.Uname);
                Assert.Equal("PC-7133", Read(@"\Files\device_service.dat").storefilename);
            }
        }

        static login Read(string name)
        {
            // The given name is appended to the base directory as written, not joined with
            // Path.Combine as TestEnv.Read does.
            using (var fi = new FileStream(System.AppDomain.CurrentDomain.BaseDirectory + name, FileMode.Open, FileAccess.Read))
                return (login)new BinaryFormatter().Deserialize(fi);
        }
    }
}
