/*
 * Windows Forms screen that takes an inventory of the local machine and uploads it as XML to a
 * server. On load it shows the last saved device record, resolves the signed-in user's staff id
 * from the server, and re-saves the credential record. The Scan button (scan_Click) and the
 * UI-free call_scan run the same pipeline. They read the host name, IPv4 address, MAC, OS data,
 * board serial, memory size and battery state, append HardwareInfo sections and the registry's
 * installed software, then Base64-encode the XML and POST it to a URL that Urlclass builds from
 * the registration key. The public fields carry state between these steps: user, pass, userurl,
 * reg_key, domain_value, item_staff_data, ipad and xmldata. Files\Credentials.dat and the device
 * .dat files hold serialized login records that are read and rewritten along the way.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Security.Principal;
using System.Collections.Specialized;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualBasic.Devices;


namespace AlbeRel
{
    /// <summary>
    /// Form behind the "VHD Agent Scan" window; its controls are created in InitializeComponent and
    /// its handlers are wired there.
    /// </summary>
    public  class Scan_HS : Form
    {
        /// <summary>
        /// Container released by Dispose, and only when it is not null.
        /// </summary>
        private IContainer components;
        private OpenFileDialog openFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;

        private Button scan;
        private GroupBox groupBox1;
        private Label time2;
        private Label model2;
        private Label ip2;
        private Label device1;
        private Label label1;
        private Label time;
        private Label model;
        private Label ip;
        private Label device;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem settingToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;

        private string CurrentFolder = AppDomain.CurrentDomain.BaseDirectory;
        
        
     
        /// <summary>
        /// Login name and password given to the constructor; pass is reversed and Base64-encoded
        /// for the staff lookup, and call_scan may replace user with the name stored in
        /// Credentials.dat.
        /// </summary>
        public string user = "";
        public string pass = "";
        /// <summary>
        /// Server base address handed to Urlclass for every request URL.
        /// </summary>
        public string userurl = "";
        /// <summary>
        /// Kept only to be passed on when logout builds another Scan_HS.
        /// </summary>
        public string item_domain_data = "";
        public string Dname = "";
        /// <summary>
        /// Last IPv4 address seen during a scan; it fills ip_addr and is passed to
        /// HardwareInfo.NetworkAdapter.
        /// </summary>
        public string ipad = "";
        public string modelname = "";
        public string stime = "";


        /// <summary>
        /// Staff id from the server, or "0" when none could be resolved; it decides vis_usedbytype
        /// (3 for "0", 2 otherwise).
        /// </summary>
        public string item_staff_data = "";
        /// <summary>
        /// The "res" value from the upload reply; scan_Click treats "1" as success.
        /// </summary>
        public string scan_res_data = "";
        /// <summary>
        /// Domain read from Credentials.dat and written into vis_domain.
        /// </summary>
        public string domain_value = "";
        /// <summary>
        /// WMI Win32_OperatingSystem.InstallDate in DMTF text form, later turned into a DateTime
        /// for acqui_date.
        /// </summary>
        public string installdate = "";
      

        /// <summary>
        /// Report being built; each scan resets it to the XML header before appending.
        /// </summary>
        public string xmldata = "";
        /// <summary>
        /// Registration key used by Urlclass.urlregConstruct for the upload; both scan paths reload
        /// it from Credentials.dat when that file exists.
        /// </summary>
        public string reg_key = "";
        

        

    
        /// <summary>
        /// InitializeComponent runs first so the labels exist before Load fills them; the arguments
        /// are then stored for the Load and scan handlers.
        /// </summary>
        public Scan_HS(string user, string pass, string userurl, string item_domain_data, string reg_key )
        {
          
            InitializeComponent();
            this.userurl = userurl;
            this.user = user;
            this.pass = pass;
            this.item_domain_data = item_domain_data;
            this.reg_key = reg_key;
           
        }


       
       


        /// <summary>
        /// Wired to openFileDialog1.FileOk; it does nothing.
        /// </summary>
        private  void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
           
        }

        /// <summary>
        /// On FormClosed the form is hidden.
        /// </summary>
        private  void AfterLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            Hide();
        }


      

       

        /// <summary>
        /// Logout saves the credential record through login.Create_file with autologin "no" and
        /// empty strings for the last two arguments, hides this form, and shows a LoginForm built
        /// with "1".
        /// </summary>
        public void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoginForm s = new LoginForm("1");
            string autoLogin = "no";
            login n = new login();
            n.Create_file(user, pass, userurl, autoLogin,"","");
            Hide();
            Scan_HS dd = new Scan_HS(user, pass, userurl, item_domain_data, reg_key);
            dd.Hide();

            s.Show();
          
        }
       
        

        /// <summary>
        /// Load runs two steps: it fills the four value labels from device.dat, then resolves
        /// item_staff_data so a later scan_Click can use it.
        /// </summary>
        private void AfterLogin_Load(object sender, EventArgs e)
        {

           
           login x = new login();
            BinaryFormatter bf = new BinaryFormatter();
         

            // device.dat sits under Application.StartupPath\Files; when it is missing, the labels
            // are cleared instead.
            var file = new FileInfo(Application.StartupPath + @"\Files\device.dat");
            if (file.Exists)
            {
                Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\device.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);

               // The stored login object provides Device, ipadd, modelname and scantime for the
               // labels.
               x = (login)bf.Deserialize(openFileStream);
                device1.Text = x.Device;
                ip2.Text = x.ipadd;
                model2.Text = x.modelname;
                time2.Text = x.scantime;
                // Trace file in the base directory; each load overwrites it.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "afterload.txt", "testscan==="+ x.Device + "=="+ x.ipadd + "=="+ x.modelname + "=="+ x.scantime+"==");
                openFileStream.Close();
            }
         
            else
            {
                device1.Text = "";
                ip2.Text = "";
                model2.Text = "";
                time2.Text = "";

            }
            // The staff lookup runs only with a non-empty user; otherwise the id is "0".
            if (user != "")
            {
                string check_password = "";
                string password_value = "";
                int stringLen = 0;
                // The password is wrapped, reversed and then encoded: pass "abc" gives
                // "vhdabcdhv", reversed to "vhdcbadhv", and that string is Base64-encoded by
                // encode.
                string to_reverse = "vhd" + pass + "dhv";
                stringLen = to_reverse.Length - 1;
                for (int i = stringLen; i >= 0; i--)
                {
                    password_value += to_reverse[i];
                }
                Console.WriteLine("Reverse word is {0}", password_value);
                check_password = encode(password_value);
                // Query parameters for the staff API; Urlclass.urlConstruct joins them with the
                // server URL and credentials.
                string paramsd = "&vis_module=staff&vis_operation=get_staff_api&vis_username=" + user + "&vis_integratepassword=" + check_password + "&vis_encode=json";

                Urlclass url1 = new Urlclass();
                string urls = url1.urlConstruct(userurl, user, pass, paramsd);
                try
                {
                    // The download is synchronous, so the form's Load waits for the server reply.
                    string data = new WebClient().DownloadString(urls);
                    // The exact text "Invalid login details" means no staff id; any other reply is
                    // parsed as JSON and data.staff_id is read.
                    if (data == "Invalid login details")
                    {
                        item_staff_data = "0";
                    }
                    else
                    {
                        var serializers = new JavaScriptSerializer();
                        dynamic values = serializers.Deserialize<dynamic>(data);
                        this.item_staff_data = values["data"]["staff_id"].ToString();
                    }
                }
                catch (Exception)
                {
                    // A network error, bad JSON or a missing key all reduce to staff id "0".
                    item_staff_data = "0";
                }
            }
            else
            {
                item_staff_data = "0";
            }
            
            // When a credential record exists, it is rewritten with the current user, pass and URL
            // while keeping its stored autologin, reg_key and domain, and a service copy is
            // written as well.
            if (new FileInfo(Application.StartupPath + @"\Files\Credentials.dat").Exists)
            {
                Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\Credentials.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                 x = (login)bf.Deserialize(openFileStream);
                string autoLogin = x.autologin;
                // This local reg_key hides the field, so the field keeps the constructor value
                // here.
                string reg_key = x.reg_key;
                domain_value = x.Domain;

                openFileStream.Close();
                x.Create_file(user, pass, userurl, autoLogin,reg_key, domain_value);
                x.Create_file_service(user, pass, userurl, autoLogin, reg_key, domain_value);
            }
        }

        /// <summary>
        /// Returns the Base64 form of the text's UTF-8 bytes; "ab" gives "YWI=".
        /// </summary>
        public static string encode(string text)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(text);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        

        /// <summary>
        /// Same pipeline as scan_Click but without labels or message boxes; any failure is written
        /// to exception.txt instead of being raised. The parameter hides the field of the same
        /// name, so the assignment from Credentials.dat and the vis_domain element below both use
        /// the parameter.
        /// </summary>
        public void call_scan(string domain_value)
        {
          
            // Marker file written at the start of every call_scan.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "OnScan.txt", "testscan");
            xmldata = "<?xml version='1.0' encoding='UTF-8'?><resultset><row>";
            try
            {

                // Every IPv4 address is written to ipad in turn, so the last one listed wins; if
                // there is none, ipad keeps its earlier value.
                var hostName = Dns.GetHostName();
                (from ip in Dns.GetHostAddresses(hostName)
                 where ip.AddressFamily == AddressFamily.InterNetwork
                 select ip).ToList().ForEach(ip => ipad = ip.ToString());
                string macAddresses = HardwareInfo.GetMACAddress();
                // The quoted separators make the format culture-independent, as in "yyyy-MM-dd
                // HH:mm:ss".
                String Time_Date = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");



                ManagementScope scope = new ManagementScope(@"\\.\ROOT\cimv2");
                var osQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                var osSearcher = new ManagementObjectSearcher(scope, osQuery);
                var osCollection = osSearcher.Get();
                string model = "";
                // If WMI returned several rows, the last one's caption and InstallDate would be
                // kept.
                foreach (var os in osCollection)
                {
                    model = os["caption"].ToString();
                    installdate = os["InstallDate"].ToString();
                }
                    // Throws if installdate is not a valid DMTF string, which ends the scan in the
                    // outer catch.
                    var converted = ManagementDateTimeConverter.ToDateTime(installdate);

                login x = new login();
                // The stored record overrides reg_key, user and domain_value for this scan.
                if (new FileInfo(Application.StartupPath + @"\Files\Credentials.dat").Exists)
                {

                    BinaryFormatter bf = new BinaryFormatter();
                    Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\Credentials.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                     x = (login)bf.Deserialize(openFileStream);
                    string autoLogin = x.autologin;
                    
                     reg_key = x.reg_key;
                    user = x.Uname;
                     domain_value = x.Domain;
                    openFileStream.Close();
                }


                // This instance also builds the upload URL further down.
                Urlclass url2 = new Urlclass();
                if (user != "")
                {
                    string check_password = "";
                    string password_value = "";
                    int stringLen = 0;
                    string to_reverse = "vhd" + pass + "dhv";
                    stringLen = to_reverse.Length - 1;
                    for (int i = stringLen; i >= 0; i--)
                    {
                        password_value += to_reverse[i];
                    }
                    Console.WriteLine("Reverse word is {0}", password_value);
                    check_password = encode(password_value);
                    string paramsd = "&vis_module=staff&vis_operation=get_staff_api&vis_username=" + user + "&vis_integratepassword=" + check_password + "&vis_encode=json";
                    
                    // TLS 1.2 is set process-wide before the request is made.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                    string urlsstaffdetails = url2.urlConstruct(userurl, user, pass, paramsd);
                    // Unlike Load, there is no inner try here, so a failed lookup ends the whole
                    // scan in the outer catch.
                    string data = new WebClient().DownloadString(urlsstaffdetails);
                    if(data== "Invalid login details")
                    {
                        item_staff_data = "0";
                    }
                    else
                    {
                        var serializers = new JavaScriptSerializer();
                        dynamic values = serializers.Deserialize<dynamic>(data);
                        this.item_staff_data = values["data"]["staff_id"].ToString();
                    }
                }
                else
                {
                    item_staff_data = "0";
                }
                String pcuser = "";
                // Trailing commas are trimmed from the WMI user name.
                pcuser = getUsername().TrimEnd(new char[] { ',' });


                // The board serial is split on '/', and the second piece is taken when there is
                // one: "AB/CD/EF" gives "CD", "XYZ" gives "XYZ". Errors on a board are ignored,
                // and the last board read wins.
                SelectQuery selectQuery = new SelectQuery("SELECT * FROM Win32_BaseBoard");
                ManagementObjectSearcher search = new ManagementObjectSearcher(selectQuery);


                string serial_key = "";
                foreach (ManagementObject info in search.Get())
                {
                    try
                    {
                        var serial = info.GetPropertyValue("SerialNumber").ToString().Split('/');
                        for (int i = 0; i < serial.Length; i++)
                        {
                            Console.WriteLine(serial[i]);
                        }
                        serial_key = serial[serial.Length > 1 ? 1 : 0];
                    }
                    catch (Exception)
                    {

                    }
                }
                ComputerInfo ci = new ComputerInfo();



                // Bytes are converted to GiB and rounded to two places: 17179869184 bytes gives
                // 16.
                decimal RAM = Math.Round((decimal.Parse(ci.TotalPhysicalMemory.ToString()) / 1024 / 1024 / 1024), 2);

                // Type 3 marks a machine with no staff id and type 2 one with a staff id.
                int selected_stype = 0;
                if (item_staff_data == "0")
                {
                    selected_stype = 3;
                }
                else
                {
                    selected_stype = 2;
                }
                string laptop_type = "";
                PowerStatus stateOfTheBattery = SystemInformation.PowerStatus;
                // A machine that reports no system battery is labelled "desktop"; any other
                // battery state gives "laptop".
                if (stateOfTheBattery.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
                {
                    laptop_type = "desktop";

                }
                else
                {
                    laptop_type = "laptop";
                }
                // Values are joined in raw; the only escaping is the '&' replacement after the
                // closing tag. In this path <model> takes the OS caption and <os> takes
                // Environment.OSVersion.
                xmldata = xmldata + "<vis_domain>" + domain_value + "</vis_domain><main_os>Windows</main_os><computer_type>" + laptop_type + "</computer_type><vis_staff_id>" + item_staff_data + "</vis_staff_id><vis_name>" + hostName + " " + macAddresses + "</vis_name><vis_description></vis_description>";
                xmldata = xmldata + "<vis_usedby>" + item_staff_data + "</vis_usedby><vis_usedbytype>" + selected_stype + "</vis_usedbytype><vis_pcuser>" + pcuser + "</vis_pcuser><vis_managed_by></vis_managed_by><vis_impact_id>1</vis_impact_id><vis_location_id></vis_location_id><vis_assigned_on></vis_assigned_on><audit_date></audit_date><hostname>" + hostName + "</hostname><model>" + model + "</model>";
                xmldata = xmldata + "<vendor></vendor><w_year></w_year><w_month></w_month><w_expiry></w_expiry><acqui_date>" + converted + "</acqui_date><asset_state>1</asset_state><asset_tag></asset_tag><serial_key>" + serial_key + "</serial_key><cost></cost><salvage></salvage><depreciation_type></depreciation_type>";
                xmldata = xmldata + "<useful_life></useful_life><manufacturer></manufacturer><barcode></barcode><ip_addr>" + ipad + "</ip_addr><mac_addr>" + macAddresses + "</mac_addr><subnet_mask></subnet_mask><os>" + Environment.OSVersion.ToString() + "</os><virtual_memory></virtual_memory><total_memory>" + RAM + "GB</total_memory><sp></sp><service_tag></service_tag>";

                // Each HardwareInfo call returns a string that is appended in this fixed order,
                // with the software list last.
                xmldata = xmldata + HardwareInfo.processor();
                xmldata = xmldata + HardwareInfo.DiskdriveInfo();
                xmldata = xmldata + HardwareInfo.keyboard();
                xmldata = xmldata + HardwareInfo.USBInfo();
                xmldata = xmldata + HardwareInfo.NetworkAdapter(ipad);
                xmldata = xmldata + HardwareInfo.PhysicalMemory();
                xmldata = xmldata + HardwareInfo.BIOS();
                xmldata = xmldata + HardwareInfo.DesktopMonitor();
                xmldata = xmldata + GetInstalledApps();




                xmldata = xmldata + "</row></resultset>";
                // This runs over the whole document after it is complete, so every '&' from any
                // field becomes "&amp;".
                xmldata = xmldata.Replace("&", "&amp;");
                // Full XML dump kept for tracing; each scan overwrites it.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "processorend.txt", "==lll==" + xmldata);

                // y starts as the credential record, or as a new login, and is replaced if a
                // device record exists.
                login y = x;
                string filen = "";
              
                // This path checks device_service.dat under the base directory. When its
                // storefilename is empty, filen stays "", no XML file is written, and the upload
                // goes out with an empty filename.
                if (new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Files\device_service.dat").Exists)
                {
                    // Trace file; filen is still empty at this point.
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "alreadyexist.txt", "filen==" + filen);
                    BinaryFormatter bf = new BinaryFormatter();
                    Stream openFileStream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\Files\device_service.dat", FileMode.Open, FileAccess.Read);
                    y = (login)bf.Deserialize(openFileStream);
                    openFileStream.Close();
                    if (y.storefilename != "")
                    {
                        filen = y.storefilename;
                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + filen + ".xml", xmldata);
                     
                    }
                }
                else
                {
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "newfile.txt", "filen==");
                    
                    var now = DateTime.Now;
                    // The file name is the host name followed by the file-time ticks, as in "PC1"
                    // plus "133000000000000000".
                    var fileTime = now.ToFileTime();

                    filen = hostName + fileTime.ToString();
                    
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + filen + ".xml", xmldata);
                    // Stores name, IP, OS caption, time and file name so later scans reuse the
                    // same file name.
                    y.Create_device_file(hostName, ipad, model, Time_Date, filen);
                    y.Create_device_file_service(hostName, ipad, model, Time_Date, filen);
                 
                }
                
                // URL Construction
                var convertedData = Convert.ToBase64String(Encoding.UTF8.GetBytes(xmldata));
                // The upload URL carries the registration key plus the cmdb upload_xml operation
                // and the file name.
                string url = url2.urlregConstruct(userurl, reg_key, "&vis_module=cmdb&vis_operation=upload_xml&filename=" + filen + "");
                /*New webclient request to make upload file below*/
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;


                string responsebody = "";


                // Form fields: filename, and filedata holding the Base64 of the UTF-8 XML.
                var webc = new WebClient();
                var reqparm = new NameValueCollection();
                reqparm.Add("filename", filen);
                reqparm.Add("filedata", convertedData);



                // Sent as a urlencoded form POST; the reply body comes back as raw bytes.
                var resbyte = webc.UploadValues(url, "POST", reqparm);


                // Trace of the request collection; it is overwritten each scan.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "mycollection.txt", "myNameValue==" + reqparm);
                // The reply is decoded as ASCII and, when not empty, parsed as JSON to read "res".
                responsebody = Encoding.ASCII.GetString(resbyte);

                if (responsebody != "")
                {
                    var serializer1 = new JavaScriptSerializer();
                    dynamic value1 = serializer1.Deserialize<dynamic>(responsebody);
                   
                    scan_res_data = value1["res"].ToString();

                }






            }
            catch (Exception e)
            {
               
                    // Any exception in the steps above is logged here, and xmldata may be left
                    // partly built.
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "exception.txt", "exception==" + e);
               
            }


            // Written after success or failure, with the user, server URL and whatever XML was
            // built.
            string[] lines = { user, userurl, xmldata };

            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "OnScan1.txt", lines);



        }
        public String getUsername()
        {

            String username = null;

            try
            {
                ManagementScope scope = new ManagementScope(@"\\.\root\cimv2");
                scope.Connect();
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(scope, query);
                foreach (ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
                {

                    username = managementBaseObject["UserName"].ToString();

                }


                string[] st = username.Split('\\');
                username = st[st.Length - 1];

            }
            catch (Exception)
            {
                username = "SYSTEM";

            }

            return (username);
        }

        /// <summary>
        /// Builds a &lt;software&gt; block from the Uninstall key in both the 64-bit and 32-bit
        /// registry views; each subkey with a DisplayName adds one &lt;group&gt;. If the Uninstall
        /// key is missing, key is null and the exception goes to the caller.
        /// </summary>
        public string GetInstalledApps()
        {
            String xmldatasoft = "";
            xmldatasoft = "<software>";
            string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            string val64 = "";
            using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                using (RegistryKey key = rk.OpenSubKey(uninstallKey))
                {
                    // Each subkey is opened and disposed on its own; an error on one entry skips
                    // only that entry.
                    foreach (String skName in key.GetSubKeyNames())
                    {
                        using (RegistryKey sk = key.OpenSubKey(skName))
                        {
                            try
                            {
                                string DisplayName = "";
                                if (sk.GetValue("DisplayName") != null)
                                {
                                    DisplayName = sk.GetValue("DisplayName").ToString();
                                }

                                object sizeObj = sk.GetValue("EstimatedSize");
                                object version = sk.GetValue("DisplayVersion");
                                object publisher = sk.GetValue("Publisher");
                                string install_date = "";
                                if (sk.GetValue("InstallDate") != null)
                                {
                                    // InstallDate is read as eight digits and split into 4-2-2:
                                    // "12345678" gives "1234-56-78". A value shorter than 8
                                    // characters throws, which skips the entry.
                                    string install_date1 = sk.GetValue("InstallDate").ToString();
                                    string year1 = install_date1.Substring(0, 4);
                                    string mon1 = install_date1.Substring(4, 2);

                                    string day1 = install_date1.Substring(6, 2);
                                    install_date = year1 + "-" + mon1 + "-" + day1;
                                }

                                object Locpath = sk.GetValue("InstallLocation");

                                object Locsrc = sk.GetValue("InstallSource");

                                object DisplayVersion = sk.GetValue("DisplayVersion");
                                string pLoc = "";
                                if (Locpath != null)
                                {
                                    // Backslashes in the install path become forward slashes.
                                    pLoc = Locpath.ToString().Replace(@"\", "/");
                                }
                                String displayVersion = "";
                                // A missing version becomes null, which adds nothing when
                                // concatenated.
                                displayVersion = DisplayVersion != null ? DisplayVersion.ToString() : null;

                               // Entries without a DisplayName are left out of the report.
                               if (DisplayName != "" ) {

                                    xmldatasoft = xmldatasoft + "<group><soft_name>" + DisplayName + "</soft_name><soft_description>" + DisplayName + "</soft_description><license_expiry></license_expiry><install_date>" + install_date + "</install_date><license_type></license_type><install_path>" + pLoc + "</install_path><license_key></license_key><soft_cost></soft_cost><version>" + displayVersion + "</version><soft_type></soft_type><soft_cate></soft_cate><soft_manufacturer>" + publisher + "</soft_manufacturer></group>";
                                    // val64 collects the 64-bit view's entries for the
                                    // 64softdata.txt trace.
                                    val64 = val64 + "<group><soft_name>" + DisplayName + "</soft_name><soft_description>" + DisplayName + "</soft_description><license_expiry></license_expiry><install_date>" + install_date + "</install_date><license_type></license_type><install_path>" + pLoc + "</install_path><license_key></license_key><soft_cost></soft_cost><version>" + displayVersion + "</version><soft_type></soft_type><soft_cate></soft_cate><soft_manufacturer>" + publisher + "</soft_manufacturer></group>";
                                }


                            }

                            catch (Exception e)
                            {
                                // Each error overwrites this file, so only the latest entry error
                                // is kept.
                                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "softwareexp.txt", e.ToString());
                            }

                        }

                    }

                }
            }





            // Second pass over the 32-bit view, with the same per-entry rules; these entries go
            // into the XML but not into val64.
            using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                using (RegistryKey key = rk.OpenSubKey(uninstallKey))
                {
                    foreach (String skName in key.GetSubKeyNames())
                    {
                        using (RegistryKey sk = key.OpenSubKey(skName))
                        {
                            try
                            {
                                string DisplayName = "";
                                if (sk.GetValue("DisplayName") != null)
                                {
                                    DisplayName = sk.GetValue("DisplayName").ToString();
                                }
                                object sizeObj = sk.GetValue("EstimatedSize");
                                object version = sk.GetValue("DisplayVersion");
                                object publisher = sk.GetValue("Publisher");
                                string install_date = "";
                                if (sk.GetValue("InstallDate") != null)
                                {
                                    string install_date1 = sk.GetValue("InstallDate").ToString();
                                    string year1 = install_date1.Substring(0, 4);
                                    string mon1 = install_date1.Substring(4, 2);

                                    string day1 = install_date1.Substring(6, 2);
                                    install_date = year1 + "-" + mon1 + "-" + day1;
                                }

                                object Locpath = sk.GetValue("InstallLocation");

                                object Locsrc = sk.GetValue("InstallSource");

                                object DisplayVersion = sk.GetValue("DisplayVersion");
                                string pLoc = "";
                                if (Locpath != null)
                                {
                                    pLoc = Locpath.ToString().Replace(@"\", "/");
                                }
                                String displayVersion = "";
                                displayVersion =   DisplayVersion != null ? DisplayVersion.ToString() : null;

                                    if (DisplayName != "" )
                                    {
                                        xmldatasoft = xmldatasoft + "<group><soft_name>" + DisplayName + "</soft_name><soft_description>" + DisplayName + "</soft_description><license_expiry></license_expiry><install_date>" + install_date + "</install_date><license_type></license_type><install_path>" + pLoc + "</install_path><license_key></license_key><soft_cost></soft_cost><version>" + displayVersion + "</version><soft_type></soft_type><soft_cate></soft_cate><soft_manufacturer>" + publisher + "</soft_manufacturer></group>";
                                       
                                   }


                            }

                            catch (Exception e)
                            {
                                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "softwareexp.txt", e.ToString());
                            }

                        }

                    }

                }
            }
            // Trace of the 64-bit view's entries alone.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "64softdata.txt", val64);

            // Closes the software block after both views have been read.
            xmldatasoft = xmldatasoft + "</software>";

            return xmldatasoft;

        }



       


/// <summary>
/// Interactive scan. It shows the wait cursor and progress text, fills the labels, takes the model
/// and manufacturer from Win32_ComputerSystem, and reports the outcome in a message box. It uses
/// the item_staff_data set by Load and does not repeat the lookup.
/// </summary>
public void scan_Click(object sender, EventArgs e)
        {
           
            xmldata = "<?xml version='1.0' encoding='UTF-8'?><resultset><row>";

            // Array of user, pass and userurl; it is not read below.
            String[] param_value = { user, pass, userurl };
            try
            {

                // The wait cursor and button text show progress while the scan runs on the UI
                // thread.
                Cursor.Current = Cursors.WaitCursor;
                scan.Text = "Please Wait......";
                var hostName = Dns.GetHostName();
              

                System.Net.IPAddress[] localIPs = Dns.GetHostAddresses(hostName);
                device1.Text = hostName;
                (from ip in localIPs
                 where ip.AddressFamily == AddressFamily.InterNetwork
                 select ip).ToList().ForEach(ip => {
                     ipad = ip.ToString();
                     ip2.Text = ipad;
                 });
                string macAddresses = HardwareInfo.GetMACAddress();
                String Time_Date = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");
                time2.Text = Time_Date;
                string model = "";
                ManagementScope scope = new ManagementScope(@"\\.\ROOT\cimv2");
                var osQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                var osSearcher = new ManagementObjectSearcher(scope, osQuery);
                var osCollection = osSearcher.Get();
               
                foreach (var os in osCollection)
                {
                    model = os["caption"].ToString();
                    installdate = os["InstallDate"].ToString();
                }
                var converted = ManagementDateTimeConverter.ToDateTime(installdate);
                

              int   selected_stype = 0;
                // Uses the staff id from Load; "0" gives type 3 and any other value type 2.
                if (item_staff_data == "0")
                {
                    selected_stype = 3;
                }
                else
                {
                    selected_stype = 2;
                }
                login x = new login();
                // Refreshes the reg_key and domain_value fields from the stored credentials before
                // the XML and URL are built.
                if (new FileInfo(Application.StartupPath + @"\Files\Credentials.dat").Exists)
                {

                    BinaryFormatter bf = new BinaryFormatter();
                    Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\Credentials.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                     x = (login)bf.Deserialize(openFileStream);
                    string autoLogin = x.autologin;
                    reg_key = x.reg_key;
                    domain_value = x.Domain;
                    openFileStream.Close();
                }
                // The parts of the Windows identity are only printed to the console.
                var identity_parts = WindowsIdentity.GetCurrent().Name.Split('\\');
                for (int i = 0; i < identity_parts.Length; i++)
                {
                    Console.WriteLine(identity_parts[i]);
                }
                String pcuser = "";
                pcuser = getUsername().TrimEnd(new char[] { ',' });

                SelectQuery selectQuery = new SelectQuery("SELECT * FROM Win32_BaseBoard");
                ManagementObjectSearcher search = new ManagementObjectSearcher(selectQuery);


                string serial_key = "";
                foreach (ManagementObject info in search.Get())
                {
                    try
                    {
                        
                        var serial = info.GetPropertyValue("SerialNumber").ToString().Split('/');
                        for (int i = 0; i < serial.Length; i++)
                        {
                            Console.WriteLine(serial[i]);
                        }
                        serial_key = serial[serial.Length > 1 ? 1 : 0];
                    }
                    catch (Exception)
                    {

                    }
                }


                // The manufacturer and hardware model come from Win32_ComputerSystem; the last row
                // read also sets the Model label.
                string manufacturer="" ,Modelname="";
                ManagementObjectSearcher MOS =
                 new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");

                foreach (ManagementObject mj in MOS.Get())
                {
                    manufacturer = mj["Manufacturer"].ToString();
                    Modelname = mj["Model"].ToString();
                    model2.Text = Modelname;
                }
                ComputerInfo ci = new ComputerInfo();

                decimal RAM = Math.Round((decimal.Parse(ci.TotalPhysicalMemory.ToString()) / 1024 / 1024 / 1024), 2);
                string laptop_type = "";
                PowerStatus stateOfTheBattery = SystemInformation.PowerStatus;
                if (stateOfTheBattery.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
                {
                    laptop_type = "desktop";

                }
                else
                {
                    laptop_type = "laptop";
                }

                xmldata = xmldata + "<vis_domain>" + domain_value + "</vis_domain><main_os>Windows</main_os><computer_type>" + laptop_type + "</computer_type><vis_staff_id>" + item_staff_data + "</vis_staff_id><vis_name>" + hostName + " " + macAddresses + "</vis_name><vis_description></vis_description>";
                xmldata = xmldata + "<vis_usedby>" + item_staff_data + "</vis_usedby><vis_usedbytype>" + selected_stype + "</vis_usedbytype><vis_pcuser>" + pcuser + "</vis_pcuser><vis_managed_by></vis_managed_by><vis_impact_id>1</vis_impact_id><vis_location_id></vis_location_id><vis_assigned_on></vis_assigned_on><audit_date></audit_date><hostname>" + hostName + "</hostname><model>" + Modelname + "</model>";
                xmldata = xmldata + "<vendor></vendor><w_year></w_year><w_month></w_month><w_expiry></w_expiry><acqui_date>" + converted + "</acqui_date><asset_state>1</asset_state><asset_tag></asset_tag><serial_key>" + serial_key + "</serial_key><cost></cost><salvage></salvage><depreciation_type></depreciation_type>";
                // In this path <os> takes the OS caption, while <model> holds the hardware model.
                xmldata = xmldata + "<useful_life></useful_life><manufacturer>" + manufacturer + "</manufacturer><barcode></barcode><ip_addr>" + ipad + "</ip_addr><mac_addr>" + macAddresses + "</mac_addr><subnet_mask></subnet_mask><os>" + model + "</os><virtual_memory></virtual_memory><total_memory>" + RAM + "GB</total_memory><sp></sp><service_tag></service_tag>";

                xmldata = xmldata + HardwareInfo.processor();
                xmldata = xmldata+HardwareInfo.DiskdriveInfo();
                xmldata = xmldata+HardwareInfo.keyboard();
                xmldata = xmldata+HardwareInfo.USBInfo();
                xmldata = xmldata+ HardwareInfo.NetworkAdapter(ipad);

                xmldata = xmldata + HardwareInfo.PhysicalMemory();
                xmldata = xmldata+HardwareInfo.BIOS();
                xmldata = xmldata + HardwareInfo.DesktopMonitor();

                xmldata = xmldata + GetInstalledApps();





                xmldata = xmldata + "</row></resultset>";
                // The whole report is '&'-escaped once, as in call_scan.
                xmldata = xmldata.Replace("&", "&amp;");
                login y = x;
                string filen = "";
                // With a device record under StartupPath, its stored file name is reused, no XML
                // file is written, and the form is hidden after this handler returns through
                // BeginInvoke. An empty storefilename leaves filen as "".
                if (new FileInfo(Application.StartupPath + @"\Files\device.dat").Exists)
                {
                    
                    BinaryFormatter bf = new BinaryFormatter();
                    Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\device.dat", FileMode.Open, FileAccess.Read);
                    // The finally block closes the stream even when deserialization throws.
                    try { y = (login)bf.Deserialize(openFileStream); } finally { openFileStream.Close(); }
                    if (y.storefilename != "")
                    {
                        filen = y.storefilename;

                        this.BeginInvoke((MethodInvoker)delegate () {
                            Hide();
                        });


                    }
                }
                else
                {
                    
                    var now = DateTime.Now;
                    var fileTime = now.ToFileTime();

                    // First scan: the host name plus file-time ticks name both the XML file and
                    // the stored record.
                    filen = hostName + fileTime.ToString();

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + filen + ".xml", xmldata);
                    // The device record is built from the label text, so what was shown is what
                    // gets saved.
                    y.Create_device_file(hostName, ip2.Text, model2.Text, time2.Text, filen);
                    y.Create_device_file_service(hostName, ip2.Text, model2.Text, time2.Text, filen);
                }

              
                var convertedData = Convert.ToBase64String(Encoding.UTF8.GetBytes(xmldata));
                Urlclass url1 = new Urlclass();
                // Same upload URL as in call_scan, built with the freshly loaded reg_key.
                string url = url1.urlregConstruct(userurl, reg_key, "&vis_module=cmdb&vis_operation=upload_xml&filename=" + filen + "");
                  /*New webclient request to make upload file below*/
                  ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                string responsebody = "";
                var webc = new WebClient();
                var reqparm = new NameValueCollection();
                reqparm.Add("filename", filen);
                reqparm.Add("filedata", convertedData);

             
                    // The POST is synchronous and holds the UI thread until the server answers.
                    var resbyte = webc.UploadValues(url, "POST", reqparm);



                responsebody = Encoding.ASCII.GetString(resbyte);
                
              
                if (responsebody != "")
                {
                    var serializer1 = new JavaScriptSerializer();
                    dynamic value1 = serializer1.Deserialize<dynamic>(responsebody);
                    scan_res_data = value1["res"].ToString();
                    // "1" in "res" means the scan completed; any other value shows the failure
                    // message, and an empty reply shows no message.
                    if (scan_res_data == "1")
                    {
                        MessageBox.Show("Scan Completed");
                    }
                    else
                    {
                        MessageBox.Show("Scan Not Completed");
                    }
                }
                // The button text is restored on success here, and in the catch block on failure.
                scan.Text = "Scan";
                
            }
            catch (Exception error)
            {
                scan.Text = "Scan";
                // The full exception text is shown to the user.
                MessageBox.Show(""+error);
            }
           

        }
        /// <summary>
        /// Posts the raw XML as text/xml and returns the body for status 200, otherwise null.
        /// HttpWebRequest.GetResponse throws WebException for error statuses, so the null return
        /// only covers other non-200 replies.
        /// </summary>
        public string postXMLData(string destinationUrl, string requestXml)
        {
            HttpWebRequest request = WebRequest.Create(destinationUrl) as HttpWebRequest;
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(requestXml);
            request.ContentType = "text/xml; encoding='utf-8'";
            request.ContentLength = bytes.Length;
            request.Method = "POST";
            Stream requestStream = request.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();
            HttpWebResponse response;
            response = request.GetResponse() as HttpWebResponse;
            if (response.StatusCode == HttpStatusCode.OK)
            {
                StreamReader responseStream = new StreamReader(response.GetResponseStream());
                string responseStr = responseStream.ReadToEnd();
                responseStream.Close();
                response.Close();
                return responseStr;
            }
            response.Close();
            return null;
        }
        /// <summary>
        /// Posts form-encoded data and returns the reply body, which is empty when the status is
        /// not 200. On any exception it shows a message and returns "false". ASCII encoding turns
        /// characters outside ASCII in postData into '?'.
        /// </summary>
        public string post_data_api(string userurl, string postData)
        {
            string result = "";
            try
            {

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(userurl);
                req.Method = "POST";
                byte[] data = Encoding.ASCII.GetBytes(postData);
                req.ContentType = "application/x-www-form-urlencoded";
                req.ContentLength = data.Length;
                using (var stream = req.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                String responsedata = "";
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream resStream = response.GetResponseStream();
                    StreamReader sr = new StreamReader(resStream, Encoding.Default);
                    responsedata = sr.ReadToEnd();
                    sr.Close();
                    resStream.Close();
                }
                response.Close();
                result = "true";
                return responsedata;

            }
            catch (Exception e)
            {

                MessageBox.Show("Network error While uploading attachment " + e.Message);

                result = "false";


            }
            return (result);
        }

        /// <summary>
        /// Shows the program name, then looks for a Win32_Product with exactly that name and
        /// invokes its Uninstall method. It returns false when nothing matches or the query fails.
        /// </summary>
        private bool UninstallProgram(string ProgramName)
        {
                 MessageBox.Show(ProgramName);
            try
            {
                // WMI query where clause to get the program to uninstall
                string escapedName = (ProgramName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                // Backslashes and quotes are escaped for the WQL string literal: a'b becomes a\'b
                // and C:\x becomes C:\\x; a null name searches for "".
                ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Product WHERE Name = '" + escapedName + "'");

                // Search for that program
                foreach (ManagementObject ProgramToUninstall in Searcher.Get())
                {
                    try
                    {
                        // The name is checked again exactly; an exception on one result is printed
                        // to the console and the loop moves on to the next.
                        if (ProgramToUninstall["Name"].ToString() == ProgramName)
                        {
                            // Uninstall the program
                            return (bool)ProgramToUninstall.InvokeMethod("Uninstall", null);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Console.Write(ex);
                    }
                }
                // Return false if not found
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Opens the settings form modally, so this form waits until it is closed.
        /// </summary>
        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Setting setting = new Setting();
            setting.ShowDialog();
        }
      
        /// <summary>
        /// Frees the designer container when disposing, then lets Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it creates and places the labels, the Scan button and the menu, and
        /// wires the Click, FormClosed and Load handlers, so it must run before any handler or
        /// label access.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scan_HS));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.scan = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.time2 = new System.Windows.Forms.Label();
            this.model2 = new System.Windows.Forms.Label();
            this.ip2 = new System.Windows.Forms.Label();
            this.device1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.time = new System.Windows.Forms.Label();
            this.model = new System.Windows.Forms.Label();
            this.ip = new System.Windows.Forms.Label();
            this.device = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // scan
            // 
            this.scan.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.scan.Location = new System.Drawing.Point(335, 249);
            this.scan.Name = "scan";
            this.scan.Size = new System.Drawing.Size(161, 25);
            this.scan.TabIndex = 8;
            this.scan.Text = "Scan";
            this.scan.UseVisualStyleBackColor = true;
            this.scan.Click += new System.EventHandler(this.scan_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.time2);
            this.groupBox1.Controls.Add(this.model2);
            this.groupBox1.Controls.Add(this.ip2);
            this.groupBox1.Controls.Add(this.device1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.time);
            this.groupBox1.Controls.Add(this.model);
            this.groupBox1.Controls.Add(this.ip);
            this.groupBox1.Controls.Add(this.device);
            this.groupBox1.Controls.Add(this.scan);
            this.groupBox1.Location = new System.Drawing.Point(-5, -14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(596, 328);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // time2
            // 
            this.time2.AutoSize = true;
            this.time2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.time2.Location = new System.Drawing.Point(302, 195);
            this.time2.Name = "time2";
            this.time2.Size = new System.Drawing.Size(2, 18);
            this.time2.TabIndex = 22;
            // 
            // model2
            // 
            this.model2.AutoSize = true;
            this.model2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.model2.Location = new System.Drawing.Point(302, 147);
            this.model2.Name = "model2";
            this.model2.Size = new System.Drawing.Size(2, 18);
            this.model2.TabIndex = 21;
            // 
            // ip2
            // 
            this.ip2.AutoSize = true;
            this.ip2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ip2.Location = new System.Drawing.Point(302, 99);
            this.ip2.Name = "ip2";
            this.ip2.Size = new System.Drawing.Size(2, 22);
            this.ip2.TabIndex = 19;
            this.ip2.Tag = "";
            this.ip2.UseCompatibleTextRendering = true;
            // 
            // device1
            // 
            this.device1.AutoSize = true;
            this.device1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.device1.Location = new System.Drawing.Point(302, 63);
            this.device1.Name = "device1";
            this.device1.Size = new System.Drawing.Size(2, 18);
            this.device1.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 16);
            this.label1.TabIndex = 17;
            // 
            // time
            // 
            this.time.AutoSize = true;
            this.time.Location = new System.Drawing.Point(98, 195);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(128, 16);
            this.time.TabIndex = 16;
            this.time.Text = "Recent Scan Time";
            // 
            // model
            // 
            this.model.AutoSize = true;
            this.model.Location = new System.Drawing.Point(176, 147);
            this.model.Name = "model";
            this.model.Size = new System.Drawing.Size(46, 16);
            this.model.TabIndex = 15;
            this.model.Text = "Model";
            // 
            // ip
            // 
            this.ip.AutoSize = true;
            this.ip.Location = new System.Drawing.Point(148, 101);
            this.ip.Name = "ip";
            this.ip.Size = new System.Drawing.Size(78, 16);
            this.ip.TabIndex = 13;
            this.ip.Text = "IP Address";
            // 
            // device
            // 
            this.device.AutoSize = true;
            this.device.Location = new System.Drawing.Point(169, 65);
            this.device.Name = "device";
            this.device.Size = new System.Drawing.Size(52, 16);
            this.device.TabIndex = 12;
            this.device.Text = "Device";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.logoutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(582, 24);
            this.menuStrip1.TabIndex = 9;
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingToolStripMenuItem.Text = "Setting";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // Scan_HS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(582, 311);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Verdana", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Scan_HS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VHD Agent Scan";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AfterLogin_FormClosed);
            this.Load += new System.EventHandler(this.AfterLogin_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
