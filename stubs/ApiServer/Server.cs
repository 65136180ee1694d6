// Stand-in for the help-desk server's api/index.php: answers the agent's staff and cmdb calls
// from plain text files in a data folder, read again on each request so they can be edited:
//   staff.txt        user name TAB password TAB staff id
//   regkeys.txt      accepted registration keys, one a line
//   requests.txt     store file names for which a scan is requested, one a line
//   tobedeleted.txt  store file name TAB asset id TAB software name
//   uploads/         <filename>.xml for each upload (created when missing)
// Missing files count as empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ApiServer
{
    public class Server
    {
        static readonly object fileLock = new object();

        readonly int port;
        readonly string dataFolder;
        HttpListener listener;
        Thread thread;

        public Server(int port, string dataFolder)
        {
            this.port = port;
            this.dataFolder = dataFolder;
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            if (listener == null)
                return;
            listener.Close();
            listener = null;
        }

        void Loop()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
            }
        }

        void Serve(HttpListenerContext context)
        {
            int status = 200;
            string body = "";
            try
            {
                body = Answer(context.Request);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ApiServer: " + e);
                status = 500;
                body = "";
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/html; charset=UTF-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ApiServer: " + e);
            }
        }

        string Answer(HttpListenerRequest request)
        {
            string raw = request.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            if (!path.EndsWith("api/index.php"))
                return "";

            // Like PHP's $_REQUEST: query string first, then a form body on top of it.
            Dictionary<string, string> p = new Dictionary<string, string>();
            if (q >= 0)
                ParseForm(raw.Substring(q + 1), p);
            string type = request.ContentType ?? "";
            if (request.HasEntityBody && type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    ParseForm(reader.ReadToEnd(), p);
            }

            string module = Get(p, "vis_module");
            string operation = Get(p, "vis_operation");
            lock (fileLock)
            {
                if (module == "staff" && operation == "get_staff_api")
                    return Login(Get(p, "vis_txtusername"), Get(p, "vis_txtuserpass"));
                if (module != "cmdb")
                    return "";

                bool known = IsKnownKey(Get(p, "vis_reg_key"));
                if (operation == "upload_xml")
                    return known ? Upload(Get(p, "filename"), Get(p, "filedata")) : "{\"res\":0}";
                if (operation == "check_scan_request")
                    return known && ReadLines("requests.txt").Contains(Get(p, "xmlfilename").Trim()) ? "{\"res\":\"1\"}" : "{\"res\":\"0\"}";
                if (!known)
                    return "";
                if (operation == "get_swtobedelete")
                    return ToBeDeleted(Get(p, "vis_xmlfilename").Trim());
                if (operation == "remove_assets")
                    return RemoveAsset(Get(p, "vis_assets_id").Trim());
                return "";
            }
        }

        string Login(string user, string md5Password)
        {
            foreach (string line in ReadLines("staff.txt"))
            {
                string[] f = line.Split('\t');
                if (f.Length < 3)
                    continue;
                if (f[0].Trim() == user && string.Equals(Md5(f[1].Trim()), md5Password, StringComparison.OrdinalIgnoreCase))
                    return "{\"data\":{\"staff_id\":" + Json(f[2].Trim()) + "}}";
            }
            return "Invalid login details";
        }

        string Upload(string filename, string filedata)
        {
            filename = filename.Trim();
            byte[] xml = Convert.FromBase64String(filedata.Trim());
            string uploads = Path.Combine(dataFolder, "uploads");
            Directory.CreateDirectory(uploads);
            File.WriteAllBytes(Path.Combine(uploads, filename + ".xml"), xml);

            List<string> requests = ReadLines("requests.txt");
            if (requests.RemoveAll(x => x == filename) > 0)
                WriteLines("requests.txt", requests);
            return "{\"res\":1}";
        }

        string ToBeDeleted(string storeFile)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in ReadLines("tobedeleted.txt"))
            {
                string[] f = line.Split('\t');
                if (f.Length < 3 || f[0].Trim() != storeFile)
                    continue;
                sb.Append(sb.Length == 0 ? "" : ",");
                sb.Append(Json(f[1].Trim())).Append(':').Append(Json(f[2].Trim()));
            }
            if (sb.Length == 0)
                return "";
            return "{\"res\":{" + sb + "}}";
        }

        string RemoveAsset(string assetId)
        {
            List<string> lines = ReadLines("tobedeleted.txt");
            int removed = lines.RemoveAll(delegate (string line)
            {
                string[] f = line.Split('\t');
                return f.Length >= 2 && f[1].Trim() == assetId;
            });
            if (assetId == "" || removed == 0)
                return "Failed";
            WriteLines("tobedeleted.txt", lines);
            return "Success";
        }

        bool IsKnownKey(string key)
        {
            return key.Trim() != "" && ReadLines("regkeys.txt").Contains(key.Trim());
        }

        // Non-blank lines of a data file, without trailing white space; none when it is missing.
        List<string> ReadLines(string name)
        {
            List<string> lines = new List<string>();
            string file = Path.Combine(dataFolder, name);
            if (!File.Exists(file))
                return lines;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string l = line.TrimEnd();
                if (l.Trim() != "")
                    lines.Add(l);
            }
            return lines;
        }

        void WriteLines(string name, List<string> lines)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
                sb.Append(line).Append('\n');
            File.WriteAllText(Path.Combine(dataFolder, name), sb.ToString(), new UTF8Encoding(false));
        }

        static string Get(Dictionary<string, string> p, string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        // Splits "a=1&b=2" into the dictionary, decoding '+' and %XX as PHP does.
        static void ParseForm(string text, Dictionary<string, string> p)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair == "")
                    continue;
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                p[Decode(name)] = Decode(value);
            }
        }

        static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        // A JSON string literal; non-ASCII goes as \uXXXX, as PHP's json_encode writes it.
        static string Json(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\')
                    sb.Append('\\').Append(c);
                else if (c < 0x20 || c > 0x7e)
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
