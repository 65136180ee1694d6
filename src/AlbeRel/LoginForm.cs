using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace AlbeRel
{
    public partial class LoginForm : Form
    {
        public LoginForm(string login_status)
        {
            InitializeComponent();
            if (login_status == "0" && new FileInfo(Application.StartupPath + @"\Files\Credentials.dat").Exists)
            {
                Stream openFileStream = new FileStream(Application.StartupPath + @"\Files\Credentials.dat", FileMode.Open, FileAccess.Read);
                login x = (login)new BinaryFormatter().Deserialize(openFileStream);
                openFileStream.Close();
                if (x.autologin == "yes")
                {
                    Scan_HS s = new Scan_HS(x.Uname, x.Pwd, x.site_Url, x.Domain, x.reg_key);
                    s.Show();
                    Shown += (sender, e) => Hide();
                }
            }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            string user = username.Text;
            string pass = password.Text;
            string userurl = siteurl.Text;
            string domain_value = domain.Text;
            string reg_key = regkey.Text;
            if (userurl == "" || reg_key == "")
            {
                MessageBox.Show("Please enter the Site URL and the Registration Key");
                return;
            }
            if (user != "")
            {
                string check_password = Scan_HS.encode(new string(("vhd" + pass + "dhv").Reverse().ToArray()));
                string paramsd = "&vis_module=staff&vis_operation=get_staff_api&vis_username=" + user + "&vis_integratepassword=" + check_password + "&vis_encode=json";
                Urlclass url1 = new Urlclass();
                string data = new WebClient().DownloadString(url1.urlConstruct(userurl, user, pass, paramsd));
                if (data == "Invalid login details")
                {
                    MessageBox.Show("Invalid login details");
                    return;
                }
            }
            login n = new login();
            n.Create_file(user, pass, userurl, "yes", reg_key, domain_value);
            Scan_HS s = new Scan_HS(user, pass, userurl, domain_value, reg_key);
            s.Show();
            Hide();
        }
    }
}
