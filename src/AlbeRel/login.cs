/*
 * Holds login credentials, device details and schedule settings as one serializable object, and
 * writes chosen subsets of them with BinaryFormatter to .dat files in the Files folder under the
 * application's startup path. Each Create_ method builds a fresh instance rather than saving this
 * one, so the calling object's own fields are ignored and only the passed arguments are stored.
 * Plain public fields back most of the properties, so setting either the field or the property
 * changes the same value. The static login_flg and Login_User are shared process-wide and are not
 * written by these methods.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;  //namespace for serialization-deserializtion
    
namespace AlbeRel
{
    /// <summary>
    /// [Serializable] lets BinaryFormatter write every instance field, private ones included, along
    /// with the public ones; without it Serialize throws SerializationException.
    /// </summary>
    [Serializable]
    public class login
    {
        private string username;
        /// <summary>
        /// Holds the password text exactly as passed to Create_file or Create_file_service; nothing
        /// in this class hashes it.
        /// </summary>
        private string password;
        private string url;
        private string auto_login;
        public string Dname;
        public string ipad;
        public string modeln;
        public string stime;
        public string msg;
        public string setting_apply;
        public string ttime;
        public string get_domain;
        private string registration_key;
        private string store_filename;
        /// <summary>
        /// Static, so it is shared across all instances and left out when an instance is
        /// serialized.
        /// </summary>
        public static bool login_flg = false;
        public static string Login_User = "";
        /// <summary>
        /// Domain, reg_key, storefilename and site_Url only wrap their fields, with no checks; null
        /// and empty values pass straight through.
        /// </summary>
        public string Domain
        {
            get { return get_domain; }
            set { get_domain = value; }
        }
        
        public string reg_key
        {
            get { return registration_key; }
            set { registration_key = value; }
        }

        public string storefilename
        {
            get { return store_filename; }
            set { store_filename = value; }
        }

        public string site_Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Uname
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        public string Pwd
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string autologin
        {
            get
            {
                return auto_login;
            }
            set
            {
                auto_login = value;
            }
        }

        /// <summary>
        /// Device and the properties after it read and write the public fields Dname, ipad, modeln,
        /// stime, msg, ttime and setting_apply, so the field name and the property name are two
        /// handles on one value.
        /// </summary>
        public string Device
        {
            get
            {
                return Dname;
            }
            set
            {
                Dname = value;
            }
        }

        public string ipadd
        {
            get
            {
                return ipad;
            }
            set
            {
                ipad = value;
            }
        }

        public string modelname
        {
            get
            {
                return modeln;
            }
            set
            {
                modeln = value;
            }
        }

        public string scantime
        {
            get
            {
                return stime;
            }
            set
            {
                stime = value;
            }
        }

        public string date_flag
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }

        /// <summary>
        /// Create_schedule_file stores this as a zero-padded string, not a number.
        /// </summary>
        public string schedule_time
        {
            get
            {
                return ttime;
            }
            set
            {
                ttime = value;
            }
        }

        public string setting_app
        {
            get
            {
                return setting_apply;
            }
            set
            {
                setting_apply = value;
            }
        }

        /// <summary>
        /// Saves site, user, password, domain, auto-login and registration key to
        /// Files\Credentials.dat beneath Application.StartupPath; device and schedule fields are
        /// left null in the written object.
        /// </summary>
        public void Create_file(string Uname,string Pass,string url,string auto_login,string reg_key,string get_domain)
        {
            try
            {
                FileInfo fileInf = new FileInfo(Application.StartupPath + "\\Files\\Credentials.dat");

                // Both branches serialize the same values and differ only in open mode:
                // OpenOrCreate when the file exists, CreateNew otherwise.
                if (fileInf.Exists)
                {
                    FileStream obj = new FileStream(Application.StartupPath + "\\Files\\Credentials.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    StreamWriter objStreamWr = new StreamWriter(obj);
                    BinaryFormatter binaryWriter = new BinaryFormatter();
                    // A fresh instance is filled from the arguments, so values already set on this
                    // object are not what gets saved.
                    login file = new login();
                    file.site_Url = url;
                    file.Uname = Uname;
                    file.Pwd = Pass;
                    file.Domain = get_domain;
                    file.autologin = auto_login;
                    file.reg_key = reg_key;
                    binaryWriter.Serialize(obj, file);
                    // Closing the StreamWriter also closes obj, so the following Close on the
                    // FileStream has nothing left to release.
                    objStreamWr.Close();
                    obj.Close();
                }
                else
                {
                    FileStream fileStr = new FileStream(Application.StartupPath + "\\Files\\Credentials.dat", FileMode.CreateNew, FileAccess.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStr);
                    BinaryFormatter strBinaryWriter = new BinaryFormatter();
                    login strFile = new login();
                    strFile.site_Url = url;
                    strFile.Uname = Uname;
                    strFile.Pwd = Pass;
                    strFile.Domain = get_domain;
                    strFile.autologin = auto_login;
                    strFile.reg_key = reg_key;
                    strBinaryWriter.Serialize(fileStr, strFile);
                    streamWriter.Close();
                    fileStr.Close();
                }
            }
            catch (FileNotFoundException)
            {
            
            }
        }

        /// <summary>
        /// Same pattern as Create_file, writing device name, IP address, model, scan time and
        /// storefilename to Files\device.dat; the credential fields stay null.
        /// </summary>
        public void Create_device_file(string Dname,string ip,string modeln,string stime,string storefilename)
        {
            try
            {
                FileInfo fileInf = new FileInfo(Application.StartupPath + "\\Files\\device.dat");

                if (fileInf.Exists)
                {
                    FileStream obj = new FileStream(Application.StartupPath + "\\Files\\device.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    StreamWriter objStreamWr = new StreamWriter(obj);
                    BinaryFormatter binaryWriter = new BinaryFormatter();
                    login file = new login();
                    file.Device = Dname;
                    file.ipadd = ip;
                    file.modelname = modeln;
                    file.scantime = stime;
                    file.storefilename = storefilename;
                    binaryWriter.Serialize(obj, file);
                    objStreamWr.Close();
                    obj.Close();
                }
                else
                {
                    FileStream fileStr = new FileStream(Application.StartupPath + "\\Files\\device.dat", FileMode.CreateNew, FileAccess.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStr);
                    BinaryFormatter strBinaryWriter = new BinaryFormatter();
                    login strFile = new login();
                    strFile.Device = Dname;
                    strFile.ipadd = ip;
                    strFile.modelname = modeln;
                    strFile.scantime = stime;
                    strFile.storefilename = storefilename;
                    strBinaryWriter.Serialize(fileStr, strFile);
                    streamWriter.Close();
                    fileStr.Close();
                }
            }
            catch (FileNotFoundException)
            {

            }
        }

        /// <summary>
        /// Builds the same credential object as Create_file but hands it to Write_service_file, so
        /// it goes to Credentials_service.dat and replaces any earlier content.
        /// </summary>
        public void Create_file_service(string Uname, string Pass, string url, string auto_login, string reg_key, string get_domain)
        {
            login file = new login();
            file.site_Url = url;
            file.Uname = Uname;
            file.Pwd = Pass;
            file.Domain = get_domain;
            file.autologin = auto_login;
            file.reg_key = reg_key;
            Write_service_file("Credentials_service.dat", file);
        }

        /// <summary>
        /// Device counterpart of Create_file_service, targeting device_service.dat.
        /// </summary>
        public void Create_device_file_service(string Dname, string ip, string modeln, string stime, string storefilename)
        {
            login file = new login();
            file.Device = Dname;
            file.ipadd = ip;
            file.modelname = modeln;
            file.scantime = stime;
            file.storefilename = storefilename;
            Write_service_file("device_service.dat", file);
        }

        /// <summary>
        /// name is appended to the Files folder path with no checks; FileMode.Create makes a new
        /// file or truncates an existing one, so after a successful call the file holds only this
        /// object.
        /// </summary>
        private void Write_service_file(string name, login file)
        {
            try
            {
                FileStream fileStr = new FileStream(Application.StartupPath + "\\Files\\" + name, FileMode.Create, FileAccess.ReadWrite);
                BinaryFormatter binaryWriter = new BinaryFormatter();
                binaryWriter.Serialize(fileStr, file);
                fileStr.Close();
            }
            catch (FileNotFoundException)
            {

            }
        }

        /// <summary>
        /// Writes date_flag, ttime and setting_apply to Files\schedule.dat using the same exists
        /// check and open modes as Create_file; all other fields are saved as null.
        /// </summary>
        public void Create_schedule_file(string date_flag, int ttime, string setting_apply)
        {
            try
            {
                FileInfo fileInf = new FileInfo(Application.StartupPath + "\\Files\\schedule.dat");

                if (fileInf.Exists)
                {
                    FileStream obj = new FileStream(Application.StartupPath + "\\Files\\schedule.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    StreamWriter objStreamWr = new StreamWriter(obj);
                    BinaryFormatter binaryWriter = new BinaryFormatter();
                    login file = new login();
                    file.date_flag = date_flag;
                    // The "00" format pads to at least two digits: 7 becomes "07", 12 stays "12",
                    // and 130 keeps all its digits as "130".
                    file.schedule_time = ttime.ToString("00");
                    file.setting_app = setting_apply;
                    binaryWriter.Serialize(obj, file);
                    objStreamWr.Close();
                    obj.Close();
                }
                else
                {
                    FileStream fileStr = new FileStream(Application.StartupPath + "\\Files\\schedule.dat", FileMode.CreateNew, FileAccess.ReadWrite);
                    StreamWriter streamWriter = new StreamWriter(fileStr);
                    BinaryFormatter strBinaryWriter = new BinaryFormatter();
                    login strFile = new login();
                    strFile.date_flag = date_flag;
                    strFile.schedule_time = ttime.ToString("00");
                    strFile.setting_app = setting_apply;
                    strBinaryWriter.Serialize(fileStr, strFile);
                    streamWriter.Close();
                    fileStr.Close();
                }
            }

            catch (FileNotFoundException)
            {

            }
        }
    }
}
