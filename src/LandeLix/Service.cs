/*
 * Runs as a Windows service that, every five minutes, hands work to a background thread which
 * reads stored credentials and settings from serialized files under the Files folder, runs a scan
 * once a day at a scheduled hour, asks a web endpoint whether a scan was requested, and removes
 * the assets the endpoint lists. OnStart creates the timer that OnContinue and timer_Tick later
 * restart, and processThread keeps a tick from starting a second run while one is still alive.
 * Small text files in the base directory mark progress and record exceptions.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Timers;
using System.Threading;
using AlbeRel;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Net;
using System.Management;
using System.Windows.Forms;

namespace LandeLix
{
    public partial class Service : ServiceBase
    {
        public string reg_key;
        public string userurl;
        /// <summary>
        /// Worker thread of the latest tick; timer_Tick checks it so that at most one DoWork runs
        /// at a time.
        /// </summary>
        private Thread processThread;
        /// <summary>
        /// Created in OnStart; OnContinue and timer_Tick rely on it already existing.
        /// </summary>
        System.Timers.Timer timers;

        public string scan_res_data;
        public string delreq_data;
        public Service()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the start logic without the service control manager; OnStart never reads its
        /// argument, so null is fine.
        /// </summary>
        public void OnDebug()
        {
            OnStart(null);
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // 300000 ms gives a tick every five minutes, repeating because AutoReset is true.
                timers = new System.Timers.Timer(300000);
                timers.AutoReset = true;


                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+"OnStart.txt", "in");
                string ComputerName = System.Net.Dns.GetHostName();
                String macAddress = HardwareInfo.GetMACAddress();
                DateTime dt = System.DateTime.Now;

                // An exception in any call above jumps to the catch before the Elapsed handler is
                // attached, so the timer never starts and only OnStartex.txt records why.
                string username = this.getUsername();

                timers.Elapsed += new ElapsedEventHandler(timer_Tick);
                timers.Start();
            }
            catch (System.Exception ex)
            {
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "OnStartex.txt", "ttt=" + ex);
            }
        }

        protected override void OnContinue()
        {
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "OnCont.txt", "in");
            // Depends on OnStart having created timers.
            timers.Start();
        }

        protected override void OnStop()
        {
        }

        private void timer_Tick(System.Object sender, System.EventArgs e)
        {
                // A tick that arrives while the previous run is still alive is skipped, not
                // queued, so a long scan can let several ticks pass.
                if (processThread != null && processThread.IsAlive)
                    return;
                // Stopping before the thread starts and starting again afterwards makes the next
                // tick count a full interval from now.
                timers.Stop();

                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+"time_tick.txt", "in");        
                this.processThread = new Thread(new ThreadStart(this.DoWork));

                processThread.Start();
                timers.Start();
           
        }
        private  void DoWork()
        {
            try
            {
                DateTime now = DateTime.Now;
                // Takes the two-digit 24-hour hour: at 14:05 arrDatetime[0] is "14", at 09:30 it
                // is "09".
                string[] arrDatetime = now.ToString("HH:mm").Split(':');
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "OnStart1.txt", arrDatetime[0]);
                AlbeRel.login l = new AlbeRel.login();
                BinaryFormatter b = new BinaryFormatter();

                FileInfo f = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Files\Credentials_service.dat");

                // Without the credentials file none of the steps below run and the tick simply
                // ends.
                if (f.Exists)
                {
                    FileStream fi = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\Files\Credentials_service.dat", FileMode.Open, FileAccess.Read);
                    String username = "";
                    String password = "";
                    String site_url = "";
                    String domain = "";
                    String registrationkey = "";
                    try { l = (AlbeRel.login)b.Deserialize(fi); } finally { fi.Close(); }
                    // Credentials are copied into locals because l is overwritten by each file
                    // deserialized later.
                    username = l.Uname;
                    password = l.Pwd;
                    site_url = l.site_Url;
                    if (l.reg_key != null)
                    {
                        registrationkey = l.reg_key;
                    }
                    else
                    {
                        registrationkey = "";
                    }
                    if (l.Domain != null)
                    {
                        domain = l.Domain;
                    }
                    else
                    {
                        domain = "";
                    }

                    // schedule.dat is resolved from Application.StartupPath, while the other files
                    // use the AppDomain base directory.
                    FileInfo f1 = new FileInfo(Application.StartupPath + "\\Files\\schedule.dat");
                    if (f1.Exists)
                    {
                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "fileexists.txt", "curr==" + arrDatetime[0]);
                        FileStream fia = new FileStream(Application.StartupPath + "\\Files\\schedule.dat", FileMode.Open, FileAccess.Read);
                        try { l = (AlbeRel.login)b.Deserialize(fia); } finally { fia.Close(); }
                        string date = DateTime.Now.ToString("M/d/yyyy");
                        // Scans only when schedule_time equals the hour string exactly, so it must
                        // be zero-padded ("09", not "9"), and when date_flag differs from today's
                        // date in M/d/yyyy form, which is not padded.
                        if (l.schedule_time == arrDatetime[0] && date != l.date_flag)
                        {
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "OnStart2.txt", "date=="+date+"pass="+l.date_flag);
                            Scan_HS s = new Scan_HS(username, password, site_url, domain, registrationkey);
                            s.call_scan(domain);
                            // Converts the hour string to an int for Create_schedule_file, so "09"
                            // becomes 9, and passes today's date in the same format the date_flag
                            // check uses.
                            int number = Convert.ToInt32(l.schedule_time);
                            l.Create_schedule_file(date, number, "");
                            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "AfterScan.txt", "out");
                        }
                    }

                    //checking Scan Request
                    string storefilename = "";
                    FileInfo fc = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Files\device_service.dat");
                    if (fc.Exists)
                    {
                        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+"alreadyexist3.txt", "filen");
                        BinaryFormatter bfi = new BinaryFormatter();
                        FileStream fisi = new FileStream(AppDomain.CurrentDomain.BaseDirectory + @"\Files\device_service.dat", FileMode.Open, FileAccess.Read);
                        l = (AlbeRel.login)bfi.Deserialize(fisi);
                        fisi.Close();
                        // Both the scan-request check and the asset removal below need a nonempty
                        // storefilename from device_service.dat.
                        if (l.storefilename != "")
                        {
                            storefilename = l.storefilename;
                            Urlclass m = new Urlclass();
                            string url_checkrequest = m.urlregConstruct(site_url, registrationkey, "&vis_module=cmdb&vis_operation=check_scan_request&xmlfilename=" + storefilename + "&vis_domain_id=" + domain);
                            ServicePointManager.Expect100Continue = true;
                            // Assigning SecurityProtocol sets TLS 1.2 for the whole process, so
                            // every WebClient request after this uses it.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            string htmlCode = new WebClient().DownloadString(url_checkrequest);
                            if (htmlCode != "")
                            {
                                System.Web.Script.Serialization.JavaScriptSerializer jsc = new System.Web.Script.Serialization.JavaScriptSerializer();
                                // The response is parsed as JSON and only its res field is read; a
                                // missing res throws and ends the run in the generic catch.
                                dynamic data = jsc.Deserialize<dynamic>(htmlCode);

                                scan_res_data = data["res"].ToString();
                                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "Oncheckrequest.txt", scan_res_data);
                                // Only the exact string "1" starts an on-demand scan; any other
                                // value writes noScan.txt.
                                if (scan_res_data == "1")
                                {
                                    Scan_HS sp = new Scan_HS(username, password, site_url, domain, registrationkey);
                                    sp.call_scan(domain);
                                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "AfterScanrequest.txt", "out");
                                }
                                else
                                {
                                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "noScan.txt", "noscan");
                                }

                            }
                            #region"delete assets"
                            // Removal runs on every tick that has a storefilename, whether or not
                            // the scan-request response was empty.
                            string url_gettobedeleted = m.urlregConstruct(site_url, registrationkey, "&vis_module=cmdb&vis_operation=get_swtobedelete&vis_domain=" + domain + "&vis_xmlfilename=" + storefilename);


                            string down_data1 = new WebClient().DownloadString(url_gettobedeleted);

                            if (down_data1 != "")
                            {
                                System.Web.Script.Serialization.JavaScriptSerializer jsc1 = new System.Web.Script.Serialization.JavaScriptSerializer();
                                Dictionary<string, object> dic = jsc1.Deserialize<Dictionary<string, object>>(down_data1);
                                Console.Write(dic);
                                // res must be a JSON object whose keys are sent as asset ids and
                                // whose values are used as software names; any other shape makes
                                // the cast throw and ends this run in the generic catch.
                                Dictionary<string, object> dicassets_lst = (Dictionary<string, object>)dic["res"];
                                foreach (string item in dicassets_lst.Keys)
                                {
                                    Console.Write(item);
                                    Console.Write(dicassets_lst[item].ToString());
                                    string identity_id = item;
                                    string software = dicassets_lst[item].ToString();
                                    string url_removeassets = m.urlregConstruct(site_url, registrationkey, "&vis_module=cmdb&vis_operation=remove_assets&vis_assets_id=" + identity_id);
                                    string down_data_changestatus = new WebClient().DownloadString(url_removeassets);
                                    // Only a body of exactly Success counts; any other reply is
                                    // ignored and the loop moves on to the next asset.
                                    if (down_data_changestatus == "Success")
                                    {
                                        // The message box gets its own background thread so the
                                        // loop does not wait for a click, and ServiceNotification
                                        // lets a service show it on the active desktop.
                                        new Thread(() => MessageBox.Show("Deleted " + software + " Software", "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification)) { IsBackground = true }.Start();
                                    }
                                }
                            }
                        #endregion
                        }
                    }
                }

            }
            catch (WebException e)
            {
                // A WebException from any request stops the rest of this run; WriteAllText
                // replaces the file, so only the latest one is kept.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+"webexception.txt", e.ToString());
            }
          
            catch (Exception e)
            {
                // Every other failure, such as an unreadable file or unexpected JSON, is recorded
                // here, again keeping only the latest.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory+"onrequestexp.txt", e.ToString());
            }
        }

        public string getUsername()
        {
            string username = null;
            try
            {
                ManagementScope MgmtScope = new ManagementScope(@"\\.\root\cimv2");
                MgmtScope.Connect();
                ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(MgmtScope, query);
                foreach (ManagementObject item in searcher.Get())
                {
                    username = item["UserName"].ToString();
                }

                String[] usernameparts = username.Split(new char[] { '\\' });
                username = usernameparts[usernameparts.Length - 1];


            }
            catch (Exception)
            {
                // If WMI fails, no row comes back, or UserName is null as when no one is signed
                // in, the resulting exception leads here and the result is SYSTEM.
                username = "SYSTEM";
            }
            return username;
        }
    }
}
